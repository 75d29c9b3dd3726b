public partial class house_map
{
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.WebControls.Literal Literal1;
}
