public partial class user_m_login
{
    protected global::System.Web.UI.WebControls.Literal LitMd5Pwd;
    protected global::System.Web.UI.WebControls.CheckBox checkCookies;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.Button Button1;
}
