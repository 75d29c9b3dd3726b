public partial class admin_oa_flow_flowlist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepFlow;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
