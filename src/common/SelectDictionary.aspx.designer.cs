public partial class common_SelectDictionary
{
    protected global::NineRays.WebControls.FlyTreeView ColTree;
}
