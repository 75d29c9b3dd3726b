public partial class admin_iframe_fashion_1
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image Portrait;
    protected global::System.Web.UI.WebControls.Literal LitUserName;
}
