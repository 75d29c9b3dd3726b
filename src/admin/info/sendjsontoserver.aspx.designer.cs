public partial class admin_info_sendjsontoserver
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtInfoId;
    protected global::System.Web.UI.WebControls.TextBox txturl;
}
