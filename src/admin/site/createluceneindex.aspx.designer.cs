public partial class admin_site_createluceneindex
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtLoadInfo;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.WebControls.Panel panelBarSide;
    protected global::System.Web.UI.WebControls.Panel panelProgress;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
}
