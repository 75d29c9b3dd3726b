public partial class admin_other_setmail
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtemail;
    protected global::System.Web.UI.WebControls.TextBox txtpassword;
    protected global::System.Web.UI.WebControls.TextBox txtsmtp;
}
