public partial class admin_oa_flow_setflownode
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div3;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div4;
    protected global::System.Web.UI.WebControls.DropDownList DropAuditingMode;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioNodeType;
    protected global::System.Web.UI.WebControls.Repeater RepField;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtUserPower;
    protected global::System.Web.UI.WebControls.TextBox txtUserPower_Id;
}
