public partial class admin_label_ImportLabel
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadLabel;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioLableClass;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioStyle;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioStyleClass;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
}
