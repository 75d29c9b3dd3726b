public partial class admin_ad_adList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepAdZone;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
