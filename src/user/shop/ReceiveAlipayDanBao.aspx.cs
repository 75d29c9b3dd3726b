/*
 * Shows the outcome when a buyer returns from Alipay with query parameters. The body value carries
 * the user id, platform id and order type joined by underscores. The platform's md5 field supplies
 * the partner and the key, and Com.Alipay.Notify checks the whole sorted parameter set against
 * notify_id and sign. When the check passes and the trade status is a paid one, the order is
 * marked (type 1) or the user's balance is credited (type 3). One paid account record is then
 * written for the order number and success is shown; otherwise the page shows failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Shop.BLL;
using D.Common;


public partial class user_shop_ReceiveAlipayDanBao : System.Web.UI.Page
{
    
    B_ShopOrders bllShopOrders = new B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();
    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    D.Shop.Model.M_ShopPayPlatform modelShopPayPlatform = new D.Shop.Model.M_ShopPayPlatform();
    B_ShopAccounts bllShopAccounts = new B_ShopAccounts();
    D.Shop.Model.M_ShopAccounts modelShopAccounts = new D.Shop.Model.M_ShopAccounts();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_User bllUser = new D.BLL.B_User();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        this.Page.Title = "支付宝在线支付结果页—powered by ObriLin";
        CssName.Attributes.Add("href", "../css/css.css");
        // All query parameters, sorted by key, go to the verifier. A request with none sets only
        // the title and stylesheet and does nothing further.
        SortedDictionary<string, string> sPara = GetRequestGet();
        if (sPara.Count > 0)//判断是否有带返回参数
        {
            //判断是充值还是购买
            string body = Request.QueryString["body"];
            // Without a body value, the page leaves the result controls untouched.
            if (!string.IsNullOrEmpty(body))
            {
                int userid = 0;
                int payplatformid = 0;
                int ordertype = 0;
                try
                {
                    // A body of "12_3_1" gives user 12, platform 3 and order type 1. Each part
                    // falls back to 0 when it is missing or not an integer.
                    userid = int.Parse(body.Split('_')[0]);
                }
                catch { }
                try
                {
                    payplatformid = int.Parse(body.Split('_')[1]);
                }
                catch { }
                try
                {
                    ordertype = int.Parse(body.Split('_')[2]);
                }
                catch { }
                modelShopPayPlatform = bllShopPayPlatform.GetModel(payplatformid);
                Com.Alipay.Notify aliNotify = new Com.Alipay.Notify();
                // md5 holds two values joined by '|': index 0 is used as the partner and index 1
                // as the key.
                aliNotify._key = modelShopPayPlatform.md5.Split('|')[1];
                aliNotify._partner = modelShopPayPlatform.md5.Split('|')[0];
                aliNotify._input_charset = "utf-8";
                aliNotify._sign_type = "MD5";
                // Both the signature check and a paid status are required. A verified but unpaid
                // status such as WAIT_BUYER_PAY goes to the failure branch.
                if (aliNotify.Verify(sPara, Request.QueryString["notify_id"], Request.QueryString["sign"]) && IsPaidStatus(Request.QueryString["trade_status"]))
                {
                    //参数
                    //请与贵网站订单系统中的唯一订单号匹配
                    string out_trade_no = Request.QueryString["out_trade_no"]; //商户订单号
                    LitOrderNum.Text = "您的订单号是：" + out_trade_no.ToString();
                    string trade_no = Request.QueryString["trade_no"]; //支付宝交易号
                    string trade_status = Request.QueryString["trade_status"]; //交易状态
                    string price = Request.QueryString["price"]; //商品价格

                    switch (ordertype)
                    {
                        case 1://商城商品
                            // Checked against existing paid account records, so once a paid record
                            // exists for this order number, a later return skips the status
                            // update.
                            if (!bllShopAccounts.Exists(out_trade_no, 1))
                            {
                                bllShopOrders.UpdateOrderStatus(out_trade_no, 1, 1);
                                bllShopOrders.UpdateOrderStatus(out_trade_no, 1, 2);
                            }
                            break;
                        case 3://充值
                            // The same guard stops a reloaded return page from crediting the
                            // balance again. The credited amount is the price query value parsed
                            // as a decimal.
                            if (!bllShopAccounts.Exists(out_trade_no, 1))
                                bllUser.AddMoney(decimal.Parse(price), userid);
                            break;
                        default:
                            break;
                    }

                    #region 记录支付帐户
                    // Checked again after the switch. On a repeat visit where a paid record
                    // already exists, both the updates and this insert are skipped.
                    if (!bllShopAccounts.Exists(out_trade_no, 1))
                    {
                        string username = string.Empty;
                        // The user is looked up by the id from body, not from the login, so the
                        // name is filled even when no one is logged in.
                        modelUser = bllUser.GetModel(userid);
                        if (modelUser != null)
                            username = modelUser.UserName;

                        modelShopAccounts.PayStatus = 1;
                        modelShopAccounts.UserId = userid;
                        modelShopAccounts.UserName = username;
                        modelShopAccounts.OrderNum = out_trade_no;
                        modelShopAccounts.OrderType = ordertype;
                        modelShopAccounts.PayType = 2;
                        modelShopAccounts.Price = decimal.Parse(price);
                        modelShopAccounts.PayBank = string.Empty;
                        modelShopAccounts.MoneyType = string.Empty;
                        modelShopAccounts.PayPlatform = modelShopPayPlatform.Name;
                        switch (ordertype)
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
                    }
                    #endregion

                    LitResult.Text = "恭喜您，订单支付成功";
                    LitMoney.Visible = true;
                    LitMoney.Text = "本次交易金额：￥" + price;
                }
                else
                {
                    // Sets the status on the model only; no account record is written for a failed
                    // return.
                    modelShopAccounts.PayStatus = 0;
                    LitResult.Text = "很抱歉，订单支付失败";
                    LitOrderNum.Visible = false;
                }
                // Links to the site root and the user centre are shown for both outcomes.
                LitInfo.Text = "<a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a> <span style=\"margin-left:20px;\"><a href=\"../main.aspx\">进入用户中心</a></span>";
            }
        }
    }

    /// <summary>
    /// Treats as paid the two states that follow payment while goods are pending, plus the two
    /// finished states. Any other value, including null, returns false.
    /// </summary>
    private static bool IsPaidStatus(string tradeStatus)
    {
        return tradeStatus == "WAIT_SELLER_SEND_GOODS" || tradeStatus == "WAIT_BUYER_CONFIRM_GOODS"
            || tradeStatus == "TRADE_FINISHED" || tradeStatus == "TRADE_SUCCESS";
    }

    #region 获取请求数据:GetRequestGet()
    /// <summary>
    /// 获取GET请求参数
    /// </summary>
    /// <returns>请求参数数组</returns>
    public SortedDictionary<string, string> GetRequestGet()
    {
        int i = 0;
        SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
        NameValueCollection coll;
        //Load QueryString variables into NameValueCollection variable.
        coll = Request.QueryString;
        // Get names of all keys into a string array.
        String[] requestItem = coll.AllKeys;
        // Copies every query key and its value into the sorted dictionary, so the verifier
        // receives the parameters in key order. A value given without a name yields a null key,
        // which Add rejects with an exception.
        for (i = 0; i < requestItem.Length; i++)
        {
            sArray.Add(requestItem[i], Request.QueryString[requestItem[i]]);
        }
        return sArray;
    }
    #endregion
}
