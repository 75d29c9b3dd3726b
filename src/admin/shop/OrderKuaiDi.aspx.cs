/*
 * Shows the courier tracking history of one shop order to an admin who holds the "Orders" shop
 * permission. Page_Load reads OrderId from the query string and loads the order on every request.
 * Only on first load with a non-zero id does GetShow run. GetShow looks up the order's delivery
 * type, queries the courier through the delivery type's Code and the order's tracking number, and
 * writes either an error message or a table of time and context rows into LitKuaiDi.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;

public partial class admin_shop_OrderKuaiDi : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    /// <summary>
    /// Stays 0 when the "OrderId" query value is missing or not an integer, and GetShow is then
    /// skipped.
    /// </summary>
    int OrderId = 0;
    //绑定订单数据
    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();

    D.Shop.BLL.B_ShopDeliverType bllShopDeliverType = new D.Shop.BLL.B_ShopDeliverType();
    D.Shop.Model.M_ShopDeliverType modelShopDeliverType = new D.Shop.Model.M_ShopDeliverType();


    D.Shop.BLL.B_KuaiDi bllKuaiDi = new D.Shop.BLL.B_KuaiDi();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("Orders");
        if (!string.IsNullOrEmpty(Request.QueryString["OrderId"]))
        {
            try
            {
                OrderId = int.Parse(Request.QueryString["OrderId"]);
            }
            catch { }
        }
        // Runs on postbacks too, and also when OrderId is still 0.
        modelShopOrders = bllShopOrders.GetModel(OrderId);
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (OrderId != 0)
            {
                GetShow();
            }
        }
    }

    private void GetShow()
    {
        modelShopDeliverType = bllShopDeliverType.GetModel(modelShopOrders.DeliverTypeId);

        LitOrderNum.Text = modelShopOrders.OrderNum;
        LitDeliverName.Text = modelShopDeliverType.Name;
        LitDeliverNumber.Text = modelShopOrders.DeliverNumber;


        // The reply is split on '☂'. A first part of "false" means failure, and the second part is
        // then the message; otherwise the second part is handed to GetKuaiDiList.
        string kuaidi = bllKuaiDi.kuaidi(modelShopDeliverType.Code, modelShopOrders.DeliverNumber);
        string[] dataStr = kuaidi.Split('☂');
        if (dataStr[0] == "false")
        {
            LitKuaiDi.Text = HttpUtility.HtmlEncode(dataStr[1]);
            return;
        }

        // The rendered rows read the "time" and "context" columns of this table.
        DataTable dt = bllKuaiDi.GetKuaiDiList(dataStr[1]);

        StringBuilder sb = new StringBuilder();
        sb.AppendLine("<table>");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Both cell values are HTML-encoded before they are concatenated, because the literal
            // emits the built string as markup.
            sb.AppendLine("<tr><td>" + HttpUtility.HtmlEncode(dt.Rows[i]["time"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dt.Rows[i]["context"].ToString()) + "</td></tr>");
        }
        sb.Append("</table>");
        LitKuaiDi.Text = sb.ToString();

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
    }

}
