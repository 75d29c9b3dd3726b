public partial class admin_form_Html
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox txtLabel;
    protected global::System.Web.UI.WebControls.TextBox txtAjax;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
}
