public partial class user_exam_resultlist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepResult;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
