public partial class admin_oa_flow_workdoing
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitApplyTime;
    protected global::System.Web.UI.WebControls.Literal LitApplyUser;
    protected global::System.Web.UI.WebControls.Literal LitNodeName;
    protected global::System.Web.UI.WebControls.Literal LitShowInfo;
    protected global::System.Web.UI.WebControls.Literal LitWorkName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioType;
    protected global::System.Web.UI.WebControls.Repeater RepWorkFlowLog;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
}
