public partial class admin_form_CopyForm
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtModelName;
    protected global::System.Web.UI.WebControls.TextBox txtTableName;
    protected global::System.Web.UI.WebControls.TextBox txtTableName2;
}
