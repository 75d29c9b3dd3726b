public partial class admin_oa_flow_setflow
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropInsertWeb;
    protected global::System.Web.UI.WebControls.DropDownList DropModel;
    protected global::System.Web.UI.WebControls.RadioButtonList IsWorkUser;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtName;
}
