public partial class admin_kf_sitekf
{
    protected global::System.Web.UI.WebControls.RadioButtonList ClearMessage;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsMessage;
    protected global::System.Web.UI.WebControls.RadioButtonList IsOnline;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtFolder;
    protected global::System.Web.UI.WebControls.TextBox txtHeight;
    protected global::System.Web.UI.WebControls.TextBox txtPeopleTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtRobotName;
    protected global::System.Web.UI.WebControls.TextBox txtRobotNotLanguage;
    protected global::System.Web.UI.WebControls.TextBox txtRobotTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtRobotWelcome;
    protected global::System.Web.UI.WebControls.TextBox txtUrlTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtWidth;
    protected global::System.Web.UI.WebControls.TextBox txtWordCount;
}
