public partial class manage_other_Report
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepReport;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
