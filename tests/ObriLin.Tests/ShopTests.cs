using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>The shop: back-office settings, cart, checkout, orders and online payment through the payment stand-in.</summary>
[Collection("Site")]
public class ShopTests
{
    public ShopTests() => Site.EnsureInstalled();

    static string LinkButton(Page page, string text) =>
        Regex.Matches(page.Html, "__doPostBack\\(&#39;([^&]*)&#39;[^>]*>" + Regex.Escape(text) + "<").Last().Groups[1].Value;

    [Fact]
    public void PaymentTypesPlatformsAndDeliveryAreSet()
    {
        var b = AdminTests.Admin();
        var done = b.PostBack(b.Get("admin/shop/SetPaymentType.aspx"), "Button1", new() { ["txtName"] = "网上付款", ["RadioClassId"] = "1", ["IsDefault"] = "True" });
        Assert.Contains("成功添加付款方式", done.Html);
        b.PostBack(b.Get("admin/shop/SetPaymentType.aspx"), "Button1", new() { ["txtName"] = "汇款", ["RadioClassId"] = "3" });
        var list = b.Get("admin/shop/PaymentTypeList.aspx");
        Assert.Contains("网上付款", list.Html);
        Assert.Contains("银行汇款", list.Html);
        list = b.PostBack(list, eventTarget: LinkButton(list, "设为默认"));   // the second becomes the default
        Assert.Equal("汇款", Site.Db("SELECT Name FROM D_ShopPaymentType WHERE IsDefault=1"));
        list = b.PostBack(list, eventTarget: LinkButton(list, "禁用"));       // disable the first
        Assert.Equal(false, Site.Db("SELECT IsDisabled FROM D_ShopPaymentType WHERE Name=N'网上付款'"));
        b.PostBack(list, eventTarget: LinkButton(list, "删除"));
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_ShopPaymentType WHERE Name=N'网上付款'")));

        done = b.PostBack(b.Get("admin/shop/SetPayPlatform.aspx"), "Button1", new() { ["txtName"] = "支付宝测试", ["txtAccountsId"] = "2088", ["txtmd5"] = "key1|seller@obrilin.test", ["txtCommissionCharge"] = "0" });
        Assert.Contains("成功添加支付平台", done.Html);
        Assert.Contains("支付宝测试", b.Get("admin/shop/PayPlatformList.aspx").Html);

        done = b.PostBack(b.Get("admin/shop/SetDeliverType.aspx"), "Button1", new() { ["dropName"] = "ems", ["txtAreaValue"] = "广东=3", ["RadChargeType"] = "5", ["txtFastnessValue"] = "12" });
        Assert.Contains("成功添加送货方式", done.Html);
        Assert.Contains("EMS", b.Get("admin/shop/DeliverTypeList.aspx").Html);
        Site.Db("DELETE FROM D_ShopPaymentType; DELETE FROM D_ShopPayPlatform; DELETE FROM D_ShopDeliverType");
    }
}
