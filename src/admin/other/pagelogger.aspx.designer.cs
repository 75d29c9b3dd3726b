public partial class admin_other_pagelogger
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepPageLogger;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
