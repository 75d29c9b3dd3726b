public partial class admin_exam_login
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtVerCode;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow CerCode;
    protected global::System.Web.UI.WebControls.TextBox txtCertCode;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.WebControls.Literal LitCopy;
}
