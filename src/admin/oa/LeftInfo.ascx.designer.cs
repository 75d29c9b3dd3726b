public partial class admin_oa_LeftInfo
{
    protected global::System.Web.UI.WebControls.Repeater RepInfoModel;
}
