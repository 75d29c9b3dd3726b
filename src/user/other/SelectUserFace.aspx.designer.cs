public partial class user_other_SelectUserFace
{
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
