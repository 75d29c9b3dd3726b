/*
 * Shows the payment status text and the total amount of the order named by the OrderId query
 * value. It reads the order once, on first view.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public partial class user_m_weixin_wxpayuccess : System.Web.UI.Page
{
    protected HtmlMeta viewport;
    protected Literal Literal1;
    protected Literal Literal2;
    protected HtmlForm form1;

    private int OrderId = 0;

    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!string.IsNullOrEmpty(Request.QueryString["OrderId"]))
        {
            try
            {
                // An unparsable or missing value leaves OrderId at 0.
                OrderId = int.Parse(Request.QueryString["OrderId"]);
            }
            catch
            { }
        }


        if (!this.Page.IsPostBack)
        {

            #region 订单信息
            modelShopOrders = bllShopOrders.GetModel(OrderId);
            // The status is passed as a string to the static GetPaymentStatus, which returns the
            // text to display.
            Literal1.Text = D.Shop.BLL.B_ShopOrders.GetPaymentStatus(modelShopOrders.PaymentStatus.ToString());
            Literal2.Text = modelShopOrders.TatalMoney.ToString();
            #endregion

        }
     
    }


}
