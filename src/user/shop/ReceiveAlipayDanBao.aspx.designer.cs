public partial class user_shop_ReceiveAlipayDanBao
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CssName;
    protected global::System.Web.UI.WebControls.Literal LitInfo;
    protected global::System.Web.UI.WebControls.Literal LitMoney;
    protected global::System.Web.UI.WebControls.Literal LitOrderNum;
    protected global::System.Web.UI.WebControls.Literal LitResult;
}
