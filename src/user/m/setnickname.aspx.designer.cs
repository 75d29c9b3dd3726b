public partial class user_m_setnickname
{
    protected global::System.Web.UI.WebControls.Literal LitUserName;
    protected global::System.Web.UI.WebControls.Literal LitoldNickName;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtnewNickName;
}
