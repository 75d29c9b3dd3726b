public partial class admin_shop_ShowOrders
{
    protected global::System.Web.UI.WebControls.Button CannelOrder;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitAddTime;
    protected global::System.Web.UI.WebControls.Literal LitAddress;
    protected global::System.Web.UI.WebControls.Literal LitAreaValue;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitDeliverStatus;
    protected global::System.Web.UI.WebControls.Literal LitDeliverType;
    protected global::System.Web.UI.WebControls.Literal LitEmail;
    protected global::System.Web.UI.WebControls.Literal LitGoodTime;
    protected global::System.Web.UI.WebControls.Literal LitOrderNum;
    protected global::System.Web.UI.WebControls.Literal LitOutTreatment;
    protected global::System.Web.UI.WebControls.Literal LitPaymentStatus;
    protected global::System.Web.UI.WebControls.Literal LitPaymentType;
    protected global::System.Web.UI.WebControls.Literal LitStatus;
    protected global::System.Web.UI.WebControls.Literal LitTel;
    protected global::System.Web.UI.WebControls.Literal LitTotalMoney;
    protected global::System.Web.UI.WebControls.Literal LitTotalPrice;
    protected global::System.Web.UI.WebControls.Literal LitUser;
    protected global::System.Web.UI.WebControls.Literal LitZipCode;
    protected global::System.Web.UI.WebControls.Button OrderChuKu;
    protected global::System.Web.UI.WebControls.Button OrderKuaiDi;
    protected global::System.Web.UI.WebControls.Button OrderPeiSong;
    protected global::System.Web.UI.WebControls.Button OrderTuiKuan;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Button QueRenOrder;
    protected global::System.Web.UI.WebControls.Button QueRenShouHuo;
    protected global::System.Web.UI.WebControls.Repeater RepCart;
    protected global::System.Web.UI.WebControls.Button YiJinFuKuan;
}
