public partial class admin_user_LeftUserList
{
    protected global::System.Web.UI.WebControls.Repeater RepUser;
}
