public partial class admin_form_votestyle
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList StyleClass;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
}
