public partial class admin_model_usemorewhere
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal Literal2;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
}
