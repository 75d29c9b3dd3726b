public partial class user_shop_ShopAccountsList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepShopAccount;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
