public partial class admin_collection_Collection
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.Timer Timer1;
    protected global::System.Web.UI.Timer Timer2;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitItem;
    protected global::System.Web.UI.WebControls.Literal LitMsg;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table2;
    protected global::System.Web.UI.WebControls.Literal LitCount;
    protected global::System.Web.UI.WebControls.Image ImgCount;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Literal LitProgValue;
    protected global::System.Web.UI.WebControls.Label lblPercent;
    protected global::System.Web.UI.WebControls.Label LabTime;
    protected global::System.Web.UI.WebControls.Panel panelProgress;
    protected global::System.Web.UI.WebControls.Panel panelBarSide;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table3;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
