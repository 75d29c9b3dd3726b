public partial class admin_ad_setadzone
{
    protected global::System.Web.UI.WebControls.DropDownList Class;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsEnabled;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioShowType;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.TextBox txtName;
}
