public partial class admin_user_Notice
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.TextBox txtPicPath;
    protected global::System.Web.UI.WebControls.TextBox txtPicPath2;
    protected global::System.Web.UI.WebControls.RadioButtonList RadState;
    protected global::System.Web.UI.WebControls.TextBox txtPriority;
    protected global::System.Web.UI.WebControls.TextBox txtAddUser;
    protected global::System.Web.UI.WebControls.TextBox txtAddTime;
    protected global::System.Web.UI.WebControls.Button Button1;
}
