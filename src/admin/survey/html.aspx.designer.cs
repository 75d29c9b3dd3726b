public partial class admin_survey_html
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox txtLabel;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
}
