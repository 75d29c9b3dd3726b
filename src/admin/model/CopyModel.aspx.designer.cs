public partial class admin_model_CopyModel
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtModelEnName;
    protected global::System.Web.UI.WebControls.TextBox txtModelName;
    protected global::System.Web.UI.WebControls.TextBox txtTableName;
    protected global::System.Web.UI.WebControls.TextBox txtTableName2;
}
