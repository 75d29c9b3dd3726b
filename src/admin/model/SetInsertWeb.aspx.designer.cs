public partial class admin_model_SetInsertWeb
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.RadioButtonList IsDefault;
    protected global::System.Web.UI.WebControls.CheckBoxList IsEnabled;
    protected global::System.Web.UI.WebControls.CheckBox IsGuest;
    protected global::System.Web.UI.WebControls.RadioButtonList IsUse;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadAspxcs;
    protected global::System.Web.UI.WebControls.DropDownList dropModelName;
    protected global::System.Web.UI.WebControls.TextBox txtAlias;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
}
