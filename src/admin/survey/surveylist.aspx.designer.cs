public partial class admin_survey_surveylist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepSurvey;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
