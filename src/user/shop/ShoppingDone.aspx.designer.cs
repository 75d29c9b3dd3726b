public partial class user_shop_ShoppingDone
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
}
