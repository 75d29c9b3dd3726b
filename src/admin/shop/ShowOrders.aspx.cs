/*
 * Shows one shop order to an admin and drives its status changes. Page_Load loads the shop
 * settings, the user-site settings and the order on every request, so the postback click handlers
 * still know the order number. The first request fills the order fields and the price summary,
 * binds the line items, and enables or disables the action buttons from the order's three status
 * fields. Each action handler writes a status change and shows a message; the shipping and express
 * actions redirect to their own pages. JieSuan in the shop settings decides whether amounts appear
 * as money, points, or the named point unit.
 */
using System;
using System.Linq;
using System.Text;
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

public partial class admin_shop_ShowOrders : System.Web.UI.Page
{

    B_Admin bllAdmin = new B_Admin();
    B_User bllUser = new B_User();

    M_User modelUser = new M_User();
    private string OrderNum=string.Empty;
    /// <summary>
    /// Stays 0 when the query value is missing or does not parse, and 0 is then passed to GetModel.
    /// </summary>
    private int OrderId;


    B_ShopOrders bllShopOrders = new B_ShopOrders();
    M_ShopOrders modelShopOrders = new M_ShopOrders();

    B_ShopOrderItem bllShopOrderItem = new B_ShopOrderItem();

    B_SiteShop bllSiteShop = new B_SiteShop();
    M_SiteShop modelSiteShop = new M_SiteShop();

    B_Info bllInfo = new B_Info();

    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();

    D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    B_ShopPaymentType bllShopPaymentType = new B_ShopPaymentType();
    M_ShopPaymentType modelShopPaymentType = new M_ShopPaymentType();

    B_ShopDeliverType bllShopDeliverType = new B_ShopDeliverType();
    M_ShopDeliverType modelShopDeliverType = new M_ShopDeliverType();

    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("Orders");

        // Loaded on every request because RepCart_ItemDataBound and CalculationPrice read JieSuan,
        // the picture and weight flags, and PointName.
        modelSiteShop = bllSiteShop.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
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
        // Loaded before the postback check because every click handler reads
        // modelShopOrders.OrderNum.
        modelShopOrders = bllShopOrders.GetModel(OrderId);
        
       
        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            GetShow();
            BindCart();
            // Runs only on the first request; WebControl.Enabled is kept in view state, so the
            // button states survive postbacks.
            OrderBut();
        }


        
    }

    private void GetShow()
    {
        #region 取值

        LitOrderNum.Text = modelShopOrders.OrderNum;
        LitStatus.Text = B_ShopOrders.GetOrderStatus(modelShopOrders.Status.ToString());
        LitPaymentStatus.Text = B_ShopOrders.GetPaymentStatus(modelShopOrders.PaymentStatus.ToString());
        LitDeliverStatus.Text = B_ShopOrders.GetDeliverStatus(modelShopOrders.DeliverStatus.ToString());
        LitAddTime.Text = modelShopOrders.AddTime.ToString();
        // AreaValue needs at least three comma-separated parts, or indexing throws. Only the text
        // before '=' in each of the first three parts is kept and joined: "A=1,B=2,C=3" becomes
        // "ABC".
        LitAreaValue.Text = HttpUtility.HtmlEncode(modelShopOrders.AreaValue.Split(',')[0].Split('=')[0] + modelShopOrders.AreaValue.Split(',')[1].Split('=')[0] + modelShopOrders.AreaValue.Split(',')[2].Split('=')[0]);
        LitUser.Text = HttpUtility.HtmlEncode(modelShopOrders.Consignee);
        LitEmail.Text = HttpUtility.HtmlEncode(modelShopOrders.Email);
        LitAddress.Text = HttpUtility.HtmlEncode(modelShopOrders.Address);
        LitZipCode.Text = HttpUtility.HtmlEncode(modelShopOrders.Zipcode);
        LitTel.Text = HttpUtility.HtmlEncode(modelShopOrders.Tel);
        LitGoodTime.Text = HttpUtility.HtmlEncode(modelShopOrders.DeliverTime);
        LitOutTreatment.Text = HttpUtility.HtmlEncode(modelShopOrders.OutTreatment);

        LitContent.Text = HttpUtility.HtmlEncode(modelShopOrders.Content);
        int PaymentTypeId = modelShopOrders.PaymentTypeId;
        modelShopPaymentType = bllShopPaymentType.GetModel(PaymentTypeId);
        // A payment type that cannot be found leaves the literal as it was; the delivery type
        // below works the same way.
        if (modelShopPaymentType != null)
            LitPaymentType.Text = modelShopPaymentType.Name;

        int DeliverTypeId = modelShopOrders.DeliverTypeId;
        modelShopDeliverType = bllShopDeliverType.GetModel(DeliverTypeId);
        if (modelShopDeliverType != null)
            LitDeliverType.Text = modelShopDeliverType.Name;
        // A tracking number is appended after the delivery type name in brackets, and is
        // HTML-encoded like the other order fields.
        if (modelShopOrders.DeliverNumber.Length > 0)
            LitDeliverType.Text = LitDeliverType.Text + " 【货运单号：" + HttpUtility.HtmlEncode(modelShopOrders.DeliverNumber) + "】";
        CalculationPrice();
        #endregion
    }

    private void BindCart()
    {
        // DataBind raises RepCart_ItemDataBound for each row synchronously, so the rows are
        // already rendered before the table is cleared and disposed.
        DataTable dt = bllShopOrderItem.GetList(this.OrderId);
        RepCart.DataSource = dt;
        RepCart.DataBind();
        dt.Clear();
        dt.Dispose();
    }

    private void OrderBut()
    {


        // The three switches run in order and later ones can override earlier ones. For example,
        // Status 0 disables OrderKuaiDi, but DeliverStatus 2 turns it back on. Values with no
        // case, such as the Status 2 that QueRenShouHuo_Click writes, change nothing in that
        // switch, and buttons never touched keep their markup state.
        switch (modelShopOrders.Status)
        {
            case 0:
                YiJinFuKuan.Enabled = false;
                OrderTuiKuan.Enabled = false;
                OrderChuKu.Enabled = false;
                OrderPeiSong.Enabled = false;
                QueRenShouHuo.Enabled = false;
                OrderKuaiDi.Enabled = false;
                break;
            case 1:
                QueRenOrder.Enabled = false;
                OrderKuaiDi.Enabled = false;
                break;
            case -1:
                CannelOrder.Enabled = false;
                QueRenOrder.Enabled = false;
                YiJinFuKuan.Enabled = false;
                OrderTuiKuan.Enabled = false;
                OrderChuKu.Enabled = false;
                OrderPeiSong.Enabled = false;
                QueRenShouHuo.Enabled = false;
                OrderKuaiDi.Enabled = false;
                break;
        }

        switch (modelShopOrders.PaymentStatus)
        {
            // 1 is the value YiJinFuKuan_Click writes and -1 the value OrderTuiKuan_Click writes,
            // both with selector 2.
            case 1:
                QueRenOrder.Enabled = false;
                YiJinFuKuan.Enabled = false;
                break;
            case -1:
                QueRenOrder.Enabled = false;
                break;
        }
        // DeliverStatus 1 comes from OrderChuKu_Click, 2 from DeliverNumber.aspx and 3 from
        // QueRenShouHuo_Click; each later case turns off the buttons for steps already taken.
        switch (modelShopOrders.DeliverStatus)
        {
            case 0:
                OrderKuaiDi.Enabled = false;
                QueRenShouHuo.Enabled = false;
                break;
            case 1:
                OrderChuKu.Enabled = false;
                OrderKuaiDi.Enabled = false;
                QueRenShouHuo.Enabled = false;
                break;
            case 2:
                OrderChuKu.Enabled = false;
                OrderPeiSong.Enabled = false;
                // This is the only line in OrderBut that enables a button, so an order in delivery
                // state 2 always offers the express page whatever its Status is.
                OrderKuaiDi.Enabled = true;
                break;
            // Case 3 leaves OrderKuaiDi as the earlier switches set it.
            case 3:
                CannelOrder.Enabled = false;
                QueRenOrder.Enabled = false;
                YiJinFuKuan.Enabled = false;
                OrderTuiKuan.Enabled = false;
                OrderChuKu.Enabled = false;
                OrderPeiSong.Enabled = false;
                QueRenShouHuo.Enabled = false;
                break;
        }
    }

    protected void RepCart_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // The header cells added here depend on the same settings as the item cells below, so the
        // columns stay aligned.
        if (e.Item.ItemType == ListItemType.Header)
        {
            if (modelSiteShop.IsPicture)
                (e.Item.FindControl("lit_head") as Literal).Text = "<td width=\"" + (modelSiteShop.PictureWidth + 20) + "\" align=\"center\"><b>商品图片</b></td>";
            if (modelSiteShop.IsWeight && e.Item.ItemType == ListItemType.Header)
                (e.Item.FindControl("LitHeadWeight") as Literal).Text = "<td align=\"center\"><b>重量Kg</b></td>";
            // 1 shows a member-price column, 2 a points column, and 3 a column named after
            // PointName; any other value adds no price header.
            switch (modelSiteShop.JieSuan)
            {
                case 1:
                    (e.Item.FindControl("LitHeadJieSuan") as Literal).Text = "<td align=\"center\" width=\"80\"><b>会员价</b></td>";
                    break;
                case 2:
                    (e.Item.FindControl("LitHeadJieSuan") as Literal).Text = "<td align=\"center\" width=\"80\"><b>消费积分</b></td>";
                    break;
                case 3:
                    (e.Item.FindControl("LitHeadJieSuan") as Literal).Text = "<td align=\"center\" width=\"80\"><b>消费" + modelSiteUser.PointName + "</b></td>";
                    break;
            }

        }

        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // DataItem is a DataRowView because BindCart binds a DataTable.
            DataRow dr = (e.Item.DataItem as DataRowView).Row;

            if (modelSiteShop.IsPicture)
            {
                string Picture = dr["Picture"].ToString();

                // A picture path whose file does not exist on disk falls back to noimage.gif under
                // the application root.
                if (!System.IO.File.Exists(Server.MapPath(Picture)))
                    Picture = Param.ApplicationRootPath + "/images/noimage.gif";

                // The image is opened only to read its size and is disposed right after NewSize,
                // which frees the file before the markup is built.
                System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath(Picture));
                System.Drawing.Size newsize = new System.Drawing.Size();
                newsize = B_UpLoadPic.NewSize(modelSiteShop.PictureWidth, modelSiteShop.PictureHeight, img.Width, img.Height);
                img.Dispose();

                (e.Item.FindControl("lit_item") as Literal).Text = "<td><table cellpadding=\"4\" cellspacing=\"1\" bgcolor=\"#cccccc\" width=\"" + (modelSiteShop.PictureWidth + 8) + "\" height=\"" + (modelSiteShop.PictureHeight + 8)
                    + "\" align=\"center\"><tr><td align=\"center\" bgcolor=\"#ffffff\"><a href=\"" + Picture + "\" target=\"_blank\"><img src=\"" + Picture + "\" width=\"" + newsize.Width + "\" height=\"" + newsize.Height + "\" border=\"0\"></a></td></tr></table></td>";
            }
            if (modelSiteShop.IsWeight)
                (e.Item.FindControl("LitItemWeight") as Literal).Text = "<td align=\"center\">" + dr["Weight"].ToString() + "</td>";

            // Only JieSuan 1 prefixes the yuan sign to the price and subtotal; 2 and 3 show the
            // bare numbers, and other values leave both cells empty.
            switch (modelSiteShop.JieSuan)
            {
                case 1:
                    (e.Item.FindControl("LitItemJieSuan") as Literal).Text = "<td align=\"center\">￥" + dr["RealPrice"].ToString() + "</td>";
                    (e.Item.FindControl("LitItemXiaoJi") as Literal).Text = "￥" + dr["Subtotal"].ToString();
                    break;
                case 2:
                    (e.Item.FindControl("LitItemJieSuan") as Literal).Text = "<td align=\"center\">" + dr["RealPrice"].ToString() + "</td>";
                    (e.Item.FindControl("LitItemXiaoJi") as Literal).Text = dr["Subtotal"].ToString();
                    break;
                case 3:
                    (e.Item.FindControl("LitItemJieSuan") as Literal).Text = "<td align=\"center\">" + dr["RealPrice"].ToString() + "</td>";
                    (e.Item.FindControl("LitItemXiaoJi") as Literal).Text = dr["Subtotal"].ToString();

                    break;
            }
        }
    }

    /// <summary>
    /// Each string argument goes through int.Parse, so an empty or non-numeric value throws
    /// FormatException.
    /// </summary>
    public string GetInfoUrl(string ModelId, string ColId, string InfoId)
    {
        return bllCreate.GetInfoUrl(false, int.Parse(ModelId), int.Parse(ColId), int.Parse(InfoId));
    }
    /// <summary>
    /// 计算价格
    /// </summary>
    private void CalculationPrice()
    {
        StringBuilder Price = new StringBuilder();
        // The heading label follows JieSuan; other values skip the product total and only the fee
        // parts are written.
        switch (modelSiteShop.JieSuan)
        {
            case 1:
                Price.Append("商品总价：<b><font color=\"#ff6600\">￥" + modelShopOrders.TatalPrice.ToString() + "</font></b>");
                break;
            case 2:
                Price.Append("商品总积分：<b><font color=\"#ff6600\">" + modelShopOrders.TatalPrice.ToString() + "</font></b>");
                break;
            case 3:
                Price.Append("商品总" + modelSiteUser.PointName + "：<b><font color=\"#ff6600\">" + modelShopOrders.TatalPrice.ToString() + "</font></b>");
                break;
        }
        // Each fee is added only when it is nonzero, and fees always carry the yuan sign whatever
        // JieSuan is. With TatalPrice 100, DeliverPrice 12 and DeliverOffersPrice 12 the line
        // reads 100 + 12 - 12.
        if (modelShopOrders.DeliverPrice != 0)
            Price.Append(" <b>+</b> 配送费用：<b><font color=\"#ff6600\">￥" + modelShopOrders.DeliverPrice.ToString() + "</font></b>");

        if (modelShopOrders.DeliverOffersPrice != 0)
            Price.Append(" <b>-</b> 优惠运费：<b><font color=\"green\">￥" + modelShopOrders.DeliverOffersPrice.ToString() + "</font></b>");

        if (modelShopOrders.DeliverInsuredPrice != 0)
            Price.Append(" <b>+</b> 保价费用：<b><font color=\"#ff6600\">￥" + modelShopOrders.DeliverInsuredPrice.ToString() + "</font></b>");

        if (modelShopOrders.OnlinePayPrice != 0)
            Price.Append(" <b>+</b> 在线支付手续费：<b><font color=\"#ff6600\">￥" + modelShopOrders.OnlinePayPrice.ToString() + "</font></b>");

        LitTotalPrice.Text = Price.ToString();
        // The amount due is the stored TatalMoney and is not recomputed from the parts listed
        // above.
        switch (modelSiteShop.JieSuan)
        {
            case 1:
                LitTotalMoney.Text = "实际应付金额：<span style=\"font-size:14px;font-weight:bold;color:#ff6600;\">￥" + modelShopOrders.TatalMoney.ToString() + "</span>";
                break;
            case 2:
                LitTotalMoney.Text = "实际应付积分：<span  style=\"font-size:14px;font-weight:bold;color:#ff6600;\">" + modelShopOrders.TatalMoney.ToString() + "</span>";
                break;
            case 3:
                LitTotalMoney.Text = "实际应付" + modelSiteUser.PointName + "：<span  style=\"font-size:14px;font-weight:bold;color:#ff6600;\">" + modelShopOrders.TatalMoney.ToString() + "</span>";
                break;
        }
    }


    /// <summary>
    /// Each handler acts on the order loaded in Page_Load. The second argument is the new value,
    /// and the third picks the status field that OrderBut checks: 1 for Status, 2 for
    /// PaymentStatus, 3 for DeliverStatus.
    /// </summary>
    protected void CannelOrder_Click(object sender, EventArgs e)
    {
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, -1, 1);
        Function.AdminMsg(1, "<li>成功设置【取消该订单】</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }
    protected void QueRenOrder_Click(object sender, EventArgs e)
    {
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 1, 1);
        Function.AdminMsg(1, "<li>成功设置【确认订单】</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }
    protected void YiJinFuKuan_Click(object sender, EventArgs e)
    {
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 1, 2);
        // UpdateKucun is called only here, right after the payment state is set to 1.
        bllShopOrders.UpdateKucun(modelShopOrders.OrderNum);
        Function.AdminMsg(1, "<li>成功设置【已经付款】</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }
    protected void OrderTuiKuan_Click(object sender, EventArgs e)
    {
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, -1, 2);
        Function.AdminMsg(1, "<li>成功设置【订单退款】</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }
    protected void OrderChuKu_Click(object sender, EventArgs e)
    {
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 1, 3);
        Function.AdminMsg(1, "<li>成功设置【正在出库】</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }
    protected void OrderPeiSong_Click(object sender, EventArgs e)
    {
        // DeliverNumber.aspx records the carrier and tracking number, then sets delivery state 2.
        Response.Redirect("DeliverNumber.aspx?OrderId=" + this.OrderId + "");
    }
    protected void QueRenShouHuo_Click(object sender, EventArgs e)
    {
        // Two separate writes: delivery state 3 first, then Status 2. Status 2 has no case in
        // OrderBut, so it is DeliverStatus 3 that disables the actions.
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 3, 3);
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 2, 1);
        Function.AdminMsg(1, "<li>成功设置【确认收货】</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }
    protected void OrderKuaiDi_Click(object sender, EventArgs e)
    {
        // Hands the order over to OrderKuaiDi.aspx with the same OrderId.
        Response.Redirect("OrderKuaiDi.aspx?OrderId=" + this.OrderId + "");
    }
}
