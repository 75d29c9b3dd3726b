public partial class admin_user_setuseriframe
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtCssName;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.TextBox txtLeft;
    protected global::System.Web.UI.WebControls.TextBox txtRight;
    protected global::System.Web.UI.WebControls.RadioButtonList RadAspxcs;
    protected global::System.Web.UI.WebControls.Button Button1;
}
