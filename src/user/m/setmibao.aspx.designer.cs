public partial class user_m_setmibao
{
    protected global::System.Web.UI.WebControls.Literal LitUserName;
    protected global::System.Web.UI.WebControls.TextBox txtAnswer;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtQuestion;
}
