public partial class user_shop_PayPlatform
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitOrderNum;
    protected global::System.Web.UI.WebControls.Literal LitOrderType;
    protected global::System.Web.UI.WebControls.Literal LitPayOnline;
    protected global::System.Web.UI.WebControls.Literal LitTatalMoney;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioPayPlatform;
}
