public partial class admin_survey_infolist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitSurveyName;
    protected global::System.Web.UI.WebControls.Repeater RepSurveyList;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
