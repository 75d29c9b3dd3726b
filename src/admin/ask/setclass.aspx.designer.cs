public partial class admin_ask_setclass
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DropDownList dropParentId;
    protected global::System.Web.UI.WebControls.TextBox txtClick;
    protected global::System.Web.UI.WebControls.TextBox txtCnName;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtEnName;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWords;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate1;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate2;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate3;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate4;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate5;
}
