public partial class admin_form_LeftForm
{
    protected global::System.Web.UI.WebControls.TreeView TreeForm;
}
