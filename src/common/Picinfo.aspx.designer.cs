public partial class common_picinfo
{
    protected global::System.Web.UI.WebControls.Literal Literal1;
}
