using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Admin sign-in, the back-office frame, admin accounts, power groups and IP limits, from the installed site.</summary>
[Collection("Site")]
public class AdminTests
{
    public AdminTests() => Site.EnsureInstalled();

    /// <summary>Reads the verify-code image with tesseract.</summary>
    internal static string Ocr(byte[] png) => Regex.Replace(Site.ReadImage(png, "tesseract", "{0} stdout --psm 7"), "[^A-Za-z0-9]", "");

    /// <summary>Signs in at admin/login.aspx, taking a fresh code image while the page says the code was misread.</summary>
    public static Page SignIn(Browser b, string user = Site.AdminName, string password = Site.AdminPassWord, string certCode = null, string url = "admin/login.aspx", int codeLength = 4)
    {
        for (int i = 0; i < 30; i++)
        {
            var login = b.Get(url);
            var code = Ocr(b.GetBytes("Inc_VerifyCode.aspx"));
            if (code.Length != codeLength) continue;
            var fields = new Dictionary<string, string> { ["txtUserName"] = user, ["txtPassWord"] = password, ["txtVerCode"] = code };
            if (certCode != null) fields["txtCertCode"] = certCode;
            var page = b.PostBack(login, "ImageButton1", fields);
            if (!page.Has("验证码错误")) return page;
        }
        throw new Exception("the verify code could not be read");
    }

    public static Browser Admin()
    {
        var b = new Browser();
        Assert.EndsWith("admin/Default.aspx", SignIn(b).Url);
        return b;
    }

    static string Field(Page page, string list, string value) =>
        Regex.Match(page.Html, "name=\"(" + Regex.Escape(list) + "\\$\\d+)\"[^>]*value=\"" + value + "\"").Groups[1].Value;

    internal static Page NewGroup(Browser b, string name, params string[] powers)
    {
        var page = b.Get("admin/user/PowerGroup.aspx");
        var fields = new Dictionary<string, string> { ["txtGroupName"] = name };
        foreach (var p in powers) fields[Field(page, "PowerGroupStr", p)] = p;
        return b.PostBack(page, "Button1", fields);
    }

    internal static string NewAdmin(Browser b, string user, string password, string groupName)
    {
        var page = b.Get("admin/user/SetAdmin.aspx");
        var group = Regex.Match(page.Html, "<option value=\"(\\d+)\">" + groupName + "<").Groups[1].Value;
        var done = b.PostBack(page, "Button1", new() { ["txtUserName"] = user, ["txtPassWord"] = password, ["txtPassWord2"] = password, ["txtTrueName"] = user, ["DropPowerGroup"] = group });
        Assert.Contains("成功添加管理员", done.Html);
        return group;
    }

    [Fact]
    public void SignInShowsTheFrameAndSignOutEndsIt()
    {
        var b = Admin();
        Assert.Contains("topFrame", b.Get("admin/Default.aspx").Html);
        Assert.Contains("iframe/top_1.aspx", b.Get("admin/top.aspx").Html);
        Assert.Contains("iframe/Left_1_4.aspx", b.Get("admin/main.aspx").Html);
        Assert.Contains("user/AdminList.aspx", b.Get("admin/iframe/Left_1_4.aspx").Html);
        Assert.Contains("Left_1_4.aspx", b.Get("admin/iframe/top_1.aspx").Html);
        Assert.Contains("history_show", b.Get("admin/iframe/Link.aspx").Html);
        Assert.Contains("登录成功", b.Get("admin/user/AdminLogList.aspx").Html);

        Assert.EndsWith("admin/login.aspx", b.Get("admin/logout.aspx").Url, StringComparison.OrdinalIgnoreCase);
        Assert.EndsWith("admin/login.aspx", b.Get("admin/main.aspx").Url);
    }

    [Fact]
    public void BackOfficePagesSendAGuestToTheSignIn()
    {
        foreach (var page in new[] { "ask/PutongList.aspx", "column/ColumnInsertHtml.aspx?ColId=1", "column/ExpandFieldList.aspx?ColId=1", "common/pdf2swf.aspx",
            "create/createtatal.aspx", "model/usemorewhere.aspx", "site/InSite.aspx", "user/EditCard.aspx", "sitemap/SitemapList.aspx", "ask/site.aspx" })
            Assert.EndsWith("admin/login.aspx", new Browser().Get("admin/" + page).Url);
    }

    [Fact]
    public void WrongPasswordAndWrongVerifyCodeGiveThePagesMessages()
    {
        var b = new Browser();
        Assert.Contains("用户名或密码错误", SignIn(b, Site.AdminName, "wrong-password").Html);

        var login = b.Get("admin/login.aspx");
        Page Post(string code) => b.PostBack(login, "ImageButton1", new() { ["txtUserName"] = Site.AdminName, ["txtPassWord"] = Site.AdminPassWord, ["txtVerCode"] = code });
        Assert.Contains("验证码已过期", Post("ABCD").Html);   // no code image was asked for
        b.GetBytes("Inc_VerifyCode.aspx");
        Assert.Contains("验证码错误", Post("0000").Html);    // 0 is never in a code
        Assert.EndsWith("admin/login.aspx", b.Get("admin/main.aspx").Url);
    }

    [Fact]
    public void CertificationCodeWhenTheSiteAsksForIt()
    {
        Site.Db("UPDATE D_Site SET IsOpenCertCode=1");
        try
        {
            var b = new Browser();
            Assert.Contains("txtCertCode", b.Get("admin/login.aspx").Html);
            Assert.Contains("请输入认证码", SignIn(b, certCode: "").Html);
            Assert.Contains("管理员认证码错误", SignIn(b, certCode: "guess").Html);   // no code is set in web.config
        }
        finally { Site.Db("UPDATE D_Site SET IsOpenCertCode=0"); }
        Assert.DoesNotContain("txtCertCode", new Browser().Get("admin/login.aspx").Html);
    }

    [Fact]
    public void FramePagesRenderForTheAdmin()
    {
        var b = Admin();
        Assert.Contains("user/PowerGroupList.aspx", b.Get("admin/left.aspx").Html);
        Assert.Contains("默认方案", b.Get("admin/iframe/ProgramList.aspx").Html);
        Assert.Contains("系统设置", b.Get("admin/iframe/iframeTop.aspx?ParentId=1").Html);
        Assert.Contains("系统安全", b.Get("admin/iframe/iframeLeft.aspx?ParentId=4").Html);
        Assert.Contains("user/UpdateAdminPass.aspx", b.Get("admin/iframe/iframeUrl.aspx?ParentId=2").Html);
        Assert.Contains("other/AdminIpLimitList.aspx", b.Get("admin/iframe/Url.aspx?keyword=IP").Html);
        Assert.Contains("images/user.gif", b.Get("admin/iframe/pic.aspx").Html);
        Assert.Contains("fa-cog", b.Get("admin/iframe/fashionicon.aspx?ControlId=txtfa").Html);
        Assert.Contains("成功清除网站缓存", b.Get("admin/iframe/clearcache.aspx").Html);

        b.Get("admin/skin.aspx?fengge=2");
        var fashion = b.Get("admin/Default.aspx");
        Assert.Contains("id=\"InfoFrame\"", fashion.Html);
        Assert.Contains("经典版", fashion.Html);
    }

    [Fact]
    public void AGroupLackingAPowerKeepsItsAdminsOut()
    {
        var b = Admin();
        Assert.Contains("成功添加管理员组", NewGroup(b, "日志组", "PowerLog").Html);
        NewAdmin(b, "logger", "logger1", "日志组");

        var logger = new Browser();
        Assert.EndsWith("admin/Default.aspx", SignIn(logger, "logger", "logger1").Url);
        Assert.Contains("管理员日志", logger.Get("admin/user/AdminLogList.aspx").Html);
        foreach (var url in new[] { "admin/user/AdminList.aspx", "admin/user/PowerGroupList.aspx", "admin/other/AdminIpLimitList.aspx", "admin/iframe/ProgramList.aspx", "admin/user/LogList.aspx" })
            Assert.Contains("没有此项操作权限", logger.Get(url).Html);
    }

    [Fact]
    public void CustomPowerAndAnotherLayoutScheme()
    {
        var b = Admin();
        var added = b.PostBack(b.Get("admin/iframe/ProgramList.aspx"), "Button1", new() { ["txtName"] = "第二方案", ["txtOrderId"] = "5" });
        var scheme = Regex.Match(added.Html, "iframeTop.aspx\\?ParentId=(\\d+)\">第二方案").Groups[1].Value;
        var page = b.Get("admin/user/PowerGroup.aspx");
        var group = b.PostBack(page, "Button1", new() { ["txtGroupName"] = "方案组", ["DropIframe"] = scheme, [Field(page, "PowerGroupStr", "Admin")] = "Admin" });
        Assert.Contains("成功添加管理员组", group.Html);
        NewAdmin(b, "other", "other1", "方案组");

        var other = new Browser();
        SignIn(other, "other", "other1");
        Assert.Contains("没有使用此后台布局方案的权限", other.Get("admin/iframe/Left_1_4.aspx").Html);
        Assert.Contains("iframe/top_" + scheme + ".aspx", other.Get("admin/top.aspx").Html);
        Assert.Contains("管理员列表", other.Get("admin/user/AdminList.aspx").Html);

        // an admin with its own powers: its power group stays out of the group list
        page = b.Get("admin/user/SetAdmin.aspx");
        var done = b.PostBack(page, "Button1", new() { ["txtUserName"] = "solo", ["txtPassWord"] = "solo123", ["txtPassWord2"] = "solo123", ["txtTrueName"] = "solo", ["RadIsCustom"] = "True" });
        Assert.Contains("成功添加管理员", done.Html);
        var own = Regex.Match(b.Get("admin/user/AdminList.aspx").Html, "PowerGroup.aspx\\?PowerId=(\\d+)").Groups[1].Value;
        Assert.DoesNotContain("solo独立权限", b.Get("admin/user/PowerGroupList.aspx").Html);
        var solo = new Browser();
        SignIn(solo, "solo", "solo123");
        Assert.Contains("没有此项操作权限", solo.Get("admin/user/AdminList.aspx").Html);
        page = b.Get("admin/user/PowerGroup.aspx?PowerId=" + own);
        b.PostBack(page, "Button1", new() { [Field(page, "PowerGroupStr", "Admin")] = "Admin" });
        Assert.Contains("管理员列表", solo.Get("admin/user/AdminList.aspx").Html);
        Assert.DoesNotContain("solo独立权限", b.Get("admin/user/PowerGroupList.aspx").Html);
    }

    [Fact]
    public void AdminAccountsAndPasswords()
    {
        var b = Admin();
        var page = b.Get("admin/user/SetAdmin.aspx");
        Page Save(string user, string pw, string pw2) => b.PostBack(page, "Button1", new() { ["txtUserName"] = user, ["txtPassWord"] = pw, ["txtPassWord2"] = pw2, ["txtTrueName"] = "王五" });
        Assert.Contains("该用户名已经存在", Save(Site.AdminName, "x1", "x1").Html);
        Assert.Contains("两次密码输入不一样", Save("wangwu", "x1", "x2").Html);
        Assert.Contains("成功添加管理员", Save("wangwu", "wangwu1", "wangwu1").Html);

        var w = new Browser();
        SignIn(w, "wangwu", "wangwu1");
        var pass = w.Get("admin/user/UpdateAdminPass.aspx");
        Page Change(string old, string pw) => w.PostBack(pass, "Button1", new() { ["txtStartPassWord"] = old, ["txtPassWord"] = pw, ["txtPassWord2"] = pw });
        Assert.Contains("原始密码不正确", Change("bad", "newpass1").Html);
        Assert.Contains("新密码长度必须大于6位", Change("wangwu1", "abc").Html);
        Assert.Contains("成功修改密码", Change("wangwu1", "newpass1").Html);
        Assert.EndsWith("admin/login.aspx", w.Get("admin/main.aspx").Url);   // the old password in the cookie no longer signs in
        Assert.EndsWith("admin/Default.aspx", SignIn(w, "wangwu", "newpass1").Url);

        var list = b.Get("admin/user/AdminList.aspx");
        var delete = Regex.Matches(list.Html, "__doPostBack\\(&#39;([^&]*lnkDelete)&#39;").Last().Groups[1].Value;
        Assert.DoesNotContain("wangwu", b.PostBack(list, eventTarget: delete).Html);
        Assert.EndsWith("admin/login.aspx", w.Get("admin/main.aspx").Url);
    }

    [Fact]
    public void IpLimitsRefuseSignIn()
    {
        var b = Admin();
        string Rule(string classId, string ip, string id = "")
        {
            var done = b.PostBack(b.Get("admin/other/SetAdminIpLimit.aspx" + id), "Button1", new() { ["DropClassId"] = classId, ["txtIp"] = ip });
            return Regex.Match(done.Html, "SetAdminIpLimit.aspx\\?Id=(\\d+)").Groups[1].Value;
        }
        string TrySignIn() { var p = SignIn(new Browser()); return p.Url.EndsWith("Default.aspx") ? "in" : p.Html; }

        Assert.Contains("请输入限制Ip规则", b.PostBack(b.Get("admin/other/SetAdminIpLimit.aspx"), "Button1").Html);
        var id = Rule("1", "127.0.0.*");
        try
        {
            Assert.Contains("不允许登录后台", TrySignIn());
            Rule("2", "10.0.0.1", "?Id=" + id);
            Assert.Contains("不允许登录后台", TrySignIn());
            Rule("2", "10.0.0.1,127.0.0.1", "?Id=" + id);
            Assert.Equal("in", TrySignIn());
        }
        finally
        {
            var list = b.Get("admin/other/AdminIpLimitList.aspx");
            var del = Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]*lnkDel)&#39;").Groups[1].Value;
            Assert.DoesNotContain("10.0.0.1", b.PostBack(list, eventTarget: del).Html);
        }
    }

    [Fact]
    public void LogListsDeleteByAge()
    {
        var b = Admin();
        var logs = b.Get("admin/user/AdminLogList.aspx");
        Assert.Contains("请输入一个有效天数", b.PostBack(logs, "Button2", new() { ["TextBox2"] = "x" }).Html);
        Assert.Contains("成功删除指定日期数据", b.PostBack(logs, "Button2", new() { ["TextBox2"] = "1" }).Html);
        Assert.Contains("登录成功", b.Get("admin/user/AdminLogList.aspx").Html);   // today's stay
        Assert.Matches("共\\d+条记录", b.Get("admin/user/LogList.aspx").Html);   // members' logs (D_UserLog), written by the member pages
    }

    [Fact]
    public void LayoutMenusAreEdited()
    {
        var b = Admin();
        var tabs = b.PostBack(b.Get("admin/iframe/iframeLeft.aspx?ParentId=5"), "Button1", new() { ["txtName"] = "新选项卡" });
        var tab = Regex.Match(tabs.Html, "iframeUrl.aspx\\?ParentId=(\\d+)\">新选项卡").Groups[1].Value;
        var urls = b.Get("admin/iframe/iframeUrl.aspx?ParentId=" + tab);
        Page Add(string name, string url, string images) => b.PostBack(urls, "Button1", new() { ["txtName"] = name, ["txtUrl"] = url, ["txtImages"] = images });
        Assert.Contains("第一个链接功能名称不能够为空", Add("", "a.aspx", "images/user.gif").Html);
        Assert.Contains("第一个链接的链接地址不能够为空", Add("链接", "", "images/user.gif").Html);
        Assert.Contains("标识图片不能够为空", Add("链接", "a.aspx", "").Html);
        Assert.Contains("user/AdminList.aspx", Add("链接", "user/AdminList.aspx", "images/user.gif").Html);
        Assert.Contains("user/AdminList.aspx", b.Get("admin/iframe/iframeLeft.aspx?ParentId=5").Html);

        var edit = b.PostBack(tabs, eventTarget: "GridView1", eventArgument: "Edit$0");
        var save = Regex.Match(edit.Html, "__doPostBack\\(&#39;(GridView1\\$ctl02\\$ctl0\\d)&#39;,&#39;&#39;\\)\">保存").Groups[1].Value;
        Assert.Contains("排序值只能够输入数字", b.PostBack(edit, fields: new() { ["GridView1$ctl02$TextBox3"] = "x" }, eventTarget: save).Html);

        var rows = Regex.Matches(tabs.Html, "Delete\\$\\d+").Count;
        Assert.DoesNotContain("新选项卡</a>", b.PostBack(tabs, eventTarget: "GridView1", eventArgument: "Delete$" + (rows - 1)).Html);
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_Iframe WHERE ParentId=" + tab)));   // its links went with it
    }
}
