/*
 * Shows one shop order to its logged-in owner and lets them cancel it, pay online or confirm
 * receipt. Page_Load looks up the order from the OrderNum query value and compares its owner with
 * the current user on every request. On first load, GetShow fills the detail literals, sets button
 * visibility and calls CalculationPrice, and BindCart binds the order's items to RepCart.
 * RepCart_ItemDataBound adds optional picture, weight and settlement columns, driven by the shop
 * settings loaded in Page_Load. The click handlers act on the order model loaded earlier in the
 * same request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.Common;
using System.Text;
using System.Data;
using System.IO;

/// <summary>
/// 查看订单
/// </summary>
public class user_shop_ShowOrders : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.WebControls.Literal LitOrderNum;
    protected System.Web.UI.WebControls.Literal LitStatus;
    protected System.Web.UI.WebControls.Literal LitPaymentStatus;
    protected System.Web.UI.WebControls.Literal LitDeliverStatus;
    protected System.Web.UI.WebControls.Literal LitAddTime;
    protected System.Web.UI.WebControls.Literal LitAreaValue;
    protected System.Web.UI.WebControls.Literal LitUser;
    protected System.Web.UI.WebControls.Literal LitEmail;
    protected System.Web.UI.WebControls.Literal LitAddress;
    protected System.Web.UI.WebControls.Literal LitZipCode;
    protected System.Web.UI.WebControls.Literal LitTel;
    protected System.Web.UI.WebControls.Literal LitGoodTime;
    protected System.Web.UI.WebControls.Literal LitPaymentType;
    protected System.Web.UI.WebControls.Literal LitDeliverType;
    protected System.Web.UI.WebControls.Literal LitOutTreatment;
    protected System.Web.UI.WebControls.Literal LitContent;
    protected System.Web.UI.WebControls.Repeater RepCart;
    protected System.Web.UI.WebControls.Literal LitTotalPrice;
    protected System.Web.UI.WebControls.Literal LitTotalMoney;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button QueRenShouHuo;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Each request starts with these page fields newly built, so the models below are filled again
    /// by Page_Load before any handler reads them.
    /// </summary>
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    /// <summary>
    /// Stays empty when the query has no OrderNum, and the empty string is then passed to the order
    /// lookup.
    /// </summary>
    string OrderNum = string.Empty; //订单号
    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();
    D.Shop.BLL.B_ShopOrderItem bllShopOrderItem = new D.Shop.BLL.B_ShopOrderItem();
    D.Shop.BLL.B_SiteShop bllSiteShop = new D.Shop.BLL.B_SiteShop();
    D.Shop.Model.M_SiteShop modelSiteShop = new D.Shop.Model.M_SiteShop();
    /// <summary>
    /// Set from the loaded order and used by BindCart to fetch that order's items.
    /// </summary>
    int OrderId = 0;
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.Shop.BLL.B_ShopPaymentType bllShopPaymentType = new D.Shop.BLL.B_ShopPaymentType();
    D.Shop.Model.M_ShopPaymentType modelShopPaymentType = new D.Shop.Model.M_ShopPaymentType();
    D.Shop.BLL.B_ShopDeliverType bllShopDeliverType = new D.Shop.BLL.B_ShopDeliverType();
    D.Shop.Model.M_ShopDeliverType modelShopDeliverType = new D.Shop.Model.M_ShopDeliverType();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    /// <summary>
    /// Typed access to the request's profile and application objects through the current context.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before GetLoginModel, so the user model read next belongs to a
        // checked session.
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        // The shop settings (picture, weight, settlement mode) and site user settings (point name)
        // are read here because both the repeater binding and the price text depend on them.
        modelSiteShop = bllSiteShop.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["OrderNum"]))
        {
            try { OrderNum = Request.QueryString["OrderNum"]; }
            catch { }
        }
        // The lookup and the owner comparison sit outside the postback branch, so they run again
        // before every button click handler.
        modelShopOrders = bllShopOrders.GetModel(OrderNum);
        if (modelShopOrders == null || modelShopOrders.UserId != modelUser.UserId) D.Common.Function.UserMsg(0, "<li>订单不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        OrderId = modelShopOrders.OrderId;
        // Controls are filled only on first load; on postback their values come back from view
        // state and the handlers run instead.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            GetShow();
            BindCart();

        }
    }

    /// <summary>
    /// 获取详细
    /// </summary>
    private void GetShow()
    {
        LitOrderNum.Text = modelShopOrders.OrderNum;  //订单号
        // The three status numbers are converted to strings and turned into display text by static
        // helpers of the order business class.
        LitStatus.Text = D.Shop.BLL.B_ShopOrders.GetOrderStatus(modelShopOrders.Status.ToString());//订单状态
        LitPaymentStatus.Text = D.Shop.BLL.B_ShopOrders.GetPaymentStatus(modelShopOrders.PaymentStatus.ToString());  //付款状态
        LitDeliverStatus.Text = D.Shop.BLL.B_ShopOrders.GetDeliverStatus(modelShopOrders.DeliverStatus.ToString());  //发货状态
        LitAddTime.Text = modelShopOrders.AddTime.ToString();
        // Takes the part before '=' from each of the first three comma segments and joins them;
        // for example "A=1,B=2,C=3" gives "ABC". AreaValue must have at least three segments, or
        // the index throws.
        LitAreaValue.Text = modelShopOrders.AreaValue.Split(',')[0].Split('=')[0] + modelShopOrders.AreaValue.Split(',')[1].Split('=')[0] + modelShopOrders.AreaValue.Split(',')[2].Split('=')[0]; //收货地区
        // Free-text order fields are HTML-encoded before going into Literal controls, which output
        // their text as raw markup.
        LitUser.Text = HttpUtility.HtmlEncode(modelShopOrders.Consignee);  //收货人
        LitEmail.Text = HttpUtility.HtmlEncode(modelShopOrders.Email);
        LitAddress.Text = HttpUtility.HtmlEncode(modelShopOrders.Address); //收货地址
        LitZipCode.Text = HttpUtility.HtmlEncode(modelShopOrders.Zipcode); //收货地址邮编
        LitTel.Text = HttpUtility.HtmlEncode(modelShopOrders.Tel);         //收货地址电话
        LitGoodTime.Text = HttpUtility.HtmlEncode(modelShopOrders.DeliverTime);  //期望到货时间
        LitOutTreatment.Text = HttpUtility.HtmlEncode(modelShopOrders.OutTreatment);//缺货处理
        LitContent.Text = HttpUtility.HtmlEncode(modelShopOrders.Content);  //备注
        //支付方式
        int PaymentTypeId = modelShopOrders.PaymentTypeId;
        // When no payment type is found, the name stays empty and Button2 and Button3 both stay
        // visible.
        modelShopPaymentType = bllShopPaymentType.GetModel(PaymentTypeId);
        if (modelShopPaymentType != null)
        {
            LitPaymentType.Text = modelShopPaymentType.Name;
            // Class 1 hides Button2, class 2 hides Button3, and any other class hides both.
            switch (modelShopPaymentType.ClassId)
            {
                case 1:
                    Button2.Visible = false;//银行汇款
                    break;
                case 2:
                    Button3.Visible = false;//在线付款
                    break;
                default:
                    Button2.Visible = false;
                    Button3.Visible = false;
                    break;

            }
        }
        //配送方式
        int DeliverTypeId = modelShopOrders.DeliverTypeId;
        modelShopDeliverType = bllShopDeliverType.GetModel(DeliverTypeId);
        if (modelShopDeliverType != null)
            LitDeliverType.Text = modelShopDeliverType.Name;
        // A delivery number, when present, is appended after the delivery type name.
        if (modelShopOrders.DeliverNumber.Length > 0)
            LitDeliverType.Text += " 【货运单号：" + modelShopOrders.DeliverNumber + "】";
        // Cancelled (-1) and completed (2) orders hide all four action buttons; other statuses
        // keep the visibility set by the payment switch above.
        switch (modelShopOrders.Status)//订单状态
        {
            case -1: //已经取消
                QueRenShouHuo.Visible = false;
                Button1.Visible = false;
                Button2.Visible = false;
                Button3.Visible = false;
                break;
            case 2://已完成
                Button1.Visible = false;
                Button2.Visible = false;
                Button3.Visible = false;
                QueRenShouHuo.Visible = false;
                break;
        }
        // Called from GetShow, so the price text is built only on first load along with the other
        // details.
        CalculationPrice();
    }
    /// <summary>
    /// 绑定订单商品列表
    /// </summary>
    private void BindCart()
    {
        // After DataBind the repeater has built its items, so the table is cleared and disposed
        // right away.
        DataTable dt = bllShopOrderItem.GetList(OrderId);
        RepCart.DataSource = dt;
        RepCart.DataBind();
        dt.Clear();
        dt.Dispose();
    }
    /// <summary>
    /// Header and item cells are built from the same three settings, so the optional picture,
    /// weight and settlement columns always appear in pairs and the columns line up.
    /// </summary>
    protected void RepCart_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        //表头
        if (e.Item.ItemType == ListItemType.Header)
        {
            //图片
            if (modelSiteShop.IsPicture)
                (e.Item.FindControl("lit_head") as Literal).Text = "<td width=\"" + (modelSiteShop.PictureWidth + 20) + "\" align=\"center\"><b>商品图片</b></td>";
            //重量
            if (modelSiteShop.IsWeight && e.Item.ItemType == ListItemType.Header)
                (e.Item.FindControl("LitHeadWeight") as Literal).Text = "<td align=\"center\"><b>重量Kg</b></td>";
            //结算方式
            switch (modelSiteShop.JieSuan)
            {
                // JieSuan picks the settlement column title: 1 member price, 2 points, 3 the
                // site's own PointName; any other value leaves the header cell empty.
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
        //表体
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // Each row is bound from a DataRowView, because the data source is the DataTable from
            // BindCart.
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            if (modelSiteShop.IsPicture)
            {
                string imagurl = dr["Picture"].ToString();
                // A missing picture file falls back to the no-image graphic under the application
                // root.
                if (!File.Exists(Server.MapPath(imagurl)))
                    imagurl = Param.ApplicationRootPath + "/images/noimage.gif";
                // The image is loaded only to read its real size and is disposed right after; for
                // example, PictureWidth 100 gives a 120-wide header cell and a 108-wide frame.
                System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath(imagurl));//获取图片
                System.Drawing.Size size = new System.Drawing.Size();
                // NewSize gets the configured box and the image's real width and height, and its
                // result becomes the img tag's width and height.
                size = D.BLL.B_UpLoadPic.NewSize(modelSiteShop.PictureWidth, modelSiteShop.PictureHeight, img.Width, img.Height);
                img.Dispose();
                (e.Item.FindControl("lit_item") as Literal).Text = "<td><table cellpadding=\"4\" cellspacing=\"1\" bgcolor=\"#cccccc\" width=\"" + (modelSiteShop.PictureWidth + 8) + "\" height=\"" + (modelSiteShop.PictureHeight + 8) + "\" align=\"center\"><tr><td align=\"center\" bgcolor=\"#ffffff\"><a href=\"" + imagurl + "\" target=\"_blank\"><img src=\"" + imagurl + "\" width=\"" + size.Width + "\" height=\"" + size.Height + "\" border=\"0\"></a></td></tr></table></td>";
            }
            //重量
            if (modelSiteShop.IsWeight)
                (e.Item.FindControl("LitItemWeight") as Literal).Text = "<td align=\"center\">" + dr["Weight"].ToString() + "</td>";
            //结算方式
            switch (modelSiteShop.JieSuan)
            {
                // Mode 1 prefixes unit price and subtotal with ￥; modes 2 and 3 show the bare
                // numbers; any other mode leaves both literals unset.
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
    /// 查找相关栏目
    /// </summary>
    public string GetInfoUrl(string ModelId, string ColId, string InfoId)
    {
        // Each argument goes through int.Parse, so a null or non-numeric string throws instead of
        // giving a URL.
        return bllCreate.GetInfoUrl(int.Parse(ModelId), int.Parse(ColId), int.Parse(InfoId));

    }
    /// <summary>
    /// 计算价格
    /// </summary>
    private void CalculationPrice()
    {
        // Builds the price line as a sum: goods total, then plus delivery, minus delivery
        // discount, plus insurance and plus online payment fee. For example, with mode 1, total
        // 100, delivery 10 and the rest 0, it reads "商品总价：￥100 + 配送费用：￥10".
        System.Text.StringBuilder strPrice = new System.Text.StringBuilder();
        switch (modelSiteShop.JieSuan)
        {
            // The goods-total label and unit follow the settlement mode; any mode other than 1 to
            // 3 adds no total part.
            case 1: //会员价
                strPrice.Append("商品总价：<b><font color=\"#ff6600\">￥" + modelShopOrders.TatalPrice.ToString() + "</font></b>");
                break;
            case 2: //积分价
                strPrice.Append("商品总积分：<b><font color=\"#ff6600\">" + modelShopOrders.TatalPrice.ToString() + "</font></b>");
                break;
            case 3: //自定义货币
                strPrice.Append("商品总" + modelSiteUser.PointName + "：<b><font color=\"#ff6600\">" + modelShopOrders.TatalPrice.ToString() + "</font></b>");
                break;
        }
        //配送费用
        if (modelShopOrders.DeliverPrice != 0)
            strPrice.Append(" <b>+</b> 配送费用：<b><font color=\"#ff6600\">￥" + modelShopOrders.DeliverPrice.ToString() + "</font></b>");
        //优惠运费
        if (modelShopOrders.DeliverOffersPrice != 0)
            strPrice.Append(" <b>-</b> 优惠运费：<b><font color=\"green\">￥" + modelShopOrders.DeliverOffersPrice.ToString() + "</font></b>");
        //保价费用
        if (modelShopOrders.DeliverInsuredPrice != 0)
            strPrice.Append(" <b>+</b> 保价费用：<b><font color=\"#ff6600\">￥" + modelShopOrders.DeliverInsuredPrice.ToString() + "</font></b>");
        //在线支付手续费
        if (modelShopOrders.OnlinePayPrice != 0)
            strPrice.Append(" <b>+</b> 在线支付手续费：<b><font color=\"#ff6600\">￥" + modelShopOrders.OnlinePayPrice.ToString() + "</font></b>");
        // The payable amount below is TatalMoney read from the order, not worked out from the
        // parts listed above.
        LitTotalPrice.Text = strPrice.ToString();
        switch (modelSiteShop.JieSuan)
        {
            case 1: //会员价
                LitTotalMoney.Text = "实际应付金额：<span class=\"totalText\">￥" + modelShopOrders.TatalMoney.ToString() + "</span>";
                break;
            case 2://按积分结算
                LitTotalMoney.Text = "实际应付积分：<span class=\"totalText\">" + modelShopOrders.TatalMoney.ToString() + "</span>";
                break;
            case 3://按自定义货币结算
                LitTotalMoney.Text = "实际应付" + modelSiteUser.PointName + "：<span class=\"totalText\">" + modelShopOrders.TatalMoney.ToString() + "</span>";
                break;
        }
    }

    /// <summary>
    /// 取消订单
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Status -1 is the value GetShow treats as cancelled, hiding all buttons on the next view.
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, -1, 1);
        Function.UserMsg(1, "<li>成功取消该订单</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }

    /// <summary>
    /// 网上支付
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Passing true ends the response, so nothing after the redirect runs.
        Response.Redirect("PayPlatform.aspx?OrderNum=" + modelShopOrders.OrderNum + "&OrderType=1", true);
    }
    /// <summary>
    /// 确认收货
    /// </summary>
    protected void QueRenShouHuo_Click(object sender, EventArgs e)
    {
        // Two updates in order: first with 3 and 3, then with 2 and 1, the same third argument the
        // cancel handler uses; 2 is the status GetShow treats as completed.
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 3, 3);
        bllShopOrders.UpdateOrderStatus(modelShopOrders.OrderNum, 2, 1);
        Function.UserMsg(1, "<li>确认收货</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
    }
}
