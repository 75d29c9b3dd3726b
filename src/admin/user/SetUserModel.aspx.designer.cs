public partial class admin_user_SetUserModel
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtModelName;
    protected global::System.Web.UI.WebControls.TextBox txtTabelName_1;
    protected global::System.Web.UI.WebControls.TextBox txtTableName;
    protected global::System.Web.UI.WebControls.TextBox txtModelDesc;
    protected global::System.Web.UI.WebControls.RadioButtonList txtIsValidate;
    protected global::System.Web.UI.WebControls.RadioButtonList IsReg;
    protected global::System.Web.UI.WebControls.RadioButtonList IsHtml;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtAdminTemplate;
    protected global::System.Web.UI.WebControls.Button Button1;
}
