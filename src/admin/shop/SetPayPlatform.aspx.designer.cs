public partial class admin_shop_SetPayPlatform
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsDefault;
    protected global::System.Web.UI.WebControls.RadioButtonList IsDisabled;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioPlatform;
    protected global::System.Web.UI.WebControls.TextBox txtAccountsId;
    protected global::System.Web.UI.WebControls.TextBox txtCommissionCharge;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtmd5;
}
