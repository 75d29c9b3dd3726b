public partial class admin_oa_common_SelectWorkUser
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::NineRays.WebControls.FlyTreeView DepartmentTree;
}
