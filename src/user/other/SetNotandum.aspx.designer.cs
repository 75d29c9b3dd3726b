public partial class user_other_SetNotandum
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtDate;
    protected global::System.Web.UI.WebControls.TextBox txtDay;
    protected global::System.Web.UI.WebControls.RadioButtonList IsRead;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
}
