public partial class admin_other_upgrade
{
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitNewVer;
    protected global::System.Web.UI.WebControls.Literal LitNowVer;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table2;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.WebControls.Label lblPercent;
    protected global::System.Web.UI.WebControls.Panel panelBarSide;
    protected global::System.Web.UI.WebControls.Panel panelProgress;
    protected global::System.Web.UI.WebControls.TextBox txtLoadInfo;
}
