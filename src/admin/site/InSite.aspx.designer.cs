public partial class admin_site_InSite
{
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.WebControls.Panel panelBarSide;
    protected global::System.Web.UI.WebControls.Panel panelProgress;
    protected global::System.Web.UI.WebControls.TextBox txtLoadInfo;
    protected global::System.Web.UI.WebControls.TextBox txtZipPath;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
}
