public partial class admin_ask_showquestion
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitStatus;
    protected global::System.Web.UI.WebControls.Literal LitIp;
    protected global::System.Web.UI.WebControls.Literal LitAddTime;
    protected global::System.Web.UI.WebControls.Literal LitTitle;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitClassName;
    protected global::System.Web.UI.WebControls.Literal LitReward;
    protected global::System.Web.UI.WebControls.Literal LitClick;
    protected global::System.Web.UI.WebControls.Repeater RepAnswer;
}
