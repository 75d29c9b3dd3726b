public partial class admin_shop_SetBank
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsDefault;
    protected global::System.Web.UI.WebControls.RadioButtonList IsDisabled;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtBankAddress;
    protected global::System.Web.UI.WebControls.TextBox txtBankImage;
    protected global::System.Web.UI.WebControls.TextBox txtBankName;
    protected global::System.Web.UI.WebControls.TextBox txtCardNumber;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
}
