public partial class admin_user_LeftUserGroup
{
    protected global::System.Web.UI.WebControls.Repeater RepUserModel;
}
