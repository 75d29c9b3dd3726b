public partial class admin_other_SetAdminIpLimit
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DropDownList DropClassId;
    protected global::System.Web.UI.WebControls.TextBox txtIp;
    protected global::System.Web.UI.WebControls.Button Button1;
}
