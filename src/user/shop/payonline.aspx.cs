/*
 * Shows the confirmation page for a user's online top-up payment. Page_Load reads the amount and
 * the payment platform id from the query string and shows an error for an invalid amount or an
 * unknown platform. On first load it builds an order number from the shop's prefix plus
 * Function.GetFileName, adds the platform's percentage fee to the amount, and renders the output
 * of B_PayOnline.GetPayOnline for that platform and order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Shop.BLL;
using D.Shop.Model;
using D.Model;
using System.Web.SessionState;

public partial class user_shop_payonline : System.Web.UI.Page,IRequiresSessionState
{
    B_User bllUser= new B_User();
    M_User modelUser=new M_User();

    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    M_ShopPayPlatform modelShopPayPlatform = new M_ShopPayPlatform();

    B_PayOnline bllPayOnline=new B_PayOnline();

    M_SiteShop modelSiteShop = new M_SiteShop();
    B_SiteShop bllSiteShop = new B_SiteShop();


    /// <summary>
    /// Requested amount before the fee; it stays 0 when the money parameter is missing or not a
    /// number.
    /// </summary>
    private decimal money;
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();//检测用户是否登录
        modelUser = bllUser.GetLoginModel();//获取用户登录的Model

        modelSiteShop = bllSiteShop.GetModel();

        //判断充值金额
        if (!String.IsNullOrEmpty(Request.QueryString["money"]))
        {
            try
            {
                // A malformed amount leaves money at 0, and that value is what CheckPrice then
                // tests.
                money = decimal.Parse(Request.QueryString["money"]);
            }
            catch { }
        }

        if (!Function.CheckPrice(money.ToString()))
        {
            Function.UserMsg(0, "<li>请输入正确的金额</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        //支付平台ID
        if (!String.IsNullOrEmpty(Request.QueryString["platformId"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["platformId"]);
            }
            catch { }
        }

        //根据支付平台ID获取相关数据
        modelShopPayPlatform = bllShopPayPlatform.GetModel(Id);
        // GetModel returning null, for an unknown or zero platform id, triggers the error message.
        if (modelShopPayPlatform == null)
        {
            Function.UserMsg(0, "<li>支付平台不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            //生成订单号
            string onlineOrderId = modelSiteShop.OnlinePayPrefixNum + Function.GetFileName();

            Litplatform.Text = modelShopPayPlatform.Name;
            LitMoney.Text = money.ToString();
            LitOrderId.Text = onlineOrderId;
            LitCommissionCharge.Text = modelShopPayPlatform.CommissionCharge.ToString() + "%";
            // The fee is a percentage of the amount: money 100 with CommissionCharge 2 gives 100 +
            // 100*2/100 = 102, shown as 102.00.
            decimal TrueMoney = money + money * modelShopPayPlatform.CommissionCharge / 100;
            LitTrueMoney.Text =TrueMoney.ToString("0.00");
            // Passes the platform id, the order number, the fee-inclusive amount, the constant 3,
            // the user id and the amount without the fee; both amounts use two decimals.
            LitPayOnline.Text = bllPayOnline.GetPayOnline(Id, onlineOrderId, TrueMoney.ToString("0.00"), 3, modelUser.UserId, money.ToString("0.00"));
        }
    }

    #region ==========asp.net 2.0 中default.aspx.cs头部需要添加如下代码==========
    /// <summary>
    /// Returns the request's profile typed as DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }
    /// <summary>
    /// Returns the HttpApplication of the current request.
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion
}
