public partial class admin_user_LeftUserInfoList
{
    protected global::System.Web.UI.WebControls.Repeater RepUser;
}
