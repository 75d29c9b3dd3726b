public partial class user_ResetPas
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitUserName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassWord2;
    protected global::System.Web.UI.WebControls.TextBox txtOldPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtVerCode;
}
