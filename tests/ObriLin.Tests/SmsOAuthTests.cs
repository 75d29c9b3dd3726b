using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>SMS through the gateways' stand-in, third-party sign-in through the providers' stand-in (stubs/SmsOAuth).</summary>
[Collection("Site")]
public class SmsOAuthTests
{
    public SmsOAuthTests()
    {
        Site.EnsureInstalled();
        Site.Db("UPDATE D_Site SET SinaLoginAppKey='sina-key', SinaLoginAppSercet='sina-secret'");
    }

    [Fact]
    public void GatewaySettingsAreSavedAndAnSmsGoesToTwoNumbers()
    {
        var admin = AdminTests.Admin();
        foreach (var gateway in new[] { "smsbao", "1xinxicn", "qixinsantong", "aliyun" })
        {
            var page = admin.Get("admin/sms/" + gateway + "/setconfig.aspx");
            var fields = new Dictionary<string, string> { ["txtUserName"] = gateway + "-user", ["txtPassWord"] = "pass" };
            if (page.Fields.ContainsKey("txtUserKey")) fields["txtUserKey"] = "";
            Assert.Contains("成功设置短信接口", admin.PostBack(page, "Button1", fields).Html);
            Assert.Contains("value=\"" + gateway + "-user\"", admin.Get("admin/sms/" + gateway + "/setconfig.aspx").Html);
        }
        Assert.Equal(4L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_SMS")));

        var log = Path.Combine(Site.Root, ".data", "smsoauth", "sms.log");
        int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
        var done = admin.PostBack(admin.Get("admin/sms/send.aspx"), "Button1", new() { ["txtTel"] = "13800000001,13800000002", ["txtContent"] = "会议改到三点" });
        Assert.Contains("成功发送短信", done.Html);
        var sent = File.ReadAllLines(log).Skip(before).Single();
        Assert.Contains("\"gateway\": \"smsbao\"", sent);
        Assert.Contains("\"mobile\": \"13800000001,13800000002\"", sent);
        Assert.Contains("会议改到三点", sent);
        Assert.Contains("\"user\": \"smsbao-user\"", sent);
    }

    /// <summary>The provider's authorize address login.aspx redirects to (not followed), with the member's name at the provider.</summary>
    static string Authorize(Browser b, string provider)
    {
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies, AllowAutoRedirect = false });
        var response = http.GetAsync(Browser.Site + "user/oauth/" + provider + "/login.aspx?ReturnUrl=").Result;
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        return response.Headers.Location.ToString();
    }

    [Fact]
    public void FirstAndSecondSinaSignInMakeOneMember()
    {
        for (int i = 0; i < 2; i++)
        {
            var b = new Browser();
            var landed = b.Get(Authorize(b, "sina") + "&login=weibo_ann");
            Assert.EndsWith("user/Main.aspx", landed.Url);
        }
        Assert.Equal(1L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_User WHERE UserName='weibo_ann' AND LoginType=2 AND UserGroupId=(SELECT UserGroupId FROM D_UserModel WHERE ModelId=1)")));
        Assert.Equal(2L, Convert.ToInt64(Site.Db("SELECT LoginNum FROM D_User WHERE UserName='weibo_ann'")));
    }

    [Fact]
    public void CallbackWithABadStateOrCodeIsRefused()
    {
        var b = new Browser();
        Authorize(b, "sina");
        Assert.Contains("state 不符", b.Get("user/oauth/sina/callback.aspx?code=abc&state=wrong").Html);
        var state = Regex.Match(Authorize(b, "sina"), "state=(\\w+)").Groups[1].Value;
        Assert.Contains("授权码无效", b.Get("user/oauth/sina/callback.aspx?code=abc&state=" + state).Html);
    }
}
