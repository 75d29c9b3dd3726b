public partial class admin_other_SetInsideLink
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtSourceWord;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtURL;
    protected global::System.Web.UI.WebControls.TextBox txtPriority;
    protected global::System.Web.UI.WebControls.TextBox txtReplaceNum;
    protected global::System.Web.UI.WebControls.RadioButtonList OpenType;
    protected global::System.Web.UI.WebControls.RadioButtonList IsEnabled;
}
