public partial class admin_column_ExpandFieldList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitColumn;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepExpandField;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
}
