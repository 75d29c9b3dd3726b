public partial class user_shop_shoppingdone
{
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Panel JiFen;
    protected global::System.Web.UI.WebControls.Literal LitInfo;
    protected global::System.Web.UI.WebControls.Literal LitIntegral;
    protected global::System.Web.UI.WebControls.Literal LitIntegralInfo;
    protected global::System.Web.UI.WebControls.Literal LitMoney;
    protected global::System.Web.UI.WebControls.Literal LitMoneyInfo;
    protected global::System.Web.UI.WebControls.Literal LitOrderNum;
    protected global::System.Web.UI.WebControls.Literal LitPayOnline;
    protected global::System.Web.UI.WebControls.Literal LitTatalMoney;
    protected global::System.Web.UI.WebControls.Panel PayOnline;
    protected global::System.Web.UI.WebControls.Panel YuE;
}
