/*
 * Records a shipment for one order. On every request, Page_Load loads the order named by the
 * OrderId query value. The first request fills the carrier list and preselects the order's current
 * carrier. The button saves the chosen carrier and the typed tracking number, then moves the order
 * to delivery state 2, which ShowOrders.OrderBut reads when it decides which shipping buttons to
 * offer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

using D.Shop.BLL;
using D.Shop.Model;

public partial class admin_shop_DeliverNumber : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
   
    /// <summary>
    /// Stays 0 when the query value is missing or is not an integer; in that case GetShow is
    /// skipped and the form starts blank.
    /// </summary>
    private int OrderId;

    B_ShopOrders bllShopOrders = new B_ShopOrders();
    M_ShopOrders modelShopOrders = new M_ShopOrders();

    B_ShopDeliverType bllShopDeliverType = new B_ShopDeliverType();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("Orders");
        if (!string.IsNullOrEmpty(Request.QueryString["OrderId"]))
        {
            try
            {
                OrderId = int.Parse(Request.QueryString["OrderId"]);
            }
            catch
            {

            }
        }
        // Loaded outside the postback check so that Button1_Click still has the order number when
        // the form posts back.
        modelShopOrders = bllShopOrders.GetModel(OrderId);
        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";



            DataTable dt = bllShopDeliverType.GetAll();
            for (int i = 0; i < dt.Rows.Count; i++)
                dropDeliver.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));

            if (OrderId != 0) GetShow();

        }
    }

    private void GetShow()
    {
        LitOrderNum.Text = modelShopOrders.OrderNum;
        // The order's DeliverTypeId has to be one of the Ids added to dropDeliver above, because
        // ListControl throws ArgumentOutOfRangeException for a value that is not in its list.
        dropDeliver.SelectedValue = modelShopOrders.DeliverTypeId.ToString();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        bllShopOrders.UpdateDeliverNumber(OrderId, int.Parse(dropDeliver.SelectedValue), txtDeliverNumber.Text.Trim());
        // Runs only after the tracking number is saved. Value 2 with selector 3 is the delivery
        // state whose case in ShowOrders.OrderBut turns on OrderKuaiDi.
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 2, 3);
        Function.AdminMsg(1, "<li>成功设置【配送中】</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a> <a href='shop/ShowOrders.aspx?OrderId=" + OrderId + "'>查看订单</a></li>");

    }
}
