public partial class admin_common_datetimeformats
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal Literal1;
}
