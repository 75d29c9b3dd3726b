public partial class common_DigGroup
{
    protected global::System.Web.UI.WebControls.Literal Literal1;
}
