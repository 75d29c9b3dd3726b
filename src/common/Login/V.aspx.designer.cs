public partial class common_Login_V
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AjaxLogin;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AjaxLogin2;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton ButReg;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCode;
    protected global::System.Web.UI.WebControls.Literal LitMd5Pwd;
    protected global::System.Web.UI.WebControls.Image imgVerify;
}
