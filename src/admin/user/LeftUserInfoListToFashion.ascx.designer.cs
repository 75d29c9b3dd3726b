public partial class admin_user_LeftUserInfoListToFashion
{
    protected global::System.Web.UI.WebControls.Repeater RepUser;
}
