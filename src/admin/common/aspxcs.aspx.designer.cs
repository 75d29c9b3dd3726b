public partial class admin_common_aspxcs
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
}
