public partial class admin_kf_setuser
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtAddress;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtNumber;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtTel;
    protected global::System.Web.UI.WebControls.TextBox txtTrueName;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtWelcome;
}
