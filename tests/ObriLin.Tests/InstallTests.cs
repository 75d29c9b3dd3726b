using Xunit;

namespace ObriLin.Tests;

/// <summary>The installer, run again beside the installed site: its environment check rewrites D.Conn.config,
/// so each test puts the installed site's connection back after it.</summary>
[Collection("Site")]
public class InstallTests : IDisposable
{
    static readonly string ConnConfig = Path.Combine(Site.Root, "src", "D.Conn.config");
    readonly string installedConn;

    public InstallTests()
    {
        Site.EnsureInstalled();
        installedConn = File.ReadAllText(ConnConfig);
    }

    public void Dispose() => File.WriteAllText(ConnConfig, installedConn);

    [Fact]
    public void InstallsANewSite()
    {
        var b = new Browser();
        var done = Site.Install(b, "ObriLinInstall", new[] { "Article", "Photo" });
        Assert.Contains("安装完成", done.Html);
        Assert.Equal(1, Convert.ToInt32(Site.Scalar("ObriLinInstall", "SELECT COUNT(*) FROM D_Admin WHERE UserName='admin'")));
        Assert.Equal("D_User_Person", Site.Scalar("ObriLinInstall", "SELECT TableName FROM D_UserModel"));
        Assert.Equal(2, Convert.ToInt32(Site.Scalar("ObriLinInstall", "SELECT COUNT(*) FROM D_InfoModel")));
        Assert.Equal(0, Convert.ToInt32(Site.Scalar("ObriLinInstall", "SELECT COUNT(*) FROM D_U_Photo")));
        Assert.Contains("Database=ObriLinInstall", File.ReadAllText(ConnConfig));

        // a database that already holds a site: the script fails, the page says so and the site stays up
        Assert.Contains("安装失败", Site.Install(b, "ObriLinInstall", new[] { "Article" }).Html);
        Assert.Equal(1, Convert.ToInt32(Site.Scalar("ObriLinInstall", "SELECT COUNT(*) FROM D_Admin")));
    }

    [Fact]
    public void EnvironmentCheckAndConnectionCheck()
    {
        var b = new Browser();
        var page = b.PostBack(b.Get("install/"), "ImageButton1", new() { ["CheckBox1"] = "on" });
        Assert.Contains("程序集文件完整性验证通过", page.Html);
        Assert.DoesNotContain("验证失败", page.Html);

        // the page's script calls ExistsConn through its AjaxPro proxy
        var proxy = System.Text.RegularExpressions.Regex.Match(b.Get("install/").Html, "ajaxpro/Install_Default[^\"']*\\.ashx").Value;
        string Check(string server)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, proxy) { Content = new StringContent("{\"Ip\":\"" + server + "\",\"Name\":\"ObriLin\",\"UserName\":\"sa\",\"PassWord\":\"sa\"}") };
            request.Headers.Add("X-AjaxPro-Method", "ExistsConn");
            return b.Send(request);
        }
        Assert.Contains("数据库连接成功", Check("127.0.0.1"));
        Assert.Contains("数据库连接失败", Check("127.0.0.1,1"));
    }

    [Fact]
    public void RefusedAgreementAndBadInputShowThePagesMessages()
    {
        var b = new Browser();
        Assert.Contains("拒绝接受协议", b.PostBack(b.Get("install/"), "ImageButton1").Html);

        var step3 = b.PostBack(b.PostBack(b.Get("install/"), "ImageButton1", new() { ["CheckBox1"] = "on" }), "ImageButton2");
        Page Try(string server, string pw1, string pw2) => b.PostBack(step3, "ImageButton5", new()
        {
            ["txtIp"] = server, ["txtName"] = "ObriLinBad", ["txtUserName"] = "sa", ["txtPassWord"] = "sa",
            ["txtAdminName"] = "admin", ["txtAdminPassWord"] = pw1, ["txtAdminPassWord2"] = pw2,
        });
        Assert.Contains("密码不能够为空", Try("127.0.0.1", "", "").Html);
        Assert.Contains("两次密码不一样", Try("127.0.0.1", "a1", "b2").Html);
        Assert.Contains("数据库连接错误", Try("127.0.0.1,1", "a1", "a1").Html);
    }
}
