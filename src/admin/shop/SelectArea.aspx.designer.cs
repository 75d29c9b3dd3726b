public partial class admin_shop_SelectArea
{
    protected global::NineRays.WebControls.FlyTreeView ColTree;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
}
