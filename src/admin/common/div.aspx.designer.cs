public partial class admin_common_div
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtClass;
    protected global::System.Web.UI.WebControls.TextBox txtId;
    protected global::System.Web.UI.WebControls.TextBox txtStyle;
}
