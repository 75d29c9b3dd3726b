public partial class admin_style_CommonageStyle
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitTableJs;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList StyleClass;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.Button ObriLin_Submit;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
