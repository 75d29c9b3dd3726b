public partial class admin_create_CreateFormInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadTableInfo;
    protected global::System.Web.UI.WebControls.TextBox txtStartID;
    protected global::System.Web.UI.WebControls.TextBox txtEndID;
    protected global::System.Web.UI.WebControls.TextBox txtTopNum;
}
