public partial class admin_ad_purposelist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepPurpose;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
