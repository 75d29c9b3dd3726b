/*
 * Shows the order-complete step for an unpaid order and, depending on its payment type, either
 * renders the online payment markup or offers payment from the user's balance or points. Page_Load
 * loads the order named by OrderNum and sends the visitor home if the order is missing, already
 * paid, or owned by another member; for member orders it keeps the logged-in user in modelUser.
 * Button1_Click also reads the sender's ID for Button2 and Button3 and relies on that state. It
 * adds an account record, deducts the amount, marks the order paid and reviewed, and logs the
 * change in the user account log.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;
using D.Model;
using D.BLL;
using D.Shop.BLL;
using D.Shop.Model;

public partial class user_shop_shoppingdone : System.Web.UI.UserControl
{
    string OrderNum = string.Empty;
    B_ShopOrders bllShopOrders = new B_ShopOrders();
    M_ShopOrders modelShopOrders = new M_ShopOrders();
    B_ShopPaymentType bllShopPaymentType = new B_ShopPaymentType();
    M_ShopPaymentType modelShopPaymentType = new M_ShopPaymentType();
    B_PayOnline bllPayOnline = new B_PayOnline();
    B_User bllUser = new B_User();
    /// <summary>
    /// Stays null for guest orders, which hides the balance and points panels and makes the click
    /// handler redirect home.
    /// </summary>
    M_User modelUser;
    B_ShopAccounts bllShopAccounts = new B_ShopAccounts();
    M_ShopAccounts modelShopAccounts = new M_ShopAccounts();
    B_UserAccount bllUserAccount = new B_UserAccount();
    B_SiteShop bllSiteShop = new B_SiteShop();
    M_SiteShop modelSiteShop = new M_SiteShop();
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    /// <summary>
    /// Stays 0 for guest orders and is passed to GetPayOnline as the paying user.
    /// </summary>
    int UserId = 0;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["OrderNum"]))
        {
            try { OrderNum = Request.QueryString["OrderNum"]; }
            catch { }
        }
        // Runs on every request, postbacks included, so the click handler sees the order and user
        // loaded freshly in this request.
        modelShopOrders = bllShopOrders.GetModel(OrderNum);
        modelSiteShop = bllSiteShop.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        if (modelShopOrders != null)
        {
            // Response.Redirect with true ends the request, so the code below runs only for unpaid
            // orders.
            if (modelShopOrders.PaymentStatus == 1)//是否已支付
                Response.Redirect(Param.ApplicationRootPath + "/", true);
            // Orders with UserId 0 skip the owner check, and modelUser stays null.
            if (modelShopOrders.UserId != 0)//如果是会员购买
            {
                // The comparison below sends anyone other than the buyer home.
                modelUser = bllUser.GetLoginModel();//得到用户信息
                UserId = modelUser.UserId;
                if (modelShopOrders.UserId != modelUser.UserId)//当前用户非下单用户
                    Response.Redirect(Param.ApplicationRootPath + "/", true);
            }
        }
        else
        { Response.Redirect(Param.ApplicationRootPath + "/", true); }
        if (!Page.IsPostBack)
        {
            LitOrderNum.Text = modelShopOrders.OrderNum;
            // JieSuan chooses how the total is labelled: 1 as money, 2 as points, 3 with the
            // site's point name and unit. Other values leave the label empty.
            switch (modelSiteShop.JieSuan)
            {
                case 1: LitTatalMoney.Text = "本次交易金额：￥" + modelShopOrders.TatalMoney.ToString("0.00"); break;
                case 2: LitTatalMoney.Text = "本次交易积分：" + modelShopOrders.TatalMoney.ToString("0.00") + "分"; break;
                case 3: LitTatalMoney.Text = "本次交易" + modelSiteUser.PointName + "：￥" + modelShopOrders.TatalMoney.ToString("0.00") + modelSiteUser.PointUnit; break;
                default: break;
            }
            int PayTypeId = modelShopOrders.PaymentTypeId;
            modelShopPaymentType = bllShopPaymentType.GetModel(PayTypeId);
            if (modelShopPaymentType != null)
            {
                // Class 1 renders the gateway markup for the order's stored platform, using order
                // type 1. Classes 2 and 5 show the balance or points panel only for members. Other
                // classes add nothing.
                switch (modelShopPaymentType.ClassId)
                {
                    case 1: //在线支付
                        PayOnline.Visible = true;
                        LitPayOnline.Text = bllPayOnline.GetPayOnline(modelShopOrders.PayPlatformId,
                            modelShopOrders.OrderNum, modelShopOrders.TatalMoney.ToString(), 1, UserId, modelShopOrders.TatalMoney.ToString());
                        break;
                    case 2://余额支付
                        if (modelUser != null)//登录用户
                        {
                            YuE.Visible = true;
                            LitMoney.Text = "￥" + modelUser.Money;
                            // With Money 100, a total of 80 shows Button1, while a total of 120
                            // hides it and shows the shortfall message.
                            if (modelUser.Money >= modelShopOrders.TatalMoney)
                            {
                                Button1.Visible = true;
                                LitMoneyInfo.Visible = false;
                            }
                            else
                            {
                                Button1.Visible = false;
                                LitMoneyInfo.Visible = true;
                                LitMoneyInfo.Text = "<font color=\"red\"><b>您的余额不足，暂不能使用余额支付</b></font>";
                            }
                        }
                        break;
                    case 5://积分支付
                        if (modelUser != null)//登录用户
                        {
                            JiFen.Visible = true;
                            LitIntegral.Text = modelUser.Integral.ToString() + "分";
                            // Integral is converted so that it compares with the decimal total:
                            // 500 points cover 500.00 but not 500.01.
                            if (Convert.ToDecimal(modelUser.Integral) >= modelShopOrders.TatalMoney)
                            {
                                Button2.Visible = true;
                                LitIntegralInfo.Visible = false;
                            }
                            else
                            {
                                Button2.Visible = false;
                                LitIntegralInfo.Visible = true;
                                LitIntegralInfo.Text = "<font color=\"red\"><b>您的积分不足，暂不能使用积分支付</b></font>";
                            }
                        }
                        break;
                    default: break;
                }
            }
            LitInfo.Text = "<a href=\"" +
            Param.ApplicationRootPath + "/\">返回首页</a> <span style=\"margin-left:20px;\"><a href=\"../main.aspx\">进入用户中心</a></span>";
        }
    }

    /// <summary>
    /// One handler serves the payment buttons and tells them apart by lower-case control ID.
    /// Nothing is changed for a visitor without a loaded member.
    /// </summary>
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        if (modelUser != null)
        {
            decimal OrderPrice = modelShopOrders.TatalMoney;
            decimal PayOff = 0;//账户余额、积分、点数
            // PayOff holds the funds that match the button. An unknown ID leaves it at 0, so only
            // a zero-priced order would pass the check below.
            switch (((Button)sender).ID.ToLower())
            {
                case "button1": PayOff = modelUser.Money; break;
                case "button2": PayOff = Convert.ToDecimal(modelUser.Integral); break;
                case "button3": PayOff = modelUser.Point; break;
                default: break;
            }
            if (PayOff >= OrderPrice)
            {
                modelShopAccounts.UserId = modelUser.UserId;
                modelShopAccounts.UserName = modelUser.UserName;
                modelShopAccounts.OrderNum = OrderNum;
                modelShopAccounts.OrderType = 1;
                modelShopAccounts.PayType = 1;
                // PayStatus 1 is shown as success by PayStatus in ShopAccountsList.
                modelShopAccounts.PayStatus = 1;
                modelShopAccounts.Price = OrderPrice;
                modelShopAccounts.PayBank = "虚拟货币";
                modelShopAccounts.MoneyType = "人民币";
                switch (((Button)sender).ID.ToLower())
                {
                    case "button1": modelShopAccounts.PayPlatform = "余额支付"; break;
                    case "button2": modelShopAccounts.PayPlatform = "积分支付"; break;
                    case "button3": modelShopAccounts.PayPlatform = modelSiteUser.PointName + "支付"; break;
                    default: break;
                }
                modelShopAccounts.Content = "支付订单";
                modelShopAccounts.AddTime = DateTime.Now; ;

                // The steps run in this order: record, deduction, order status, then log. The log
                // amounts below are computed from modelUser as it was read before the deduction.
                bllShopAccounts.Add(modelShopAccounts);
                switch (((Button)sender).ID.ToLower())
                {
                    case "button1": bllUser.AddMoney(-OrderPrice, modelUser.UserId); break;
                    // The cast truncates the price for points, so a total of 80.50 deducts 80
                    // points.
                    case "button2": bllUser.AddIntegral(-(int)OrderPrice, 0, modelUser.UserId); break;
                    case "button3": bllUser.AddIntegral(0, -OrderPrice, modelUser.UserId); break;
                    default: break;
                }
                // Same two status updates the Alipay notification makes for order type 1.
                bllShopOrders.UpdateOrderStatus(OrderNum, 1, 1);//修改订单支付状态
                bllShopOrders.UpdateOrderStatus(OrderNum, 1, 2);//修改订单审核状态
                switch (((Button)sender).ID.ToLower())
                {
                    // The log passes the change and the resulting balance. For example, Money 100
                    // and a price of 80 log -80 and 80, while the other balances pass through
                    // unchanged.
                    case "button1": bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, 0, modelUser.Integral, 0, modelUser.Point, -OrderPrice, modelUser.Money - OrderPrice, 0, "支付订单费用：" + OrderNum, "Orders", DateTime.Now); break;
                    case "button2": bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, -(int)OrderPrice, modelUser.Integral - (int)OrderPrice, 0, modelUser.Point, 0, modelUser.Money, 0, "支付订单费用：" + OrderNum, "Orders", DateTime.Now); break;
                    case "button3": bllUserAccount.AddLoginAccount(modelUser.UserId, modelUser.UserName, 0, modelUser.Integral, -OrderPrice, modelUser.Point - OrderPrice, 0, modelUser.Money, 0, "支付订单费用：" + OrderNum, "Orders", DateTime.Now); break;
                    default: break;
                }
                switch (((Button)sender).ID.ToLower())
                {
                    // UserMsg gets 1 here for success and 0 in the shortfall branch below.
                    case "button1": Function.UserMsg(1, "<li>成功使用余额支付订单费用</li><li><a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a></li>"); break;
                    case "button2": Function.UserMsg(1, "<li>成功使用积分支付订单</li><li><a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a></li>"); break;
                    case "button3": Function.UserMsg(1, "<li>成功使用" + modelSiteUser.PointName + "支付订单</li><li><a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a></li>"); break;
                    default: break;
                }
            }
            else
            {
                switch (((Button)sender).ID.ToLower())
                {
                    case "button1": Function.UserMsg(0, "<li>剩余金额不足</li><li><a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a></li>"); break;
                    case "button2": Function.UserMsg(0, "<li>剩余积分不足</li><li><a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a></li>"); break;
                    case "button3": Function.UserMsg(0, "<li>剩余" + modelSiteUser.PointName + "不足</li><li><a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a></li>"); break;
                    default: break;
                }
            }
        }
        else
        {
            // Guests, and visitors with no member loaded, are sent home instead of paying.
            Response.Redirect(Param.ApplicationRootPath + "/", true);
        }
    }
}
