public partial class admin_style_Shop
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.TextBox txtShopCart;
    protected global::System.Web.UI.WebControls.Literal Literal2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShopCart;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
