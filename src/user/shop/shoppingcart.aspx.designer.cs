public partial class user_shop_shoppingCart
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
}
