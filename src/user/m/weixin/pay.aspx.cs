/*
 * Shows a logged-in mobile user one of their own shop orders and prepares its WeChat payment. On
 * first load it reads the order by the numeric OrderId in the query string and rejects orders
 * owned by someone else. It then fills the address and price literals, binds the order's items,
 * and requests payment data for the buyer's OpenLogin. The result is stored in wx_packageValue for
 * the page to use.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ThoughtWorks.QRCode.Codec;
using D.OAuth.WeiXin.pay;


public partial class user_m_weixin_pay : System.Web.UI.Page
{
    protected HtmlMeta viewport;
    protected Literal LitAddress;
    protected Repeater RepOrderItem;
    protected Literal Literal1;
    protected Literal Literal2;
    protected Literal Literal3;
    protected Literal Literal4;
    protected TextBox txtOrderId;
    protected HtmlForm form1;

    private D.BLL.B_User bllUser = new D.BLL.B_User();//得到调用方法的类
    private D.Model.M_User modelUser = new D.Model.M_User();//得到调用方法的类

    private int OrderId = 0;

    protected string wx_packageValue = "";

    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();

    D.Shop.BLL.B_ShopOrderItem bllShopOrderItem = new D.Shop.BLL.B_ShopOrderItem();

    private Interface_WxPay bllInterfacewxpay = new Interface_WxPay();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before the login model is read, so modelUser and the ownership test
        // below depend on it.
        bllUser.CheckIsLoginToMobile();
        modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["OrderId"]))
        {
            try
            {
                // A non-numeric OrderId is ignored and leaves OrderId at 0.
                OrderId = int.Parse(Request.QueryString["OrderId"]);
            }
            catch
            { }
        }


        if (!this.IsPostBack)
        {

            #region 订单信息
            modelShopOrders = bllShopOrders.GetModel(OrderId);
            // Matching UserId against the logged-in user means only the owner's orders are
            // displayed.
            if (modelShopOrders == null || modelShopOrders.UserId != modelUser.UserId) D.Common.Function.MobileMsg(0, "<li>订单不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            txtOrderId.Text = modelShopOrders.OrderId.ToString();
            // Consignee, phone and address are HTML-encoded because they are concatenated straight
            // into markup.
            string adderss = "<ul><a href=\"address.aspx\"><li class=\"l1\"><span class=\"fa user\"></span><b>" + HttpUtility.HtmlEncode(modelShopOrders.Consignee) + "</b><span class=\"fa mobile\"></span><b>" + HttpUtility.HtmlEncode(modelShopOrders.Tel) + "</b></li><li class=\"l2\">" + HttpUtility.HtmlEncode(modelShopOrders.Address) + "</a></ul>";
            LitAddress.Text = adderss;
            Literal1.Text = modelShopOrders.OrderNum;
            Literal2.Text = modelShopOrders.TatalPrice.ToString();
            Literal3.Text = modelShopOrders.DeliverPrice.ToString();
            Literal4.Text = modelShopOrders.TatalMoney.ToString();
            #endregion

            BindOrders();//绑定产品数据

            //统一下单，获取微信支付的URL链接 
            string transaction_id = modelShopOrders.OrderNum;

            // The order number serves as the payment reference, which is what the notify page
            // later receives as out_trade_no. The charged amount is TatalMoney, the figure shown
            // in Literal4.
            string pay_info= bllInterfacewxpay.Get_RequestHtml(modelUser.OpenLogin, transaction_id, modelShopOrders.TatalMoney, "订单号：" + modelShopOrders.OrderNum, "hb_store");
            if (pay_info.Length > 0)
            {
                // wx_packageValue keeps its empty default when the call returns an empty string.
                wx_packageValue = pay_info;
            }
        }
    }
    private void BindOrders()
    {
        // Items are listed by the query-string id.
        RepOrderItem.DataSource = bllShopOrderItem.GetList(OrderId);
        RepOrderItem.DataBind();
    }



   




}
