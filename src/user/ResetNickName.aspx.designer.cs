public partial class user_ResetNickName
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitUserName;
    protected global::System.Web.UI.WebControls.Literal LitoldNickName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtVerCode;
    protected global::System.Web.UI.WebControls.TextBox txtnewNickName;
}
