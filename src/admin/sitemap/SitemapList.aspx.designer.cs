public partial class admin_sitemap_SitemapList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepSitemap;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
