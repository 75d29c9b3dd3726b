using Xunit;

namespace ObriLin.Tests;

/// <summary>WeChat: the account's settings and menu, the WeChat pages, sign-in through WeChat and WeChat Pay, against stubs/WeiXin.</summary>
[Collection("Site")]
public class WeiXinTests
{
    const string WeiXin = "http://127.0.0.1:8097/";

    public WeiXinTests()
    {
        Site.EnsureInstalled();
        Site.Db("UPDATE D_WeiXin SET appid='wx1234', appsercet='secret', apikey='paykey', partner='1900000109'");
    }

    /// <summary>A browser whose WeChat user (at the stand-in) is <paramref name="user"/>.</summary>
    static Browser WeChatUser(string user)
    {
        var b = new Browser();
        b.Get(WeiXin + "login?user=" + user);
        return b;
    }

    [Fact]
    public void MenuIsSetAndCreatedAtWeChat()
    {
        var b = AdminTests.Admin();
        var site = b.Get("admin/weixin/site.aspx");
        Assert.Contains("成功设置微信参数", b.PostBack(site, "btnSubmit", new() { ["txtappid"] = "wxabcd", ["txtwelcome"] = "你好" }).Html);
        Assert.Equal("wxabcd", Site.Db("SELECT appid FROM D_WeiXin"));
        var done = b.PostBack(b.Get("admin/weixin/createmenu.aspx"), "Button2", new()
        {
            ["txtonename"] = "首页", ["radoneaction"] = "view", ["txtonecontent"] = "http://127.0.0.1:8080/weixin/default.aspx",
            ["txttwoname"] = "会员", ["txttwosubname1"] = "推广海报", ["radtwosubaction1"] = "click", ["txttwosubcontent1"] = "V1001_HaiBao"
        });
        Assert.Contains("成功设置微信菜单", done.Html);
        var menu = b.Get(WeiXin + "cgi-bin/menu/get?access_token=x").Html;
        Assert.Contains("\"name\": \"首页\", \"url\": \"http://127.0.0.1:8080/weixin/default.aspx\"", menu.Replace("\"type\": \"view\", ", ""));
        Assert.Contains("\"sub_button\": [{\"type\": \"click\", \"name\": \"推广海报\", \"key\": \"V1001_HaiBao\"}]", menu);
        Assert.Equal("首页", b.Get("admin/weixin/createmenu.aspx").Fields["txtonename"]);
    }

    [Fact]
    public void MenuIsRefusedWithoutTheAccountsSecret()
    {
        Site.Db("UPDATE D_WeiXin SET appsercet=''");
        var b = AdminTests.Admin();
        var done = b.PostBack(b.Get("admin/weixin/createmenu.aspx"), "Button2", new() { ["txtonename"] = "首页" });
        Assert.Contains("取不到微信的 access_token", done.Html);
    }

    [Fact]
    public void WeChatPagesShowAnItemToTheSignedInMember()
    {
        var col = ColumnTests.AddColumn("wxcol", "wxcol");
        var id = Site.Db($"INSERT INTO D_U_Article (Col_Id,Title,Content,AddTime) VALUES ({col},N'微信文章',N'微信正文',GETDATE()); SELECT SCOPE_IDENTITY()");
        Site.Db($"UPDATE D_Column SET WeiXinInfoTemplate='weixin/content.html' WHERE ColId={col}");
        var b = WeChatUser("reader");
        var item = b.Get($"weixin/info.aspx?ModelId=1&ColId={col}&Id={id}");   // signs in through WeChat first, then comes back
        Assert.Contains("<body class=\"weixin\">", item.Html);
        Assert.Contains("<h1>微信文章</h1>", item.Html);
        Assert.Contains("微信文章", b.Get($"weixin/column.aspx?ModelId=1&ColId={col}").Html);
        Assert.Contains("<body class=\"weixin\">", b.Get("weixin/default.aspx").Html);
        Assert.Contains("<body class=\"weixin\">", b.Get("weixin/model.aspx?ModelId=1").Html);
        var page = Site.Db("INSERT INTO D_SinglePage (Title,Content,Template,AddTime,UpdateTime) VALUES (N'关于微信',N'单页正文','singlepage.html',GETDATE(),GETDATE()); SELECT SCOPE_IDENTITY()");
        Assert.Contains("单页正文", b.Get($"weixin/page.aspx?Id={page}").Html);
        Assert.Contains("访问的内容不存在或已经被删除", b.Get($"weixin/info.aspx?ModelId=1&ColId={col}&Id=99999").Html);
    }

    [Fact]
    public void FirstSignInRegistersTheMemberAndTheSecondFindsHim()
    {
        WeChatUser("wxalice").Get("user/weixin.aspx");
        Assert.Equal(1, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_User u JOIN D_User_Person p ON p.UserId=u.UserId WHERE u.UserName='wxalice' AND u.OpenLogin<>''")));
        var b = WeChatUser("wxalice");
        var home = b.Get("user/weixin.aspx?getreurl=" + Uri.EscapeDataString("/user/Welcome.aspx"));
        Assert.DoesNotContain("login.aspx", home.Url);
        Assert.Contains("wxalice", home.Html);
        Assert.Contains("src=\"http://wx.qlogo.cn/mmopen/", b.Get("user/m/setface.aspx").Html);   // his WeChat head image
        Assert.Equal(1, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_User WHERE UserName LIKE 'wxalice%'")));
    }

    [Fact]
    public void SignInWithABadStateOrCodeIsRefused()
    {
        var b = new Browser();
        Assert.Contains("微信授权的 state 不符", b.Get("user/weixin.aspx?getcode=1&code=abc&state=forged").Html);
        b.Cookies.Add(new Uri(Browser.Site), new System.Net.Cookie("ObriLinWeiXinState", "s1"));
        Assert.Contains("微信授权失败：invalid code", b.Get("user/weixin.aspx?getcode=1&code=abc&state=s1").Html);
    }

    [Fact]
    public void WeChatPaymentIsUnpaidUntilTheStandInIsTold()
    {
        WeChatUser("wxseller").Get("user/weixin.aspx");
        var admin = AdminTests.Admin();
        admin.PostBack(admin.Get("admin/weixin/site.aspx"), "btnSubmit", new() { ["radshoptichengtime"] = "1", ["txtshopticheng"] = "10", ["txtshopshourutxt"] = "提成到账" });
        var b = WeChatUser("wxbuyer");
        b.Get("user/weixin.aspx?getuserid=" + Site.Db("SELECT UserId FROM D_User WHERE UserName='wxseller'"));   // through wxseller's referral link
        var user = Site.Db("SELECT UserId FROM D_User WHERE UserName='wxbuyer'");
        var order = Site.Db($"INSERT INTO D_ShopOrders (OrderNum,UserId,UserName,Consignee,Address,Tel,TatalPrice,DeliverPrice,TatalMoney,AddTime) VALUES ('WX20261210',{user},'wxbuyer',N'张三',N'广州','13800000000',12.5,0,12.5,GETDATE()); SELECT SCOPE_IDENTITY()");
        var pay = b.Get($"user/m/weixin/pay.aspx?OrderId={order}");
        Assert.Contains("WX20261210", pay.Html);
        Assert.Contains("prepay_id=wx", pay.Html);
        Assert.Contains("未付款", b.Get($"user/m/weixin/wxpayuccess.aspx?OrderId={order}").Html);
        b.Get(WeiXin + "pay?out_trade_no=WX20261210&key=otherkey");   // a notification signed with another merchant's key
        Assert.Contains("未付款", b.Get($"user/m/weixin/wxpayuccess.aspx?OrderId={order}").Html);
        decimal Money() => Convert.ToDecimal(Site.Db("SELECT Money FROM D_User WHERE UserName='wxseller'"));
        var before = Money();
        Assert.Contains("SUCCESS", b.Get(WeiXin + "pay?out_trade_no=WX20261210&key=paykey").Html);   // the stand-in notifies wxpaynotify_url
        Assert.Contains("已付款", b.Get($"user/m/weixin/wxpayuccess.aspx?OrderId={order}").Html);
        Assert.Contains("SUCCESS", b.Get(WeiXin + "pay?out_trade_no=WX20261210&key=paykey").Html);   // WeChat Pay sends the notification again
        Assert.Equal(before + 1.25m, Money());   // his 10% once
    }
}
