public partial class admin_message_SetMessage
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.WebControls.RadioButton RadUserName;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.RadioButton RadUserGroup;
    protected global::System.Web.UI.WebControls.DataList dlGroupIdStr;
    protected global::System.Web.UI.WebControls.RadioButton RadAllUser;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.Literal LitContent;
}
