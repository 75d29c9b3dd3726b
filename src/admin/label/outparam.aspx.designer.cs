public partial class admin_label_outparam
{
    protected global::System.Web.UI.WebControls.DropDownList Class;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadParamType;
    protected global::System.Web.UI.WebControls.RadioButtonList radParamSource;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtParamName;
}
