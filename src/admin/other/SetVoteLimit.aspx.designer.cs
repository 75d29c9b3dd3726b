public partial class admin_other_SetVoteLimit
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsUnlockTime;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivTime;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.RadioButtonList IsGuest;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivUser;
    protected global::System.Web.UI.WebControls.CheckBoxList CheckUserGroup;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivAdd;
    protected global::System.Web.UI.WebControls.RadioButtonList IsAdd;
    protected global::System.Web.UI.WebControls.RadioButtonList IsReset;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivReset;
    protected global::System.Web.UI.WebControls.TextBox txtMinutes;
    protected global::System.Web.UI.WebControls.Button Button1;
}
