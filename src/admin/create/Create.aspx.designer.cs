public partial class admin_create_Create
{
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image ImgCount;
    protected global::System.Web.UI.WebControls.Label LabTime;
    protected global::System.Web.UI.WebControls.Literal LitCount;
    protected global::System.Web.UI.WebControls.Literal LitMsg;
    protected global::System.Web.UI.WebControls.Literal LitPlayName;
    protected global::System.Web.UI.WebControls.Literal LitProgValue;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table2;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table3;
    protected global::System.Web.UI.Timer Timer2;
    protected global::System.Web.UI.WebControls.Label lblPercent;
    protected global::System.Web.UI.WebControls.Panel panelBarSide;
    protected global::System.Web.UI.WebControls.Panel panelProgress;
}
