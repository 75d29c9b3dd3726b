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

        Assert.Contains("请输入平台名称", b.PostBack(b.Get("admin/shop/SetPayPlatform.aspx"), "Button1").Html);
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_ShopPayPlatform WHERE Name=''"));
        done = b.PostBack(b.Get("admin/shop/SetPayPlatform.aspx"), "Button1", new() { ["txtName"] = "支付宝测试", ["txtAccountsId"] = "2088", ["txtmd5"] = "key1|seller@obrilin.test", ["txtCommissionCharge"] = "0" });
        Assert.Contains("成功添加支付平台", done.Html);
        Assert.Contains("支付宝测试", b.Get("admin/shop/PayPlatformList.aspx").Html);

        done = b.PostBack(b.Get("admin/shop/SetDeliverType.aspx"), "Button1", new() { ["dropName"] = "ems", ["txtAreaValue"] = "广东=3", ["RadChargeType"] = "5", ["txtFastnessValue"] = "12" });
        Assert.Contains("成功添加送货方式", done.Html);
        Assert.Contains("EMS", b.Get("admin/shop/DeliverTypeList.aspx").Html);
        Site.Db("DELETE FROM D_ShopPaymentType; DELETE FROM D_ShopPayPlatform; DELETE FROM D_ShopDeliverType");
    }
    static string ShopModel()
    {
        if (Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_InfoModel WHERE TableName='D_Shop_shop1'")) == 0)
            Site.Db(File.ReadAllText(Path.Combine(Site.Root, "src", "install", "model", "shop.sql")));
        return Site.Db("SELECT ModelId FROM D_InfoModel WHERE TableName='D_Shop_shop1'").ToString();
    }

    [Fact]
    public void AVisitorPutsAProductFromItsPageIntoTheCart()
    {
        var model = ShopModel();
        var b = AdminTests.Admin();
        Assert.Contains("成功添加信息", b.PostBack(b.Get("admin/info/Set_shop.aspx"), "Button1", new() { ["ObriLin_Name"] = "后台商品", ["ObriLin_Unit"] = "件", ["ObriLin_MarketPrice"] = "12", ["ObriLin_RetailPrice"] = "9", ["ObriLin_Kucun"] = "5", ["txtSpecificationsId"] = "1…红$1…蓝", ["txtSpecificationsContent"] = "红色款☂蓝色款" }).Html);
        var visitor = new Browser();
        var page = visitor.Get($"Info.aspx?ModelId={model}&ColId=0&Id={Site.Id("SELECT Id FROM D_Shop_shop1 WHERE Name=N'后台商品'")}");   // a product has no column
        Assert.Contains("<h1>后台商品</h1>", page.Html);                 // the shop model's content template, shop/content.html
        Assert.Contains("市场价：￥12 零售价：￥9 库存：5件", page.Html);
        var specs = Regex.Match(page.Html, "ShowGuige\\('', '([^']*)', '([^']*)'\\)");   // the page's script lists the specifications
        var rows = Regex.Matches(visitor.Get($"user/shop/ajaxguige.aspx?guige={specs.Groups[1].Value}&guigecontent={specs.Groups[2].Value}").Html, "<tr><td>([^<]*)</td><td>([^<]*)</td>");
        Assert.Equal("蓝色款", rows[1].Groups[2].Value);
        var buy = Regex.Match(page.Html, "addCart\\('', (\\d+), (\\d+), (\\d+)\\)");   // the button's script posts what its arguments, the number box and the picked row give
        Assert.Equal("1$成功放入购物车$1", visitor.Send(new HttpRequestMessage(HttpMethod.Post, "user/shop/addCart.aspx") { Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["ModelId"] = buy.Groups[1].Value, ["ColId"] = buy.Groups[2].Value, ["Id"] = buy.Groups[3].Value, ["Number"] = "2", ["Guige"] = rows[1].Groups[1].Value }) }));
        b.Get("admin/shop/CreateShopCart.aspx");                                // the page's cart link, once the back office has generated it
        var cart = visitor.Get(Regex.Match(page.Html, "href=\"([^\"]*)\">查看购物车").Groups[1].Value);
        cart = visitor.Get(new Uri(new Uri(cart.Url), Regex.Match(cart.Html, "src=\"([^\"]*shoppingcart.aspx)").Groups[1].Value).ToString());
        Assert.Contains("后台商品</a> 1…蓝", cart.Html);
    }

    /// <summary>The shop model (install/model/shop.sql, ticked at install) and a product in it; returns "ModelId", "Id".</summary>
    static (string Model, string Id) Product(string name, string price)
    {
        var model = ShopModel();
        var id = Site.Db($"INSERT INTO D_Shop_shop1 (Name,Unit,Weight,Picture,MarketPrice,RetailPrice,RealPrice,Kucun) VALUES (N'{name}',N'件','1','','{price}','{price}','1,0,',10); SELECT SCOPE_IDENTITY()").ToString();
        return (model, id);
    }

    static string AddToCart(Browser b, (string Model, string Id) p, int number) =>
        b.Send(new HttpRequestMessage(HttpMethod.Post, "user/shop/addCart.aspx") { Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["ModelId"] = p.Model, ["ColId"] = "0", ["Id"] = p.Id, ["Number"] = number.ToString() }) });

    [Fact]
    public void TwoProductsGoIntoTheCart()
    {
        var b = new Browser();
        var pen = Product("钢笔", "12.50");
        var ink = Product("墨水", "3");
        Assert.Equal("1$成功放入购物车$1", AddToCart(b, pen, 1));
        Assert.Equal("1$成功放入购物车$2", AddToCart(b, ink, 2));
        AddToCart(b, pen, 1);                                                      // the same product again adds to its number
        Assert.Contains("document.write(\"2\")", b.Get("user/shop/shopnum.aspx").Html);
        Assert.Contains("document.write(\"4\")", b.Get("user/shop/shopnum2.aspx").Html);
        var cart = b.Get("user/shop/shoppingcart.aspx");
        Assert.Contains("钢笔", cart.Html);
        Assert.Contains("墨水", cart.Html);
        Assert.Contains("￥31.00", cart.Html);                                     // 2 x 12.50 + 2 x 3
        var number = Regex.Match(cart.Html, "name=\"([^\"]*txtNumber)\"").Groups[1].Value;
        cart = b.PostBack(cart, "shopCart1$ImageButton3", new() { [number] = "3" });  // the first line's number
        Assert.Contains("￥43.50", cart.Html);
        cart = b.PostBack(cart, eventTarget: LinkButton(cart, "删除"));
        Assert.DoesNotContain("墨水", cart.Html);
        Assert.Equal("0$商品不存在$1", AddToCart(b, (pen.Model, "999999"), 1));
        cart = b.PostBack(cart, "shopCart1$ImageButton1");
        Assert.DoesNotContain("钢笔", cart.Html);
    }
    const string PayKey = "paykey";

    /// <summary>A member's order: two products checked out to an address with the default delivery and online payment; returns the member's browser and the order number.</summary>
    static (Browser, string) CheckOut(string member)
    {
        if (Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_ShopPayPlatform WHERE PlatformId='alipay' AND IsDefault=1")) == 0)
            Site.Db($"INSERT INTO D_ShopPayPlatform (Name,PlatformName,PlatformId,AccountsId,md5,CommissionCharge,IsDefault,IsDisabled) VALUES (N'支付宝',N'支付宝','alipay','2088','{PayKey}|seller@obrilin.test',0,1,1)");
        var b = MemberTests.Member(member);
        AddToCart(b, Product("台灯", "88"), 1);
        AddToCart(b, Product("灯泡", "6"), 2);
        const string uc = "shoppingCheckOut1$";
        var page = b.Get("user/shop/ShoppingCheckOut.aspx");
        Assert.Contains("台灯", page.Html);
        page = b.PostBack(page, eventTarget: uc + "DropProvince", fields: new() { [uc + "DropProvince"] = "3" });
        page = b.PostBack(page, eventTarget: uc + "DropCity", fields: new() { [uc + "DropCity"] = "5" });
        var done = b.PostBack(page, uc + "Button2", new() { [uc + "DropArea"] = "7", [uc + "txtConsignee"] = "张三", [uc + "txtAddress"] = "天河路1号", [uc + "txtTel"] = "020-1234", [uc + "txtZipcode"] = "510000", [uc + "txtEmail"] = "zs@obrilin.test" });
        var orderNum = Regex.Match(done.Url, "OrderNum=(\\w+)").Groups[1].Value;
        Assert.Contains(orderNum, done.Html);
        return (b, orderNum);
    }

    [Fact]
    public void TheCartIsCheckedOutIntoAnOrder()
    {
        var (b, orderNum) = CheckOut("shopbuyer1");
        Assert.Equal("张三", Site.Db($"SELECT Consignee FROM D_ShopOrders WHERE OrderNum='{orderNum}'"));
        Assert.Equal(90m, Convert.ToDecimal(Site.Db($"SELECT TatalPrice FROM D_ShopOrders WHERE OrderNum='{orderNum}'")));     // (88 + 2 x 6) at the member group's 90%
        Assert.Equal(100m, Convert.ToDecimal(Site.Db($"SELECT TatalMoney FROM D_ShopOrders WHERE OrderNum='{orderNum}'")));    // and the default delivery's 10
        Assert.Equal(2, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_ShopOrderItem i JOIN D_ShopOrders o ON o.OrderId=i.OrderId WHERE o.OrderNum='{orderNum}'")));
        Assert.Contains("document.write(\"0\")", b.Get("user/shop/shopnum.aspx").Html);        // the cart is emptied
        Assert.Contains("成功取消该订单", b.PostBack(b.Get("user/shop/ShowOrders.aspx?OrderNum=" + orderNum), "Button1").Html);
        Assert.DoesNotContain("QueRenShouHuo", b.Get("user/shop/ShowOrders.aspx?OrderNum=" + orderNum).Html);   // a cancelled order is not received

        Assert.Contains("成功生成购物车页", AdminTests.Admin().Get("admin/shop/CreateShopCart.aspx").Html);   // the generated cart page
        Assert.Contains("user/shop/shoppingcart.aspx", File.ReadAllText(Path.Combine(Site.Root, "src", "html", "shop", "cart.html")));

        var orders = Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_ShopOrders"));
        var empty = new Browser().Get("user/shop/ShoppingCheckOut.aspx");                    // an empty cart is sent back to the home page
        Assert.DoesNotContain("ShoppingCheckOut", empty.Url);
        Assert.Equal(orders, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_ShopOrders")));
    }
    [Fact]
    public void AnOrderIsConfirmedShippedTrackedAndListed()
    {
        var (member, orderNum) = CheckOut("shopbuyer2");
        var orderId = Site.Db($"SELECT OrderId FROM D_ShopOrders WHERE OrderNum='{orderNum}'").ToString();
        var b = AdminTests.Admin();
        Assert.Contains(orderNum, b.Get("admin/shop/OrdersList.aspx").Html);
        var show = b.Get("admin/shop/ShowOrders.aspx?OrderId=" + orderId);
        Assert.Contains("张三", show.Html);
        Assert.Contains("成功设置【确认订单】", b.PostBack(show, "QueRenOrder").Html);
        var ship = b.Get("admin/shop/DeliverNumber.aspx?OrderId=" + orderId);
        Assert.Contains("成功设置【配送中】", b.PostBack(ship, "Button1", new() { ["txtDeliverNumber"] = "SF1001" }).Html);
        Assert.Equal("SF1001", Site.Db($"SELECT DeliverNumber FROM D_ShopOrders WHERE OrderId={orderId}"));

        var code = Site.Db($"SELECT d.Code FROM D_ShopDeliverType d JOIN D_ShopOrders o ON o.DeliverTypeId=d.Id WHERE o.OrderId={orderId}").ToString();
        Directory.CreateDirectory(Path.Combine(Site.Root, ".data", "kuaidi"));
        File.WriteAllText(Path.Combine(Site.Root, ".data", "kuaidi", code + "_SF1001.txt"), "2026-12-01 10:00|已揽收\n2026-12-02 08:00|广州转运中心\n");
        Assert.Contains("广州转运中心", b.Get("admin/shop/OrderKuaiDi.aspx?OrderId=" + orderId).Html);

        var mine = member.Get("user/shop/OrdersList.aspx");
        Assert.Contains(orderNum, mine.Html);
        Assert.Contains("已发货", mine.Html);
        Assert.Contains("SF1001", member.Get("user/shop/ShowOrders.aspx?OrderNum=" + orderNum).Html);

        var list = b.Get("admin/shop/OrdersList.aspx");
        b.PostBack(list, eventTarget: Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]*LinkDelete)&#39;").Groups[1].Value);   // the newest order is the first
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_ShopOrderItem WHERE OrderId={orderId}")));
    }
    /// <summary>Posts the payment form on the page to the platform, as the buyer's browser does; returns the platform's answer.</summary>
    static string PostPayForm(Browser b, Page page)
    {
        var form = Regex.Match(page.Html, "<form id=\"payform\" action=\"([^\"]*)\"(.*?)</form>", RegexOptions.Singleline);
        var fields = Regex.Matches(form.Groups[2].Value, "name=\"([^\"]*)\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => System.Net.WebUtility.HtmlDecode(m.Groups[2].Value));
        return b.Send(new HttpRequestMessage(HttpMethod.Post, form.Groups[1].Value) { Content = new FormUrlEncodedContent(fields) });
    }

    [Fact]
    public void AnOrderIsPaidOnlyWhenThePlatformSaysSoWithTheRightSignature()
    {
        var (b, orderNum) = CheckOut("shopbuyer3");
        Assert.Contains("未付款", PostPayForm(b, b.Get("user/shop/ShoppingDone.aspx?OrderNum=" + orderNum)));   // the platform answers unpaid
        string PaymentStatus() => Site.Db($"SELECT PaymentStatus FROM D_ShopOrders WHERE OrderNum='{orderNum}'").ToString();
        Assert.Equal("0", PaymentStatus());

        using var platform = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8094/") };
        var forged = platform.GetStringAsync($"pay?out_trade_no={orderNum}&key=wrongkey").Result;   // signed with another key
        Assert.Contains("订单支付失败", b.Get(forged).Html);
        Assert.Equal("0", PaymentStatus());

        var back = platform.GetStringAsync($"pay?out_trade_no={orderNum}&key={PayKey}").Result;     // the test tells the platform the order is paid
        Assert.Contains("订单支付成功", b.Get(back).Html);
        Assert.Equal("1", PaymentStatus());
        Assert.Contains(orderNum, b.Get("user/shop/ShopAccountsList.aspx").Html);
    }
    [Fact]
    public void AnOrderIsPaidThroughTheEscrowTrade()
    {
        var (b, orderNum) = CheckOut("shopbuyer4");
        var escrow = Site.Db("INSERT INTO D_ShopPayPlatform (Name,PlatformName,PlatformId,AccountsId,md5,CommissionCharge,IsDefault,IsDisabled) VALUES (N'担保交易',N'支付宝担保交易','alipaydanbao','seller@obrilin.test','2088|escrowkey',0,0,1); SELECT SCOPE_IDENTITY()").ToString();
        var page = b.Get($"user/shop/PayPlatform.aspx?OrderNum={orderNum}&OrderType=1");
        page = b.PostBack(page, eventTarget: "RadioPayPlatform", fields: new() { ["RadioPayPlatform"] = escrow });
        Assert.Contains("未付款", PostPayForm(b, page));
        using var platform = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8094/") };
        Assert.Contains("订单支付成功", b.Get(platform.GetStringAsync($"pay?out_trade_no={orderNum}&key=escrowkey").Result).Html);
        Assert.Equal("1", Site.Db($"SELECT PaymentStatus FROM D_ShopOrders WHERE OrderNum='{orderNum}'").ToString());
        Site.Db("DELETE FROM D_ShopPayPlatform WHERE Id=" + escrow);
    }

    [Fact]
    public void TwoMembersEachSeeOnlyTheirOwnAddressesOnTheMobilePage()
    {
        var names = new[] { "addr_ann", "addr_bob" };
        var members = names.Select(MemberTests.Member).ToArray();
        for (int i = 0; i < 2; i++)
            members[i].PostBack(members[i].Get("user/m/setaddress.aspx"), "Button1", new() { ["txtName"] = names[i] + " home", ["txtTel"] = "020-1234", ["txtAddress"] = "Road " + i });
        for (int i = 0; i < 2; i++)
        {
            var list = members[i].Get("user/m/address.aspx").Html;
            Assert.Contains(names[i] + " home", list);
            Assert.DoesNotContain(names[1 - i] + " home", list);
        }
        var edit = members[0].Get("user/m/" + Regex.Match(members[0].Get("user/m/address.aspx").Html, "setaddress\\.aspx\\?Id=\\d+").Value);
        members[0].PostBack(edit, "Button1", new() { ["txtName"] = "addr_ann work" });
        var mine = members[0].Get("user/m/address.aspx").Html;
        Assert.Contains("addr_ann work", mine);
        Assert.DoesNotContain("addr_ann home", mine);   // the edit changes the address, it adds none
    }
}
