public partial class admin_oa_flow_showworkflow2
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitApplyTime;
    protected global::System.Web.UI.WebControls.Literal LitApplyUser;
    protected global::System.Web.UI.WebControls.Literal LitNodeName;
    protected global::System.Web.UI.WebControls.Literal LitShowInfo;
    protected global::System.Web.UI.WebControls.Literal LitWorkName;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
