public partial class common_SelectColumn
{
    protected global::NineRays.WebControls.FlyTreeView ColTree;
}
