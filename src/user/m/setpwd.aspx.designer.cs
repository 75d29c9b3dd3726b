public partial class user_m_setpwd
{
    protected global::System.Web.UI.WebControls.Literal LitUserName;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassWord2;
    protected global::System.Web.UI.WebControls.TextBox txtOldPassWord;
}
