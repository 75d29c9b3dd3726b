public partial class admin_user_Reg
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Literal LitMd5Pwd;
    protected global::System.Web.UI.WebControls.DropDownList DropUserGroup;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord2;
    protected global::System.Web.UI.WebControls.TextBox txtQuestion;
    protected global::System.Web.UI.WebControls.TextBox txtAnswer;
    protected global::System.Web.UI.WebControls.TextBox txtNickName;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.TextBox txtMobile;
    protected global::System.Web.UI.WebControls.Button Button1;
}
