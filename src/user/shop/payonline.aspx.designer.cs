public partial class user_shop_payonline
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitCommissionCharge;
    protected global::System.Web.UI.WebControls.Literal LitMoney;
    protected global::System.Web.UI.WebControls.Literal LitOrderId;
    protected global::System.Web.UI.WebControls.Literal LitPayOnline;
    protected global::System.Web.UI.WebControls.Literal LitTrueMoney;
    protected global::System.Web.UI.WebControls.Literal Litplatform;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
