public partial class user_shop_SelectPayPlatform
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioPayPlatform;
    protected global::System.Web.UI.WebControls.TextBox txtMoney;
}
