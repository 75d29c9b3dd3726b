/*
 * Handles the payment result that 99bill sends back. It reads the order type and platform id from
 * the query string, then rebuilds the signing string from the returned fields plus the platform's
 * stored md5 key. It hashes that string with MD5 and compares the digest with signMsg. A match
 * with payResult "10" counts as paid, and for order type 1 the order status is updated. In both
 * outcomes one account record per order number and status is written, and stock is updated on
 * success. The reply is a result and redirect fragment pointing to ShowResult.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
using D.Shop.Model;
using D.Shop.BLL;


public partial class user_shop_Receive99bill : System.Web.UI.Page
{
    /// <summary>
    /// Set to 1 in both branches below, so the reply carries 1 whether or not the payment passed.
    /// </summary>
    int rtnOk = 0;
    string rtnUrl = string.Empty;
    B_ShopOrders bllShopOrders = new B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();
    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    D.Shop.Model.M_ShopPayPlatform modelShopPayPlatform = new D.Shop.Model.M_ShopPayPlatform();
    B_ShopAccounts bllShopAccounts = new B_ShopAccounts();
    D.Shop.Model.M_ShopAccounts modelShopAccounts = new D.Shop.Model.M_ShopAccounts();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    B_PayOnline bllPayOnline = new B_PayOnline();
    /// <summary>
    /// Stays 0 when the value is missing or not an integer. In that case no order status changes
    /// and no Content is set on the account record.
    /// </summary>
    int OrderType = 0;
    /// <summary>
    /// Selects the platform record whose md5 field supplies the signing key. Stays 0 on missing or
    /// bad input.
    /// </summary>
    int PayPlatformId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            modelSite = bllSite.GetModel();

            // Stays empty when no platform record is found, and an empty key fails the check
            // below.
            string key = string.Empty;
            //付款类型1商城商品，2预定商品，3预存款
            if (!string.IsNullOrEmpty(Request.QueryString["OrderType"]))
            {
                try
                {
                    OrderType = int.Parse(Request.QueryString["OrderType"]);
                }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["PayPlatformId"]))
            {
                try
                {
                    PayPlatformId = int.Parse(Request.QueryString["PayPlatformId"]);
                }
                catch { }
            }


            #region 生成signature
            // Each field is read through Request, so it may come from the query string or the
            // form. A field that is absent makes ToString throw.
            string merchantAcctId = Request["merchantAcctId"].ToString().Trim();
            modelShopPayPlatform = bllShopPayPlatform.GetModel(PayPlatformId);
            if (modelShopPayPlatform != null) 
                key = modelShopPayPlatform.md5;
            string version = Request["version"].ToString().Trim();
            string language = Request["language"].ToString().Trim();
            string signType = Request["signType"].ToString().Trim();
            string payType = Request["payType"].ToString().Trim();
            string bankId = Request["bankId"].ToString().Trim();
            string orderId = Request["orderId"].ToString().Trim();
            string orderTime = Request["orderTime"].ToString().Trim();
            string orderAmount = Request["orderAmount"].ToString().Trim();
            string dealId = Request["dealId"].ToString().Trim();
            string bankDealId = Request["bankDealId"].ToString().Trim();
            string dealTime = Request["dealTime"].ToString().Trim();
            string payAmount = Request["payAmount"].ToString().Trim();
            string fee = Request["fee"].ToString().Trim();
            string ext1 = Request["ext1"].ToString().Trim();
            string ext2 = Request["ext2"].ToString().Trim();
            string payResult = Request["payResult"].ToString().Trim();
            string errCode = Request["errCode"].ToString().Trim();
            string signMsg = Request["signMsg"].ToString().Trim();

            // The appendParam calls run in this fixed order and end with the key, so reordering
            // them changes the string that is hashed and therefore the digest.
            string merchantSignMsgVal = "";
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "merchantAcctId", merchantAcctId);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "version", version);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "language", language);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "signType", signType);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "payType", payType);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "bankId", bankId);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "orderId", orderId);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "orderTime", orderTime);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "orderAmount", orderAmount);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "dealId", dealId);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "bankDealId", bankDealId);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "dealTime", dealTime);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "payAmount", payAmount);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "fee", fee);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "ext1", ext1);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "ext2", ext2);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "payResult", payResult);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "errCode", errCode);
            merchantSignMsgVal = bllPayOnline.appendParam(merchantSignMsgVal, "key", key);

            // The comparison below upper-cases both sides, so a digest in either letter case
            // matches.
            string merchantSignMsg = bllPayOnline.GetMD5(merchantSignMsgVal, "utf-8");
            #endregion

            // All four conditions must hold: a platform record, a non-empty key, matching digests
            // and payResult "10". Anything else takes the failure branch.
            if (modelShopPayPlatform != null && !string.IsNullOrEmpty(key) && signMsg.ToUpper() == merchantSignMsg.ToUpper() && payResult.Equals("10"))
            {
                modelShopAccounts.PayStatus = 1;
                rtnOk = 1;
                rtnUrl = modelSite.Domain + "/user/shop/ShowResult.aspx?form=99bill" + "&msg=true";
                // Only order type 1 changes order status here; types 2 and 3 pass through the
                // switch with no action.
                switch (OrderType)
                {
                    case 1:
                        // Guarded by Exists(orderId, 1), the same check that later decides whether
                        // a paid record is written. Once a paid record exists, a repeated notice
                        // skips these status updates.
                        if (!bllShopAccounts.Exists(orderId, 1))
                        {
                            bllShopOrders.UpdateOrderStatus(orderId, 1, 1);
                            bllShopOrders.UpdateOrderStatus(orderId, 1, 2);
                        }
                        break;
                }
            }
            else
            {
                modelShopAccounts.PayStatus = 0;
                rtnOk = 1;
                rtnUrl = modelSite.Domain + "/user/shop/ShowResult.aspx?form=99bill" + "&msg=false";
            }

            #region 记录支付帐户
            // Keyed on the order number and this outcome's status. A paid record and a failed
            // record can therefore both exist for one order, but each is written only once.
            if (!bllShopAccounts.Exists(orderId, modelShopAccounts.PayStatus))
            {
                int userid = 0;
                string username = string.Empty;
                // The user comes from the current login, if there is one. Without one, the record
                // keeps user id 0 and an empty name.
                modelUser = bllUser.GetLoginModel();
                if (modelUser != null)
                {
                    userid = modelUser.UserId;
                    username = modelUser.UserName;
                }

                modelShopAccounts.UserId = userid;
                modelShopAccounts.UserName = username;
                modelShopAccounts.OrderNum = orderId;
                modelShopAccounts.OrderType = OrderType;
                modelShopAccounts.PayType = 2;
                // Stores the raw orderAmount parsed as a decimal; ShowResult divides the same
                // field by 100 for display.
                modelShopAccounts.Price = decimal.Parse(orderAmount);
                modelShopAccounts.PayBank = bankId;
                modelShopAccounts.MoneyType = "";
                modelShopAccounts.PayPlatform = modelShopPayPlatform.Name;
                switch (OrderType)
                {
                    case 1:
                    case 2:
                        modelShopAccounts.Content = "支付订单";
                        break;
                    case 3:
                        modelShopAccounts.Content = "在线支付";
                        break;
                }
                modelShopAccounts.AddTime = DateTime.Now;
                bllShopAccounts.Add(modelShopAccounts);

                // Stock is updated only together with a newly written paid record, so a repeated
                // success notice does not change stock again.
                if (modelShopAccounts.PayStatus == 1)
                    bllShopOrders.UpdateKucun(orderId);
            }
            #endregion

            // Reply has a result tag and a redirect URL tag, for example
            // <result>1</result><redirecturl>…ShowResult.aspx?form=99bill&msg=true</redirecturl>.
            Response.Write("<result>" + rtnOk + "</result><redirecturl>" + rtnUrl + "</redirecturl>");
        }
    }
}
