using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Member administration in admin/user: notices, members, groups and grades, recharge cards.</summary>
[Collection("Site")]
public class UserAdminTests
{
    public UserAdminTests() => Site.EnsureInstalled();

    [Fact]
    public void NoticesAreAddedEditedAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("user/NoticeList.aspx", b.Get("admin/iframe/Left_1_8.aspx").Html);   // the back-office menu
        string Save(string id, string title, string priority)
        {
            var done = b.PostBack(b.Get("admin/user/Notice.aspx" + id), "Button1", new() { ["txtTitle"] = title, ["txtContent"] = "<p>" + title + "</p>", ["txtPriority"] = priority, ["RadState"] = "3" });
            Assert.Contains(id == "" ? "成功添加公告" : "成功修改公告", done.Html);
            return Regex.Match(done.Html, "notice.aspx\\?id=(\\d+)").Groups[1].Value;
        }
        var first = Save("", "停电通知", "1");
        Save("", "放假通知", "5");
        var list = b.Get("admin/user/NoticeList.aspx");
        Assert.True(list.Html.IndexOf("放假通知") < list.Html.IndexOf("停电通知"));
        Assert.Contains("终审通过", list.Html);

        Save("?Id=" + first, "停水通知", "1");
        Assert.Equal("停水通知", Site.Db("SELECT Title FROM D_Notice WHERE Id=" + first));
        Assert.Contains("停水通知", b.Get("admin/user/Notice.aspx?Id=" + first).Html);

        list = b.Get("admin/user/NoticeList.aspx");
        var del = Regex.Matches(list.Html, "__doPostBack\\(&#39;([^&]*lnkDelete)&#39;").Last().Groups[1].Value;
        list = b.PostBack(list, eventTarget: del);
        Assert.DoesNotContain("停水通知", list.Html);
        Assert.Contains("放假通知", list.Html);
    }

    static Page SaveUserModel(Browser b, string query, string name, string table) =>
        b.PostBack(b.Get("admin/user/SetUserModel.aspx" + query), "Button1", new() { ["txtModelName"] = name, ["txtTableName"] = table, ["txtModelDesc"] = name + "的资料" });

    [Fact]
    public void UserModelsAreAddedEditedAndDeletedWithTheirTables()
    {
        var b = AdminTests.Admin();
        Assert.Contains("成功添加注册模型", SaveUserModel(b, "", "企业会员", "Company").Html);
        Assert.Contains("成功添加注册模型", SaveUserModel(b, "", "商家会员", "Shop").Html);
        Assert.True(ModelTests.HasTable("D_User_Company") && ModelTests.HasTable("D_User_Shop"));
        // its fields through the field pages
        var field = ModelTests.SaveField(b, "D_User_Company", new() { ["Alias"] = "公司名称", ["Name"] = "CompanyName", ["FieldData"] = "Text" });
        Assert.Contains("成功添加字段", field.Html);
        Assert.Contains("公司名称", b.Get("admin/field/FieldList.aspx?TableName=D_User_Company").Html);
        var list = b.Get("admin/user/UserModelList.aspx");
        Assert.Contains("D_User_Company", list.Html);
        Assert.Contains("D_User_Shop", list.Html);
        Assert.Contains("注册会员", list.Html);   // the group the registrations go into

        var id = Site.Db("SELECT ModelId FROM D_UserModel WHERE TableName='D_User_Shop'");
        Assert.Contains("成功修改注册模型", SaveUserModel(b, "?ModelId=" + id, "商户会员", "Shop").Html);
        Assert.Equal("商户会员", Site.Db("SELECT ModelName FROM D_UserModel WHERE ModelId=" + id));
        Assert.Contains("商户会员", b.Get("admin/user/SetUserModel.aspx?ModelId=" + id).Html);

        list = b.Get("admin/user/UserModelList.aspx");
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "D_User_Company", "lnkDelete"));
        Assert.DoesNotContain("D_User_Company", list.Html);
        Assert.False(ModelTests.HasTable("D_User_Company"));
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_Field WHERE TableName='D_User_Company'")));
        Assert.True(ModelTests.HasTable("D_User_Shop"));
    }

    [Fact]
    public void AUserModelNeedsANameAndANewTable()
    {
        var b = AdminTests.Admin();
        Assert.Contains("请输入注册模型名称", SaveUserModel(b, "", "", "Nameless").Html);
        Assert.Contains("该表名已经存在", SaveUserModel(b, "", "个人会员二", "Person").Html);
        Assert.Equal(1, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_UserModel WHERE TableName='D_User_Person'")));
    }

    [Fact]
    public void AUserModelsDataPagesAreGeneratedForTheAdminAndTheMember()
    {
        var b = AdminTests.Admin();
        SaveUserModel(b, "", "学校会员", "School");
        var id = Site.Db("SELECT ModelId FROM D_UserModel WHERE TableName='D_User_School'");
        ModelTests.SaveField(b, "D_User_School", new() { ["Alias"] = "学校名称", ["Name"] = "SchoolName", ["FieldData"] = "Text" });
        Site.Db($"UPDATE D_UserModel SET IsHtml=1 WHERE ModelId={id}");
        Assert.Contains("学校会员", b.Get("admin/user/RegWebList.aspx").Html);
        // the admin's and the member centre's input code, saved and generated
        foreach (var type in new[] { "1", "3" })
        {
            var done = b.PostBack(b.Get($"admin/user/RegHtml.aspx?ModelId={id}&Type={type}"), "Button8", new() { ["txtHtml"] = "<tr><td>学校</td><td>{D_F_SchoolName}</td></tr>" });
            Assert.Contains("成功更新并生成注册模型界面", done.Html);
        }
        Assert.Contains("{D_F_SchoolName}", Site.Db($"SELECT UserHtml FROM D_UserModel WHERE ModelId={id}").ToString());
        Assert.Contains("成功更新注册模型界面", b.PostBack(b.Get($"admin/user/RegHtml.aspx?ModelId={id}&Type=2"), "Button5", new() { ["txtHtml"] = "学校：{D_F_SchoolName}" }).Html);
        Assert.Equal("学校：{D_F_SchoolName}", Site.Db($"SELECT ExpandHtml FROM D_UserModel WHERE ModelId={id}"));

        var m = MemberTests.Member("school1");
        var userId = Site.Db("SELECT UserId FROM D_User WHERE UserName='school1'");
        var saved = b.PostBack(b.Get($"admin/user/User_{id}.aspx?UserId={userId}"), "Button1", new() { ["ObriLin_SchoolName"] = "第一中学" });
        Assert.Contains("成功修改资料", saved.Html);
        Assert.Equal("第一中学", Site.Db($"SELECT SchoolName FROM D_User_School WHERE UserId={userId}"));
        var own = m.Get($"user/User_{id}.aspx");
        Assert.Contains("value=\"第一中学\"", own.Html);
        Assert.Contains("成功修改资料", m.PostBack(own, "Button1", new() { ["ObriLin_SchoolName"] = "第二中学" }).Html);
        Assert.Equal("第二中学", Site.Db($"SELECT SchoolName FROM D_User_School WHERE UserId={userId}"));
    }

    [Fact]
    public void RegistrationAndLoginPagesAreWrittenFromATemplate()
    {
        var b = AdminTests.Admin();
        var template = Path.Combine(Site.Root, "src", "template", "default", "userreg_test.html");
        File.WriteAllText(template, "<html><head><title>注册</title></head><body><form action=\"/user/reg.aspx\">注册新会员</form></body></html>");
        try
        {
            Assert.Contains("成功生成用户注册界面", b.PostBack(b.Get("admin/user/userregweb.aspx"), "Button1", new() { ["txtTemplate"] = "userreg_test.html" }).Html);
            Assert.Contains("成功生成用户登录界面", b.PostBack(b.Get("admin/user/userloginweb.aspx"), "Button1", new() { ["txtTemplate"] = "userreg_test.html" }).Html);
        }
        finally { File.Delete(template); }
        Assert.Contains("注册新会员", b.Get("html/user/reg.html").Html);
        Assert.Contains("注册新会员", b.Get("html/user/login.html").Html);
        Assert.Contains("请选择注册模板", b.PostBack(b.Get("admin/user/userregweb.aspx"), "Button1", new() { ["txtTemplate"] = "" }).Html);
        // the registration's ajax check of a name
        MemberTests.Member("taken1");
        Assert.Contains("该帐号已经被注册", b.Get("admin/user/Reg.ashx?UserName=taken1").Html);
        Assert.Contains("该用户名可以使用", b.Get("admin/user/Reg.ashx?UserName=free1").Html);
    }

    static Page SaveUserIframe(Browser b, string query, string name, string template = "usertop_test.html") =>
        b.PostBack(b.Get("admin/user/setuseriframe.aspx" + query), "Button1", new() { ["txtName"] = name, ["txtTemplate"] = template, ["txtHtml"] = "<b>" + name + "顶部</b>", ["txtLeft"] = "Left.aspx", ["txtRight"] = "Welcome.aspx" });

    [Fact]
    public void MemberCentreMenusAreSetAndGenerated()
    {
        var b = AdminTests.Admin();
        var template = Path.Combine(Site.Root, "src", "template", "default", "usertop_test.html");
        File.WriteAllText(template, "<html><head><title>会员中心</title></head><body></body></html>");
        object blue, left;
        Page list;
        try
        {
            Assert.Contains("成功添加用户导航", SaveUserIframe(b, "", "蓝色导航").Html);
            Assert.Contains("成功添加用户导航", SaveUserIframe(b, "", "绿色导航").Html);
            blue = Site.Db("SELECT Id FROM D_UserIframe WHERE Name=N'蓝色导航'");
            Assert.Contains("成功修改用户导航", SaveUserIframe(b, "?Id=" + blue, "深蓝导航").Html);
            Assert.Contains("深蓝导航", b.Get("admin/user/setuseriframe.aspx?Id=" + blue).Html);
            // a left link under it (no page adds one), its left column and the top with its link
            Site.Db($"INSERT INTO D_UserIframe (Name,CssName,ParentId,Template,Html,LeftUrl,RightUrl,Aspxcs) VALUES (N'我的资料','',{blue},'usertop_test.html',N'&lt;a href=&quot;../Welcome.aspx&quot;&gt;欢迎页&lt;/a&gt;','iframe/left_0.aspx','Welcome.aspx',0)");
            left = Site.Db($"SELECT Id FROM D_UserIframe WHERE ParentId={blue}");
            var lefts = b.Get($"admin/user/useriframeleftlist.aspx?ParentId={blue}");
            Assert.Contains("[深蓝导航]左侧链接列表", lefts.Html);
            Assert.Contains("成功生成Aspx", b.PostBack(lefts, eventTarget: ModelTests.RowButton(lefts, "我的资料", "lnkCreate")).Html);
            list = b.Get("admin/user/useriframelist.aspx");
            Assert.Contains("绿色导航", list.Html);
            Assert.Contains("成功生成Aspx", b.PostBack(list, eventTarget: ModelTests.RowButton(list, "深蓝导航", "lnkCreate")).Html);
        }
        finally { File.Delete(template); }

        var m = MemberTests.Member("iframe1");
        var top = m.Get($"user/iframe/top_{blue}.aspx");
        Assert.Contains("<b>深蓝导航顶部</b>", top.Html);
        Assert.Contains("我的资料</a>", top.Html);
        Assert.Contains("欢迎页", m.Get($"user/iframe/left_{left}.aspx").Html);
        Assert.DoesNotContain("深蓝导航顶部", new Browser().Get($"user/iframe/top_{blue}.aspx").Html);   // members only

        list = b.Get("admin/user/useriframelist.aspx");
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "绿色导航", "lnkDelete"));
        Assert.DoesNotContain("绿色导航", list.Html);
        Assert.Contains("深蓝导航", list.Html);
        Assert.Contains("请选择模板", SaveUserIframe(b, "", "无模板导航", "").Html);
    }

    [Fact]
    public void MembersAreEditedSignedInAsLockedExportedAndDeleted()
    {
        MemberTests.Member("ua_ann");
        MemberTests.Member("ua_bob");
        var id = Site.Db("SELECT UserId FROM D_User WHERE UserName='ua_ann'").ToString();
        var b = AdminTests.Admin();
        var list = b.Get("admin/user/UserList.aspx?ModelId=1&field=UserName&keyword=ua_");
        Assert.Contains("ua_ann", list.Html);
        Assert.Contains("ua_bob", list.Html);

        var edit = b.PostBack(b.Get("admin/user/SetUser.aspx?ModelId=1&UserId=" + id), "Button1", new() { ["txtNickName"] = "Ann", ["txtPassWord"] = "newpass1" });
        Assert.Contains("成功修改用户资料", edit.Html);
        Assert.Equal("Ann", Site.Db("SELECT NickName FROM D_User WHERE UserId=" + id));
        Assert.Equal(MemberTests.Md5("newpass1"), Site.Db("SELECT PassWord FROM D_User WHERE UserId=" + id));

        Site.Db("UPDATE D_Field SET IsList=1 WHERE TableName='D_User_Person' AND Name='RealName'");
        Assert.Contains("成功修改资料", b.PostBack(b.Get("admin/user/User_1.aspx?UserId=" + id), "Button1", new() { ["ObriLin_RealName"] = "Ann Smith" }).Html);
        Assert.Contains("Ann Smith", b.Get("admin/user/UserInfoList.aspx?ModelId=1").Html);
        Assert.Contains("注册赠送", b.Get("admin/user/UserAccountList.aspx?UserId=" + id).Html);

        Assert.EndsWith("user/main.aspx", b.Get("admin/user/moniuser.aspx?UserId=" + id).Url);
        Assert.Contains("<b>Ann</b>", b.Get("user/Welcome.aspx").Html);

        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "ua_ann", "lnkLock"));
        Assert.Equal(true, Site.Db("SELECT IsLock FROM D_User WHERE UserId=" + id));
        Assert.DoesNotContain("<b>Ann</b>", b.Get("user/Welcome.aspx").Html);

        var export = b.PostBack(b.Get("admin/user/UserList.aspx?ModelId=1"), "Button4");
        var file = Regex.Match(export.Html, "/common/excel/\\d+\\.xls").Value;
        Assert.Contains("Ann Smith", System.Text.Encoding.Latin1.GetString(File.ReadAllBytes(Path.Combine(Site.Root, "src" + file))));

        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "ua_bob", "lnkDelete"));
        Assert.DoesNotContain("ua_bob", list.Html);
        Assert.Equal(0L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_User_Person p LEFT JOIN D_User u ON u.UserId=p.UserId WHERE u.UserId IS NULL")));
    }

    [Fact]
    public void GroupsAreSetAsDefaultAndDeletedAndGradesGoByPoints()
    {
        var member = MemberTests.Member("ua_cat");
        Site.Db("INSERT INTO D_UserGroup (GroupName,ModelId,GroupPower,InsertPower) VALUES ('ua_vip',1,'Status=1,UserGrade=1','')");
        var vip = Site.Db("SELECT UserGroupId FROM D_UserGroup WHERE GroupName='ua_vip'").ToString();
        Site.Db("UPDATE D_User SET UserGroupId=" + vip + " WHERE UserName='ua_cat'");
        var b = AdminTests.Admin();
        var list = b.Get("admin/user/UserGroupList.aspx");
        Assert.Contains("已设置为默认组", list.Html);   // the default group: no delete
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "ua_vip", "LinkButton1"));
        Assert.Equal(vip, Site.Db("SELECT UserGroupId FROM D_UserModel WHERE ModelId=1").ToString());
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "注册会员", "LinkButton1"));
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "ua_vip", "lnkDelete"));
        Assert.DoesNotContain("ua_vip", list.Html);
        Assert.Equal("1", Site.Db("SELECT UserGroupId FROM D_User WHERE UserName='ua_cat'").ToString());   // its members go to the default group

        var grade = b.Get("admin/user/SetGrade.aspx");
        grade = b.PostBack(grade, "Button1", new() { ["txtName"] = "铜牌", ["txtImage"] = "t.gif", ["txtIntegral"] = "0" });
        grade = b.PostBack(grade, "Button1", new() { ["txtName"] = "银牌", ["txtImage"] = "y.gif", ["txtIntegral"] = "50" });
        grade = b.PostBack(grade, eventTarget: "GridView1", eventArgument: "Edit$1");
        grade = b.PostBack(grade, eventTarget: Regex.Match(grade.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Update").Groups[1].Value,
            fields: new() { [Regex.Match(grade.Html, "name=\"([^\"]*txt_Name)\"").Groups[1].Value] = "金牌" });
        Assert.Contains("成功添加用户积分等级", b.PostBack(grade, "Button2", new() { ["txtGradeName"] = "ua_grades" }).Html);
        var id = Site.Db("SELECT Id FROM D_UserGrade WHERE Name='ua_grades'").ToString();
        Assert.Equal("铜牌|t.gif|1|0,金牌|y.gif|2|50", Site.Db("SELECT Grade FROM D_UserGrade WHERE Id=" + id));
        Assert.Contains("value=\"铜牌|t.gif|1|0,金牌|y.gif|2|50\"", b.Get("admin/user/SetGrade.aspx?Id=" + id).Html);
        Site.Db("UPDATE D_UserGroup SET GroupPower='Status=1,UserGrade=" + id + "' WHERE UserGroupId=1");
        Site.Db("UPDATE D_User SET Integral=60 WHERE UserName='ua_cat'");
        try { Assert.Contains("金牌", member.Get("user/Welcome.aspx").Html); }
        finally { Site.Db("UPDATE D_UserGroup SET GroupPower='Status=1,RegIntegral=10,RegPoint=0,RegExpire=3650,Invite=0,Point=0,UserGrade=1,UserIframe=0,Rebate=90' WHERE UserGroupId=1"); }

        list = b.Get("admin/user/GradeList.aspx");
        Assert.DoesNotContain("__doPostBack", Regex.Match(list.Html, "新手\\|1.gif.*?</tr>", RegexOptions.Singleline).Value);   // the system grade can't be deleted
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "ua_grades", "lnkDelete"));
        Assert.DoesNotContain("ua_grades", list.Html);
    }

    [Fact]
    public void CardsAreMadeInABatchEditedAndDeleted()
    {
        var b = AdminTests.Admin();
        var done = b.PostBack(b.Get("admin/user/SetCard.aspx"), "Button1", new() { ["txtCardNum"] = "3", ["txtNumber"] = "UA", ["txtPassWord"] = "P", ["txtParValue"] = "100", ["txtPoint"] = "50", ["txtMoney"] = "100", ["txtExpire"] = "30" });
        Assert.Contains("成功创建充值卡", done.Html);
        Assert.Equal(3L, Convert.ToInt64(Site.Db("SELECT COUNT(DISTINCT PassWord) FROM D_Card WHERE Number LIKE 'UA%' AND PassWord LIKE 'P%' AND Point=50 AND State=0")));
        var list = b.Get("admin/user/CardList.aspx?keyword=UA");
        Assert.Equal(3, Regex.Matches(list.Html, ">UA\\d{12}<").Count);
        Assert.Contains("未使用", list.Html);

        var id = Site.Db("SELECT MIN(Id) FROM D_Card WHERE Number LIKE 'UA%'").ToString();
        var number = Site.Db("SELECT Number FROM D_Card WHERE Id=" + id).ToString();
        Assert.Contains("成功修改充值卡", b.PostBack(b.Get("admin/user/EditCard.aspx?Id=" + id), "Button1", new() { ["txtPassWord"] = "secret9", ["txtPoint"] = "80" }).Html);
        Assert.Equal(1L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_Card WHERE Id=" + id + " AND PassWord='secret9' AND Point=80 AND ParValue=100 AND Number='" + number + "'")));

        Assert.Contains("没有选中任何记录", b.PostBack(list, "Button2").Html);
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, number, "lnkDelete"));
        Assert.Equal(2, Regex.Matches(list.Html, ">UA\\d{12}<").Count);
        var check = Regex.Match(list.Html, "name=\"([^\"]*CheckBox1)\"").Groups[1].Value;
        Assert.Contains("成功删除选中记录", b.PostBack(list, "Button2", new() { [check] = "on" }).Html);
        Assert.Equal(1L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_Card WHERE Number LIKE 'UA%'")));
    }
}
