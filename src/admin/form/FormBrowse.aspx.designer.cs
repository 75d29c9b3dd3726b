public partial class admin_form_FormBrowse
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitFormName;
    protected global::System.Web.UI.WebControls.Literal Literal1;
}
