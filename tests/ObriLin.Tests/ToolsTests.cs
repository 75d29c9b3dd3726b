using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Tools in the back office: database tools, ads, mail, weather, service settings, page log, upgrade.</summary>
[Collection("Site")]
public class ToolsTests
{
    public ToolsTests() => Site.EnsureInstalled();

    /// <summary>One signed-in admin for all the tools' tests.</summary>
    static readonly Lazy<Browser> admin = new(AdminTests.Admin);

    static Page Sql(Browser b, string sql) => b.PostBack(b.Get("admin/other/ExecuteSql.aspx"), "ObriLin_Submit", new() { ["txtSql"] = sql });

    [Fact]
    public void BackupIsRestoredAfterAChangeAndTheChangeIsGone()
    {
        var b = admin.Value;
        Assert.Contains("成功执行SQL脚本", Sql(b, "CREATE TABLE D_ToolsProbe (Id int, Name nvarchar(50))\r\nGO\r\nINSERT INTO D_ToolsProbe VALUES (1, N'before')").Html);
        var done = b.PostBack(b.Get("admin/other/BackUpSQLServer.aspx"), "Button1");
        var file = Regex.Match(done.Html, "成功备份数据库：([^<]+\\.bak)").Groups[1].Value;
        Assert.NotEqual("", file);
        Assert.Matches("上次备份时间：</td><td>\\d", b.Get("admin/other/BackUpSQLServer.aspx").Html);
        Assert.Contains("SetRestoreSql.aspx?path=" + file, b.Get("admin/other/RestoreSQLServer.aspx").Html);

        Sql(b, "UPDATE D_ToolsProbe SET Name=N'after'");
        Assert.Equal("after", Site.Db("SELECT Name FROM D_ToolsProbe"));
        Assert.Contains("成功还原数据库", b.PostBack(b.Get("admin/other/SetRestoreSql.aspx?path=" + file), "Button4").Html);
        Assert.Equal("before", Site.Db("SELECT Name FROM D_ToolsProbe"));
        Assert.Contains("Cannot open backup device", b.PostBack(b.Get("admin/other/SetRestoreSql.aspx?path=none.bak"), "Button4").Html);
        Sql(b, "DROP TABLE D_ToolsProbe");
    }

    [Fact]
    public void DatabaseToolsShowTheirErrors()
    {
        var b = admin.Value;
        Assert.Contains("D_NoSuchTable", Sql(b, "INSERT INTO D_NoSuchTable VALUES (1)").Html);
        Assert.Contains("other/ExecuteSql.aspx", b.Get("admin/iframe/iframeLeft.aspx?ParentId=11").Html);   // the menu
        var change = b.Get("admin/other/ChangeDatabase.aspx");
        Assert.Contains("请输入数据库服务器", b.PostBack(change, "Button1", new() { ["txtServer"] = "" }).Html);
        var config = Path.Combine(Site.Root, "src/D.Conn.config");
        var database = Regex.Match(File.ReadAllText(config), "Database=(\\w+)").Groups[1].Value;
        var changed = b.PostBack(change, "Button1", new() { ["txtServer"] = "127.0.0.1", ["txtUserId"] = "sa", ["txtPassWord"] = "sa", ["txtDatabase"] = database });
        Assert.Contains("成功更改数据库设置", changed.Html);
        Assert.Contains($"value=\"Server=127.0.0.1;uid=sa;pwd=sa;Database={database}\"", File.ReadAllText(config));
        Assert.Contains("数据库备份失败", b.PostBack(b.Get("admin/other/BackupDatabase.aspx"), "Button1").Html);   // no Access file (DataPath) here
        Assert.Contains("Jet database engine", b.PostBack(b.Get("admin/other/CompressDatabase.aspx"), "Button1").Html);
    }

    [Fact]
    public void TwoAdsAreShownInTheirZone()
    {
        var b = admin.Value;
        Assert.Contains("成功添加数据", b.PostBack(b.Get("admin/ad/adClass.aspx"), "Button1", new() { ["txtName"] = "首页广告" }).Html);
        var cls = Site.Id("SELECT Id FROM D_Class WHERE Type='ad' AND Name=N'首页广告'");
        var zonePage = b.Get("admin/ad/setadzone.aspx");
        Assert.Contains("请输入广告位名称", b.PostBack(zonePage, "Button1", new() { ["txtName"] = "" }).Html);
        b.PostBack(zonePage, "Button1", new() { ["txtName"] = "顶部横幅", ["Class"] = cls.ToString(), ["RadioShowType"] = "2" });
        var zone = Site.Id("SELECT Id FROM D_AdZone WHERE Name=N'顶部横幅'");
        Assert.Contains("顶部横幅", b.Get($"admin/ad/adzonelist.aspx?ParentId={cls}").Html);
        Assert.Equal("2", b.Get($"admin/ad/setadzone.aspx?Id={zone}").Fields["RadioShowType"]);
        Assert.Equal("首页广告", b.Get($"admin/ad/adClass.aspx?Id={cls}").Fields["txtName"]);

        var adPage = b.Get($"admin/ad/setad.aspx?ParentId={zone}");
        Assert.Contains("请上传广告图片", b.PostBack(adPage, "Button1", new() { ["txtName"] = "图片广告" }).Html);
        b.PostBack(adPage, "Button1", new() { ["txtName"] = "图片广告", ["txtImage"] = "/upload/banner.gif", ["txtImageUrl"] = "http://example.com/", ["txtPriority"] = "1" });
        b.PostBack(adPage, "Button1", new() { ["txtName"] = "文字广告", ["RadioShowType"] = "3", ["txtText"] = "欢迎光临", ["txtTextUrl"] = "/Default.aspx", ["txtPriority"] = "5" });
        Assert.Contains("文字广告", b.Get($"admin/ad/adList.aspx?ParentId={zone}").Html);

        var js = new Browser().Get($"common/adZone.aspx?Id={zone}").Html;
        Assert.StartsWith("document.write(", js);
        Assert.True(js.IndexOf("欢迎光临") < js.IndexOf("/upload/banner.gif"), js);   // 权重优先: the text ad's weight is higher
        // a page's {$D id="AdZone"/} tag (SystemCommon's) loads the zone's JS
        b.PostBack(b.Get("admin/label/SetLabel.aspx"), "Button5", new() { ["txtName"] = "顶部广告位", ["txtTypeId"] = "2", ["txtHtml"] = $"{{$D id=\"AdZone\" Value=\"{zone}\"/}}" });
        Assert.Contains($"src=\"/common/adZone.aspx?Id={zone}\"", b.Get($"admin/label/BrowseLabel.aspx?Id={Site.Id("SELECT LabelId FROM D_Label WHERE Name=N'{D_L_顶部广告位}'")}").Html);
        var text = Site.Id("SELECT Id FROM D_Ad WHERE Name=N'文字广告'");
        b.PostBack(b.Get($"admin/ad/setad.aspx?ParentId={zone}&Id={text}"), "Button1", new() { ["RadioAuditing"] = "1" });
        Assert.DoesNotContain("欢迎光临", new Browser().Get($"common/picZone.aspx?Id={zone}").Html);   // waiting for audit

        var list = b.Get($"admin/ad/adzonelist.aspx?ParentId={cls}");
        var del = Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]*lnkDel)&#39;").Groups[1].Value;
        Assert.Contains("该广告位下还存在广告", b.PostBack(list, eventTarget: del).Html);
    }

    [Fact]
    public void PurposeWritesItsJsFile()
    {
        var b = admin.Value;
        b.PostBack(b.Get("admin/ad/setpurpose.aspx"), "Button3", new() { ["txtName"] = "对联", ["txtPage"] = "/html/purpose-test.js", ["txtImage"] = "/a.gif\r\n/b.gif", ["txtjsCode"] = "var x = 1;", ["txthtmlCode"] = "<div id=\"dl\"></div>" });
        var js = File.ReadAllText(Path.Combine(Site.Root, "src/html/purpose-test.js"));
        Assert.Contains("var PurposeImages = [\"/a.gif\",\"/b.gif\"];", js);
        Assert.Contains("document.write(\"\\u003cdiv id=\\\"dl\\\"\\u003e\\u003c/div\\u003e\");", js);
        Assert.Contains("对联", b.Get("admin/ad/purposeList.aspx").Html);
        Assert.Equal("/html/purpose-test.js", b.Get($"admin/ad/setpurpose.aspx?Id={Site.Id("SELECT Id FROM D_Purpose WHERE Name=N'对联'")}").Fields["txtPage"]);
    }

    internal static string[] Mails(string to) => Directory.GetFiles(Path.Combine(Site.Root, ".data/mail")).Select(File.ReadAllText).Where(m => m.Contains("X-Rcpt-To: <" + to + ">")).ToArray();

    [Fact]
    public void MailsAreSentThroughTheSendersAccount()
    {
        var b = admin.Value;
        Assert.Contains("成功添加邮件地址", b.PostBack(b.Get("admin/other/setmail.aspx"), "Button1", new() { ["txtsmtp"] = "127.0.0.1:2525", ["txtemail"] = "sender@obrilin.test", ["txtpassword"] = "pw" }).Html);
        var id = Site.Id("SELECT Id FROM D_Mail WHERE email='sender@obrilin.test'");
        Assert.Equal("pw", b.Get($"admin/other/setmail.aspx?Id={id}").Fields["txtpassword"]);

        var done = b.PostBack(b.Get("admin/other/SendMail.aspx"), "Button1", new() { ["txtToMail"] = "one@obrilin.test", ["txtSubject"] = "Hello one", ["txtBody"] = "<p>body one</p>", ["SaveEamilAddress"] = "on" });
        Assert.Contains("成功发送邮件到：one@obrilin.test", done.Html);
        Assert.Contains("Subject: Hello one", Assert.Single(Mails("one@obrilin.test")));
        Assert.Equal(1, Site.Id("SELECT COUNT(*) FROM D_Email WHERE Email='one@obrilin.test'"));
        Assert.Contains("成功发送邮件2封，发送失败邮件：0封", b.PostBack(b.Get("admin/other/sendmailMore.aspx"), "Button1", new() { ["txtToMail"] = "two@obrilin.test\r\nthree@obrilin.test", ["txtSubject"] = "Hi" }).Html);
        Assert.Single(Mails("three@obrilin.test"));

        b.PostBack(b.Get($"admin/other/setmail.aspx?Id={id}"), "Button1", new() { ["txtsmtp"] = "127.0.0.1:1" });   // nothing listens there
        Assert.Contains("从新发送邮件", b.PostBack(b.Get("admin/other/SendMail.aspx"), "Button1", new() { ["txtToMail"] = "four@obrilin.test" }).Html);
        Assert.Empty(Mails("four@obrilin.test"));
        var list = b.Get("admin/other/emaillist.aspx");
        b.PostBack(list, eventTarget: Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]*lnkDel)&#39;").Groups[1].Value);
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_Mail"));
    }

    [Fact]
    public void WeatherEntriesFeedTheWeatherBox()
    {
        var b = admin.Value;
        foreach (var city in new[] { "北京", "上海" })
            Assert.Contains("成功添加信息", b.PostBack(b.Get("admin/other/Setweather.aspx"), "Button1", new() { ["txtName"] = city, ["txtHtml"] = $"<b>{city} 晴</b>" }).Html);
        var id = Site.Id("SELECT Id FROM D_Weather WHERE Name=N'上海'");
        b.PostBack(b.Get($"admin/other/Setweather.aspx?Id={id}"), "Button1", new() { ["txtHtml"] = "<b>上海 小雨</b>" });
        Assert.Contains("北京", b.Get("admin/other/weatherlist.aspx").Html);

        Assert.Contains($"D.BLL.B_Weather.GetHtml({id})", new Browser().Get($"common/weather.aspx?Id={id}").Html);
        var html = b.Send(new HttpRequestMessage(HttpMethod.Post, "ajaxpro/D.BLL.B_Weather,D.BLL.ashx") { Headers = { { "X-AjaxPro-Method", "GetHtml" } }, Content = new StringContent("{\"id\":" + id + "}") });
        Assert.Contains("上海 小雨", Regex.Unescape(html));
        var list = b.Get("admin/other/weatherlist.aspx");
        Assert.DoesNotContain("北京", b.PostBack(list, eventTarget: Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]*lnkDel)&#39;").Groups[1].Value).Html);   // the first row
    }

    [Fact]
    public void ServiceSettingsPageLogReportsMapAndCode()
    {
        var b = admin.Value;
        var config = Path.Combine(Site.Root, "src/config/service.config");
        var shipped = File.ReadAllText(config);
        try
        {
            Assert.Contains("成功设置客服中心", b.PostBack(b.Get("admin/other/setservice.aspx"), "Button1", new() { ["DropName"] = "2", ["txtqqyi"] = "10001", ["txtfax"] = "010-123" }).Html);
            var page = b.Get("admin/other/setservice.aspx");
            Assert.Equal("10001", page.Fields["txtqqyi"]);
            Assert.Equal("2", page.Fields["DropName"]);
        }
        finally { File.WriteAllText(config, shipped); }

        Site.Db("INSERT INTO D_PageLogger (Url, Ip, AddTime) VALUES ('/Default.aspx', '10.0.0.9', GETDATE())");
        var log = b.Get("admin/other/pagelogger.aspx");
        Assert.Contains("10.0.0.9", log.Html);
        var file = Regex.Match(b.PostBack(log, "Button1").Html, "/common/excel/(\\d+)\\.txt").Groups[1].Value;
        Assert.Contains("/Default.aspx\t", File.ReadAllText(Path.Combine(Site.Root, "src/common/excel", file + ".txt")));
        Assert.Contains("成功清空日志", b.PostBack(log, "Button4").Html);
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_PageLogger"));
        Site.Db("UPDATE D_Site SET HttpModulePageLog=1");   // the site setting turns the page log on
        try { new Browser().Get("Default.aspx?log=1"); }
        finally { Site.Db("UPDATE D_Site SET HttpModulePageLog=0"); }
        Assert.Equal(1, Site.Id("SELECT COUNT(*) FROM D_PageLogger WHERE Url LIKE '%Default.aspx?log=1'"));

        Site.Db("INSERT INTO D_Report (UserName, Title, AddTime) VALUES ('member1', N'违规内容', GETDATE())");
        var reports = b.Get("manage/other/Report.aspx");
        Assert.Contains("违规内容", reports.Html);
        b.PostBack(reports, eventTarget: Regex.Match(reports.Html, "__doPostBack\\(&#39;([^&]*lnkDel)&#39;").Groups[1].Value);
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_Report"));

        Assert.Contains("map.centerAndZoom(\"北京\", 11)", new Browser().Get("house/map.aspx").Html);
        var png = new Browser().GetBytes("Common/code.aspx");
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, png.Take(4).ToArray());
    }

    [Fact]
    public void FocusWizardsWriteTheirLabels()
    {
        var b = admin.Value;
        var focus = b.Get("admin/focus/myfocus.aspx");
        Assert.Contains("value=\"D_U_Article\"", focus.Html);
        var tag = Regex.Unescape(b.PostBack(focus, "Button1", new() { ["txtInfoNum"] = "6" }).Html);
        Assert.Contains("{$D Id=\"myFocus\" TableName=\"D_U_Article\"", tag);
        Assert.Contains("InfoNum=\"6\" Pattern=\"mF_fancy\"", tag);

        var slide = b.Get("admin/focus/SuperSlide.aspx");
        tag = Regex.Unescape(b.PostBack(slide, "Button1", new() { ["dropType"] = "txtScrollTop" }).Html);
        Assert.Contains("{$D Id=\"SuperSlide\" Type=\"txtScroll-top\" CssName=\"txtScroll-top\" TableName=\"D_U_Article\"", tag);
    }

    [Fact]
    public void UpgradeDownloadsTheNewerPackageWithItsProgress()
    {
        var b = admin.Value;
        var package = Path.Combine(Site.Root, ".data/upgrade/ObriLin_7.2.0.zip");
        var version = Path.Combine(Site.Root, "src/config/version.config");
        try
        {
            using (var zip = System.IO.Compression.ZipFile.Open(package, System.IO.Compression.ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("upgradetest/hello.txt").Open())) w.Write("v7.2.0");
            var page = b.Get("admin/other/upgrade.aspx");
            Assert.Contains("ObriLin.SQL v7.2.0", page.Html);
            page = b.PostBack(page, "Button1");
            for (int i = 0; i < 30 && !page.Has("升级完成"); i++) { Thread.Sleep(300); page = b.PostBack(page, eventTarget: "Timer1"); }
            Assert.Contains("更新文件 upgradetest/hello.txt", page.Html);
            Assert.Equal("v7.2.0", File.ReadAllText(Path.Combine(Site.Root, "src/upgradetest/hello.txt")));
            Assert.False(Directory.Exists(Path.Combine(Site.Root, "src/upgrade")));
            Assert.Contains("已是最新版本", b.Get("admin/other/upgrade.aspx").Html);
        }
        finally
        {
            File.Delete(package);
            File.WriteAllText(version, "7.1.0");
            if (Directory.Exists(Path.Combine(Site.Root, "src/upgradetest"))) Directory.Delete(Path.Combine(Site.Root, "src/upgradetest"), true);
        }
    }
}
