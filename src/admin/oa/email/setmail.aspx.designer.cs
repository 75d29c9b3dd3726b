public partial class admin_oa_email_setmail
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.ListBox ListFile;
    protected global::System.Web.UI.WebControls.TextBox ListFile_Text;
    protected global::System.Web.UI.WebControls.Literal LitTitle;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtDepartment;
    protected global::System.Web.UI.WebControls.TextBox txtDepartment_Id;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtUser;
    protected global::System.Web.UI.WebControls.TextBox txtUser_Id;
}
