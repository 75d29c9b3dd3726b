using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Members: register, sign in and out, the member centre, members' items and uploads, the mobile pages.</summary>
[Collection("Site")]
public class MemberTests
{
    public MemberTests() => Site.EnsureInstalled();

    /// <summary>The MD5 the sign-in and register pages' script puts in the password box.</summary>
    internal static string Md5(string s) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLower();

    public static Page Register(Browser b, string name, string password = "secret1", string password2 = null, string email = null, Dictionary<string, string> extra = null) =>
        b.PostBack(b.Get("user/reg.aspx?ModelId=1"), "RegImgageButton", new(extra ?? new())
        {
            ["txtUserName"] = name, ["txtPassWord"] = Md5(password), ["txtPassWord2"] = Md5(password2 ?? password), ["DropQuestion"] = "你的出生地是哪里？",
            ["txtAnswer"] = "hometown", ["txtNickName"] = name + "nick", ["txtEmail"] = email ?? name + "@obrilin.test", ["CheckAgree"] = "on",
        });

    /// <summary>Posts a page's form with the code of a fresh verify code image, again while the page says the code was wrong.</summary>
    public static Page PostWithCode(Browser b, string url, string button, Dictionary<string, string> fields)
    {
        for (int i = 0; i < 30; i++)
        {
            var page = b.Get(url);
            var code = AdminTests.Ocr(b.GetBytes("Inc_VerifyCode.aspx"));
            if (code.Length != 4) continue;
            var done = b.PostBack(page, button, new(fields) { ["txtVerCode"] = code });
            if (!done.Has("验证码输入错误") && !done.Has("验证码错误")) return done;
        }
        throw new Exception("the verify code could not be read");
    }

    /// <summary>The text of the one mail sent to the address (its Base64 body decoded).</summary>
    internal static string MailBody(string address) =>
        Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Split(Assert.Single(ToolsTests.Mails(address)), "\r?\n\r?\n")[1]));

    /// <summary>Signs in at user/login.aspx and returns the page it lands on.</summary>
    public static Page SignIn(Browser b, string name, string password = "secret1") =>
        PostWithCode(b, "user/login.aspx", "UserLoginButtonImg", new() { ["txtUserName"] = name, ["txtPassWord"] = Md5(password) });

    /// <summary>A new member, registered and signed in (registration signs in when the settings' RegLogin is 1).</summary>
    public static Browser Member(string name)
    {
        var b = new Browser();
        Assert.Contains("成功注册：" + name, Register(b, name).Html);
        return b;
    }

    [Fact]
    public void TwoVisitorsRegisterWithTheModelsFields()
    {
        Site.Db("UPDATE D_SiteUser SET IsExpandInfo=1");
        try
        {
            var b = new Browser();
            Assert.Contains("name=\"ObriLin_RealName\"", b.Get("user/reg.aspx?ModelId=1").Html);
            Assert.Contains("成功注册：reg_one", Register(b, "reg_one", extra: new() { ["ObriLin_RealName"] = "Ann One", ["ObriLin_Mobile"] = "13900000001" }).Html);
            Assert.Contains("不能够为空", Register(new Browser(), "reg_nameless").Html);
        }
        finally
        {
            Site.Db("UPDATE D_SiteUser SET IsExpandInfo=0");
        }
        Assert.Contains("成功注册：reg_two", Register(new Browser(), "reg_two").Html);
        Assert.Equal(2L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_User WHERE UserName IN ('reg_one','reg_two') AND Status=1 AND Integral=10")));
        Assert.Equal(Md5("secret1"), Site.Db("SELECT PassWord FROM D_User WHERE UserName='reg_one'"));
        Assert.Equal("Ann One", Site.Db("SELECT p.RealName FROM D_User_Person p JOIN D_User u ON u.UserId=p.UserId WHERE u.UserName='reg_one'"));
        Assert.Equal(1L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_User_Person p JOIN D_User u ON u.UserId=p.UserId WHERE u.UserName='reg_two'")));
    }

    [Fact]
    public void TwoVisitorsRegisterOnTheMobilePageWithTheModelsFields()
    {
        Site.Db("UPDATE D_SiteUser SET IsExpandInfo=1");
        try
        {
            foreach (var name in new[] { "mreg_one", "mreg_two" })
            {
                var b = new Browser(Browser.Phone);
                var page = b.Get("user/reg.aspx?ModelId=1");
                Assert.Contains("user/m/reg.aspx?ModelId=1", page.Url);
                Assert.Contains("name=\"ObriLin_RealName\"", page.Html);
                Assert.Contains("成功注册：" + name, b.PostBack(page, "Button1", new()
                    { ["txtUserName"] = name, ["txtPassWord"] = "secret1", ["txtPassWord2"] = "secret1", ["txtEmail"] = name + "@obrilin.test", ["ObriLin_RealName"] = name + " Real" }).Html);
                Assert.Equal(name + " Real", Site.Db($"SELECT p.RealName FROM D_User_Person p JOIN D_User u ON u.UserId=p.UserId WHERE u.UserName='{name}'"));
            }
        }
        finally
        {
            Site.Db("UPDATE D_SiteUser SET IsExpandInfo=0");
        }
    }

    [Fact]
    public void RegisterRefusesATakenNameOrEmailDifferentPasswordsAndAnEmptyName()
    {
        Member("reg_taken");
        Assert.Contains("很遗憾，该帐号已经被注册", Register(new Browser(), "reg_taken").Html);
        Assert.Contains("该电子邮件已被使用", Register(new Browser(), "reg_other", email: "reg_taken@obrilin.test").Html);
        Assert.Contains("两次输入的密码不一样", Register(new Browser(), "reg_diff", "secret1", "secret2").Html);
        Assert.Contains("请输入用户名", Register(new Browser(), "").Html);
    }

    [Fact]
    public void EmailConfirmationActivatesTheMember()
    {
        Site.Db("UPDATE D_SiteUser SET IsEmailVer=1; UPDATE D_UserGroup SET GroupPower=REPLACE(GroupPower,'Status=1','Status=0') WHERE UserGroupId=1");
        try
        {
            Assert.Contains("我们给您发送了激活邮件：reg_mail@obrilin.test", Register(new Browser(), "reg_mail").Html);
        }
        finally
        {
            Site.Db("UPDATE D_SiteUser SET IsEmailVer=0; UPDATE D_UserGroup SET GroupPower=REPLACE(GroupPower,'Status=0','Status=1') WHERE UserGroupId=1");
        }
        Assert.Contains("账户还未通过认证", SignIn(new Browser(), "reg_mail").Html);
        var link = Regex.Match(MailBody("reg_mail@obrilin.test"), "user/RegConfirm\\.aspx\\?[^\"]+").Value;
        Assert.Contains("成功验证", new Browser().Get(link).Html);
        Assert.EndsWith("user/main.aspx", SignIn(new Browser(), "reg_mail").Url, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void SignInAndOut()
    {
        Member("login_one");
        var b = new Browser();
        Assert.EndsWith("user/main.aspx", SignIn(b, "login_one").Url, StringComparison.OrdinalIgnoreCase);
        Assert.Equal(2L, Convert.ToInt64(Site.Db("SELECT LoginNum FROM D_User WHERE UserName='login_one'")));
        Assert.Contains("AjaxLogin2\" style=\"display:\"", b.Get("common/Login/V.aspx").Html);
        b.Get("user/Logout.aspx");
        Assert.Contains("AjaxLogin2\" style=\"display:none\"", b.Get("common/Login/V.aspx").Html);
    }

    [Fact]
    public void WrongPasswordsAreCountedAndLockTheMember()
    {
        Member("login_lock");
        for (int i = 1; i <= 4; i++)
        {
            Assert.Contains("登录失败，请检测用户名和密码", SignIn(new Browser(), "login_lock", "wrong").Html);
            Assert.Equal((long)i, Convert.ToInt64(Site.Db("SELECT ErrorNum FROM D_User WHERE UserName='login_lock'")));
        }
        SignIn(new Browser(), "login_lock", "wrong");
        Assert.Contains("将被禁止登录 30 分钟", SignIn(new Browser(), "login_lock").Html);
    }

    [Fact]
    public void TheMemberCentreShowsTheMembersDataAndChangesIt()
    {
        var b = Member("centre_one");
        Assert.Contains("welcome.aspx", b.Get("user/Main.aspx").Html);
        var welcome = b.Get("user/Welcome.aspx");
        Assert.Contains("注册会员", welcome.Html);
        Assert.Contains("新手", welcome.Html);
        Assert.Contains("10分", welcome.Html);

        Assert.Contains("成功修改昵称", PostWithCode(b, "user/ResetNickName.aspx", "Button1", new() { ["txtPassWord"] = "secret1", ["txtnewNickName"] = "Centre" }).Html);
        Assert.Equal("Centre", Site.Db("SELECT NickName FROM D_User WHERE UserName='centre_one'"));
        Assert.Contains("成功修改密保问题和答案", PostWithCode(b, "user/ResetQuestion.aspx", "Button1", new() { ["txtPassWord"] = "secret1", ["txtQuestion"] = "Pet?", ["txtAnswer"] = "kitty1" }).Html);
        Assert.Equal("Pet?", Site.Db("SELECT Question FROM D_User WHERE UserName='centre_one'"));
        Assert.Contains("成功修改密码", PostWithCode(b, "user/ResetPas.aspx", "Button1", new() { ["txtOldPassWord"] = Md5("secret1"), ["txtNewPassWord"] = Md5("secret2"), ["txtNewPassWord2"] = Md5("secret2") }).Html);
        Assert.EndsWith("user/main.aspx", SignIn(new Browser(), "centre_one", "secret2").Url, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void AMembersCentreFramesLeadToHisItemsAndHisProfile()
    {
        var admin = AdminTests.Admin();   // a member input form of Article, which the group may use
        admin.PostBack(admin.Get("admin/model/SetInsertWeb.aspx"), "Button5", new() { ["dropModelName"] = "D_U_Article", ["txtName"] = "框架投稿", ["txtAlias"] = "框架投稿", ["IsUse"] = "2", ["txtHtml"] = "<tr><td>标题</td><td>{D_F_Title}</td></tr>" });
        Site.Db($"UPDATE D_UserGroup SET InsertPower='{Site.Db("SELECT Id FROM D_InsertWeb WHERE Alias=N'框架投稿'")}=1|1|1|1' WHERE UserGroupId=1");
        try
        {
            var b = Member("frames_one");
            var main = b.Get("user/Main.aspx");
            Assert.Contains("未读短消息", b.Open(main, "top.aspx").Html);
            var left = b.Open(main, "left.aspx");
            Assert.Contains("<td>编号</td><td>标题</td>", b.Open(left, "InfoList.aspx?ModelId=1").Html);   // the model's list fields
            var data = b.Open(left, "User_1.aspx");
            var province = Regex.Match(data.Html, "<option value=\"(\\d+)\">广东<").Groups[1].Value;
            Assert.Contains("成功修改资料", b.PostBack(data, "Button1", new() { ["ObriLin_RealName"] = "Cee Entre", ["ObriLin_Province"] = province, ["ObriLin_City"] = "0", ["ObriLin_Area"] = "0", ["ObriLin_UserFavor$1"] = "2" }).Html);
            Assert.Equal("广东", Site.Db("SELECT p.Province FROM D_User_Person p JOIN D_User u ON u.UserId=p.UserId WHERE u.UserName='frames_one'"));
            Assert.Contains("value=\"Cee Entre\"", b.Open(left, "User_1.aspx").Html);
        }
        finally
        {
            Site.Db("UPDATE D_UserGroup SET InsertPower='' WHERE UserGroupId=1");
        }
    }

    [Fact]
    public void APhoneSignsInThroughTheSignInPageAndReachesTheMobileCentre()
    {
        Member("phone_one");
        var b = new Browser(Browser.Phone);
        var login = b.Get("user/login.aspx");
        Assert.Contains("user/m/login.aspx", login.Url);
        var main = b.PostBack(login, "Button1", new() { ["txtUserName"] = "phone_one", ["txtPassWord"] = Md5("secret1") });
        Assert.EndsWith("user/m/main.aspx", main.Url);
        Assert.Contains("phone_onenick", main.Html);
        var nick = b.Open(main, "setnickname.aspx");
        Assert.Contains("setnickname.aspx'>返回上一页", b.PostBack(nick, "Button1", new() { ["txtPassWord"] = "secret1", ["txtnewNickName"] = "Phoney" }).Html);
        Assert.Equal("Phoney", Site.Db("SELECT NickName FROM D_User WHERE UserName='phone_one'"));
    }

    [Fact]
    public void TheMemberCentreRefusesAGuestAndAWrongPassword()
    {
        Assert.Contains("user/login.aspx?ReturnUrl=", new Browser().Get("user/Welcome.aspx").Url);
        var b = Member("centre_two");
        Assert.Contains("用户密码错误", PostWithCode(b, "user/ResetNickName.aspx", "Button1", new() { ["txtPassWord"] = "wrong", ["txtnewNickName"] = "X" }).Html);
        Assert.Contains("两次密码不一样", PostWithCode(b, "user/ResetPas.aspx", "Button1", new() { ["txtOldPassWord"] = Md5("secret1"), ["txtNewPassWord"] = Md5("a123456"), ["txtNewPassWord2"] = Md5("b123456") }).Html);
    }

    [Fact]
    public void AMemberUploadsAPictureAndAFileAGuestIsSentToSignIn()
    {
        Assert.Contains("user/login.aspx?ReturnUrl=", new Browser().Get("user/common/UpLoadPic.aspx?ControlId=txtPic").Url);
        var b = Member("upload_one");
        var pic = UploadTests.Post(b, b.Get("user/common/UpLoadPic.aspx?ControlId=txtPic"), new() { ["FilePicPath"] = "user|0", ["Button1"] = "确定" }, ("File1", "a.bmp", UploadTests.Bmp(8, 8)));
        var path = Regex.Match(pic, "ObriLin_\\$\\('txtPic'\\)\\.value='([^']+)'").Groups[1].Value;
        Assert.True(File.Exists(Path.Combine(Site.Root, "src", "upload", "user", path)), pic);
        var file = UploadTests.Post(b, b.Get("user/common/UploadFile.aspx?ControlId=txtFile"), new() { ["FilePicPath"] = "user|0", ["Button1"] = "确定" }, ("File1", "a.txt", Encoding.UTF8.GetBytes("hello")));
        Assert.Matches("ObriLin_\\$\\('txtFile'\\)\\.value='[^']+\\.txt'", file);
    }

    [Fact]
    public void MobilePagesListFavouritesAndMessages()
    {
        var b = Member("mobile_one");
        var id = Site.Db("SELECT UserId FROM D_User WHERE UserName='mobile_one'");
        Site.Db($"INSERT INTO D_UserFavorite (UserId,Title,Url,AddTime) VALUES ({id},'Fav item','/Info.aspx?Id=1',GETDATE())");
        var fav = b.Get("user/m/fav.aspx");
        Assert.Contains("Fav item", fav.Html);
        var del = Regex.Match(fav.Html, "__doPostBack\\(&#39;([^&]+)&#39;").Groups[1].Value;
        Assert.DoesNotContain("Fav item", b.PostBack(fav, eventTarget: del).Html);

        var msg = Site.Db($"INSERT INTO D_Message (SendId,Sender,ReceiveId,Receiver,Title,Content,AddTime) VALUES (0,'admin',{id},'mobile_one','Hello member','Welcome aboard',GETDATE()); SELECT SCOPE_IDENTITY()");
        Assert.Contains("Welcome aboard", b.Get($"user/m/readmessage.aspx?Id={msg}").Html);
        Assert.Equal(true, Site.Db($"SELECT IsRead FROM D_Message WHERE Id={msg}"));
        Assert.Contains("读取权限错误", Member("mobile_two").Get($"user/m/readmessage.aspx?Id={msg}").Html);
    }

    static string Des(string s)
    {
        using var des = System.Security.Cryptography.DES.Create();
        var key = Encoding.ASCII.GetBytes("ObriLin7");
        return Convert.ToHexString(des.CreateEncryptor(key, key).TransformFinalBlock(Encoding.UTF8.GetBytes(s), 0, Encoding.UTF8.GetByteCount(s)));
    }

    [Fact]
    public void RealPriceIsTheMemberGroupsPrice()
    {
        var url = "common/RealPrice.aspx?RetailPrice=" + Des("200") + "&RealPrice=";
        Assert.Equal("document.write(\"200\")", new Browser().Get(url + Des("1")).Html);
        var b = Member("price_one");
        Assert.Equal("document.write(\"180.00\")", b.Get(url + Des("1")).Html);   // the group's Rebate 90
        Assert.Equal("document.write(\"150.00\")", b.Get(url + Des("2,150")).Html);
        Assert.Equal("document.write(\"120.00\")", b.Get(url + Des("3,,1=120|2=110")).Html);
    }

    [Fact]
    public void WithTheForumOnARegistrationReachesItAndItsCallbackSignsIn()
    {
        Site.Db("UPDATE D_Site SET IsBbsLogin=1");
        try
        {
            var b = new Browser();
            Assert.Contains("成功注册：bbs_one", b.PostBack(b.Get("user/reg.aspx?ModelId=1"), "RegImgageButton", new()
            {
                ["txtUserName"] = "bbs_one", ["txtPassWord"] = "secret1", ["txtPassWord2"] = "secret1", ["DropQuestion"] = "你的出生地是哪里？",
                ["txtAnswer"] = "hometown", ["txtNickName"] = "bbs", ["txtEmail"] = "bbs_one@obrilin.test", ["CheckAgree"] = "on",
            }).Html);
            Assert.Contains("email=bbs_one@obrilin.test", File.ReadAllText(Path.Combine(Site.Root, ".data/bbs/bbs_one.txt")));

            var query = new SortedDictionary<string, string>(StringComparer.Ordinal) { ["action"] = "login", ["user_name"] = "bbs_one", ["password"] = Md5("secret1") };
            query["sig"] = Md5(string.Concat(query.Select(p => p.Key + "=" + p.Value)) + "bbs-secret");
            var guest = new Browser();
            guest.Get("user/api.aspx?" + string.Join("&", query.Select(p => p.Key + "=" + p.Value)));
            Assert.Contains("AjaxLogin2\" style=\"display:\"", guest.Get("common/Login/V.aspx").Html);
            var forged = new Browser();
            forged.Get("user/api.aspx?action=login&user_name=bbs_one&password=" + Md5("secret1") + "&sig=bad");
            Assert.Contains("AjaxLogin2\" style=\"display:none\"", forged.Get("common/Login/V.aspx").Html);
        }
        finally
        {
            Site.Db("UPDATE D_Site SET IsBbsLogin=0");
        }
    }

    [Fact]
    public void AMemberAddsItemsThroughTheMemberCentresInputForm()
    {
        var admin = AdminTests.Admin();
        var set = admin.Get("admin/model/SetInsertWeb.aspx");
        Assert.Contains("成功添加并生成录入界面", admin.PostBack(set, "Button8", new() { ["dropModelName"] = "D_U_Article", ["txtName"] = "投稿", ["txtAlias"] = "会员投稿",
            ["IsUse"] = "2", ["IsDefault"] = "True", ["txtHtml"] = "<tr><td>标题</td><td>{D_F_Title}</td></tr><tr><td>作者</td><td>{D_F_Author}</td></tr>" }).Html);
        var web = Site.Db("SELECT Id FROM D_InsertWeb WHERE Alias=N'会员投稿'");

        var b = Member("items_one");
        Assert.Contains("你所在的用户组无录入权限", b.Get("user/info/Set_Article.aspx").Html);
        Site.Db($"UPDATE D_UserGroup SET InsertPower='{web}=1|1|1|1' WHERE UserGroupId=1");
        try
        {
            Assert.Contains("成功添加信息", b.PostBack(b.Get("user/info/Set_Article.aspx"), "Button1", new() { ["ObriLin_Title"] = "Member story", ["ObriLin_Author"] = "Ann" }).Html);
            var id = Site.Db("SELECT Id FROM D_U_Article WHERE Title='Member story' AND UserName='items_one'");
            Assert.Contains("成功修改信息", b.PostBack(b.Get($"user/info/Set_Article.aspx?Id={id}"), "Button1", new() { ["ObriLin_Title"] = "Member story 2" }).Html);
            Assert.Equal("Member story 2", Site.Db($"SELECT Title FROM D_U_Article WHERE Id={id}"));
            Assert.Contains("访问内容不存在", Member("items_two").Get($"user/info/Set_Article.aspx?Id={id}").Html);
        }
        finally
        {
            Site.Db("UPDATE D_UserGroup SET InsertPower='' WHERE UserGroupId=1");
        }
    }

    [Fact]
    public void AMemberAddsAnArticleToAColumnItsGroupMayInsertIntoAndGetsItsPoints()
    {
        const string group1 = "RepUserGroup$ctl01$";   // the first member group's list, insert and edit boxes (ctl00 is the header)
        var open = ColumnTests.AddColumn("投稿栏目", "mcopen", new() { [group1 + "CheckList"] = "on", [group1 + "CheckInsert"] = "on", [group1 + "CheckEdit"] = "on" });
        var closed = ColumnTests.AddColumn("不可投稿", "mcclosed", new() { [group1 + "CheckList"] = "on" });
        var charge = Site.Db("SELECT Charge FROM D_InfoModel WHERE ModelId=1");
        Site.Db("UPDATE D_UserGroup SET InsertPower='11=1|1|1|1' WHERE UserGroupId=1");
        Site.Db($"UPDATE D_InfoModel SET Charge='{charge},Integral=1_5' WHERE ModelId=1");
        try
        {
            var b = Member("items_art");
            var before = Convert.ToInt32(Site.Db("SELECT Integral FROM D_User WHERE UserName='items_art'"));
            Assert.Contains("你所在的用户组无录入权限", b.Get($"user/info/Set_Article_11.aspx?ColId={closed}").Html);
            var form = b.Get($"user/info/Set_Article_11.aspx?ColId={open}");
            Assert.Contains("唯一性不能为空", b.PostBack(form, "Button1", new() { ["ObriLin_Title"] = "Member article" }).Html);
            Assert.Contains("成功添加信息", b.PostBack(form, "Button1", new() { ["ObriLin_Title"] = "Member article", ["ObriLin_weiyixing"] = "ma-1", ["ObriLin_Content"] = "<p>member text</p>" }).Html);
            var id = Site.Db("SELECT Id FROM D_U_Article WHERE Title='Member article' AND UserName='items_art'");
            Assert.Equal(before + 5, Convert.ToInt32(Site.Db("SELECT Integral FROM D_User WHERE UserName='items_art'")));
            Assert.Contains(">Member article</td>", b.Get("user/info/InfoList.aspx?ModelId=1").Html);
            Assert.DoesNotContain("Member article", Member("items_art2").Get("user/info/InfoList.aspx?ModelId=1").Html);
            Assert.Contains("<h1>Member article</h1>", b.Get($"user/browse/Info.aspx?ModelId=1&Id={id}").Html);
            Assert.Contains("Member article", b.Get("user/m/article.aspx").Html);
        }
        finally
        {
            Site.Db("UPDATE D_UserGroup SET InsertPower='' WHERE UserGroupId=1");
            Site.Db($"UPDATE D_InfoModel SET Charge='{charge}' WHERE ModelId=1");
        }
    }

    [Fact]
    public void AMemberAddsTwoArticlesWhileColumnOneHasSubColumns()
    {
        if (Site.Id("SELECT COUNT(*) FROM D_Column WHERE ColId=1") == 0)
            ColumnTests.AddColumn("第一栏目", "dylm");
        var sub = ColumnTests.AddColumn("会员子栏目", "hyzlm", new() { ["RepUserGroup$ctl01$CheckInsert"] = "on" }, parentId: 1).ToString();   // the first member group may insert
        Site.Db("UPDATE D_UserGroup SET InsertPower='11=1|1|1|1' WHERE UserGroupId=1");
        try
        {
            var b = Member("items_sub");
            foreach (var n in new[] { "1", "2" })
                Assert.Contains("成功添加信息", b.PostBack(b.Get("user/info/Set_Article_11.aspx"), "Button1", new() { ["ObriLin_Title"] = "Sub article " + n, ["ObriLin_weiyixing"] = "sub-" + n, ["ObriLin_ceshiziduan"] = sub }).Html);
            Assert.Equal(2, Site.Id($"SELECT COUNT(*) FROM D_U_Article WHERE UserName='items_sub' AND ceshiziduan_Id={sub}"));
        }
        finally
        {
            Site.Db("UPDATE D_UserGroup SET InsertPower='' WHERE UserGroupId=1");
        }
    }

    [Fact]
    public void AMemberSavesHisDataOnTheMobilePage()
    {
        var b = Member("mset_one");
        Assert.Contains("成功修改资料", b.PostBack(b.Get("user/m/setuser.aspx"), "Button1", new() { ["ObriLin_RealName"] = "Em Obile" }).Html);
        Assert.Equal("Em Obile", Site.Db("SELECT p.RealName FROM D_User_Person p JOIN D_User u ON u.UserId=p.UserId WHERE u.UserName='mset_one'"));
    }
}
