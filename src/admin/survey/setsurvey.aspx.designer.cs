public partial class admin_survey_setsurvey
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtEnName;
    protected global::System.Web.UI.WebControls.DropDownList DropVoteLimit;
    protected global::System.Web.UI.WebControls.TextBox txtAdminTemplate;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioSkip;
    protected global::System.Web.UI.WebControls.TextBox txtSkipLang;
    protected global::System.Web.UI.WebControls.TextBox txtSkipUrl;
    protected global::System.Web.UI.WebControls.TextBox txtIntegral;
    protected global::System.Web.UI.WebControls.RadioButtonList txtIsValidate;
    protected global::System.Web.UI.WebControls.RadioButtonList txtIsUnlockTime;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.RadioButtonList radIsStatus;
}
