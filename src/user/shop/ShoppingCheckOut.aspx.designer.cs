public partial class user_shop_ShoppingCheckOut
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
}
