public partial class admin_user_RegHtml
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.Button Button5;
    protected global::System.Web.UI.WebControls.Button Button8;
}
