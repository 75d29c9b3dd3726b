public partial class admin_info_LeftInfo
{
    protected global::System.Web.UI.WebControls.TreeView TreeInfoModel;
}
