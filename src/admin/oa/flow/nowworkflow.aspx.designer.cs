public partial class admin_oa_flow_nowworkflow
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepWorkFlow;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
