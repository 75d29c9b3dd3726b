public partial class kf_Message
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl HtmlEdit;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
}
