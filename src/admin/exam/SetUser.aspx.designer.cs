public partial class admin_exam_SetUser
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropUserGroup;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.TextBox txtMobile;
    protected global::System.Web.UI.WebControls.TextBox txtNickName;
    protected global::System.Web.UI.WebControls.TextBox txtQuestion;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtAnswer;
    protected global::System.Web.UI.WebControls.Button Button1;
}
