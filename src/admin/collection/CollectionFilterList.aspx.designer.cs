public partial class admin_Collection_CollectionFilterList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepCollectionFilter;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
