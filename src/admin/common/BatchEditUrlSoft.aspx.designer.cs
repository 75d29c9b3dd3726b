public partial class admin_common_BatchEditUrlSoft
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
