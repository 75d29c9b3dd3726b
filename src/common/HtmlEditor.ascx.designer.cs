public partial class common_HtmlEditor
{
    protected global::System.Web.UI.WebControls.DropDownList FontColor;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl HtmlEdit;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
}
