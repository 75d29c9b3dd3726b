public partial class admin_survey_setsurveyitem
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.RadioButtonList radClass;
    protected global::System.Web.UI.WebControls.RadioButtonList radIsOther;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divradio;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divbit;
    protected global::System.Web.UI.WebControls.TextBox bitTrueTxt;
    protected global::System.Web.UI.WebControls.TextBox bitFalseTxt;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.TextBox txtId;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtStyle;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
}
