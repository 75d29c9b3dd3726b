public partial class admin_userspace_settemplate
{
    protected global::System.Web.UI.WebControls.CheckBoxList CheckUserGroup;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadIsShow;
    protected global::System.Web.UI.WebControls.TextBox txtFolder;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.TextBox txtName;
}
