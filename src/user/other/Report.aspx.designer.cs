public partial class user_other_Report
{
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
}
