public partial class admin_user_LeftUserGroupToFashion
{
    protected global::System.Web.UI.WebControls.Repeater RepUserModel;
}
