public partial class admin_ad_setpurpose
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadEncoding;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtPage;
    protected global::System.Web.UI.WebControls.TextBox txtPic;
    protected global::System.Web.UI.WebControls.TextBox txthtmlCode;
    protected global::System.Web.UI.WebControls.TextBox txtjsCode;
}
