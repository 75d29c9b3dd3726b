public partial class admin_special_selectspecial
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::NineRays.WebControls.FlyTreeView SpecialTree;
    protected global::System.Web.UI.WebControls.Button Button1;
}
