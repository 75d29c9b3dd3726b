public partial class admin_oa_flow_workflow
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
    protected global::System.Web.UI.WebControls.Repeater RepFlow;
}
