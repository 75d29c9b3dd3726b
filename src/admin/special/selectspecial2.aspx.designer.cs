public partial class admin_special_selectspecial2
{
    protected global::NineRays.WebControls.FlyTreeView SpecialTree;
}
