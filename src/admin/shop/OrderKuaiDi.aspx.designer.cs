public partial class admin_shop_OrderKuaiDi
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitDeliverName;
    protected global::System.Web.UI.WebControls.Literal LitDeliverNumber;
    protected global::System.Web.UI.WebControls.Literal LitKuaiDi;
    protected global::System.Web.UI.WebControls.Literal LitOrderNum;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
