public partial class admin_create_createrule
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Label LabTime;
    protected global::System.Web.UI.WebControls.Literal LitMsg;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table2;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table3;
    protected global::System.Web.UI.Timer Timer2;
    protected global::System.Web.UI.WebControls.Label lblPercent;
    protected global::System.Web.UI.WebControls.Panel panelBarSide;
    protected global::System.Web.UI.WebControls.Panel panelProgress;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
}
