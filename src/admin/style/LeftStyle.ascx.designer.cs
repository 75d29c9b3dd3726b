public partial class admin_style_LeftStyle
{
    protected global::System.Web.UI.WebControls.TreeView AddStyleTree;
}
