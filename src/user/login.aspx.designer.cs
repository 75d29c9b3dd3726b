public partial class user_login
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivVerCode;
    protected global::System.Web.UI.WebControls.DropDownList DropCookie;
    protected global::System.Web.UI.WebControls.Literal LitFooter;
    protected global::System.Web.UI.WebControls.Literal LitMd5Pwd;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtVerCode;
    protected global::System.Web.UI.WebControls.ImageButton UserLoginButtonImg;
}
