/*
 * Handles a payment notification posted by Alipay: it verifies the posted form, marks the matching
 * shop order paid and reviewed, and writes one account record per order. extra_common_param
 * carries "UserId|PayId|OrderType", and PayId selects the platform whose md5 field supplies the
 * partner and seller account. GetRequestPost copies the form into a sorted dictionary that
 * AlipayNotify uses to produce its response text and signature. The text written to the response
 * is the reply to Alipay: "success" once a verified status is handled, "fail" on a missing
 * parameter or a failed check.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Model;
using D.BLL;
using D.Shop.BLL;
using D.Shop.Model;

public partial class user_shop_ReceivealipayNotify : System.Web.UI.Page
{
    B_ShopOrders bllShopOrders = new B_ShopOrders();
    M_ShopOrders modelShopOrders = new M_ShopOrders();
    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    M_ShopPayPlatform modelShopPayPlatform = new M_ShopPayPlatform();
    B_ShopAccounts bllShopAccounts = new B_ShopAccounts();
    M_ShopAccounts modelShopAccounts = new M_ShopAccounts();
    M_User modelUser = new M_User();
    B_User bllUser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        string PostValue = Request.Form["extra_common_param"];//用户，支付接口Id，订单类型
        if (!string.IsNullOrEmpty(PostValue))
        {
            int UserId = 0, PayId = 0, OrderType = 0;
            // Each part is parsed on its own, so a missing or non-numeric part leaves just that
            // value at 0. For example, "5|2|1" gives UserId 5, PayId 2 and OrderType 1.
            try { UserId = int.Parse(PostValue.Split('|')[0]); }
            catch { }
            try { PayId = int.Parse(PostValue.Split('|')[1]); }
            catch { }
            try { OrderType = int.Parse(PostValue.Split('|')[2]); }
            catch { }
            modelShopPayPlatform = bllShopPayPlatform.GetModel(PayId);
            System.Collections.Generic.SortedDictionary<string, string> sPara = GetRequestPost();
            // The platform's md5 field is expected to hold "partner|seller account" separated by a
            // bar.
            string Partner = modelShopPayPlatform.md5.Split('|')[0];
            string SellerEmail = modelShopPayPlatform.md5.Split('|')[1];//这里是我们的支付宝账户
            string InputCharset = "utf-8";
            string Sign_Type = "MD5";
            string Transport = "http";
            if (sPara.Count > 0)//判断是否有带返回参数
            {
                AlipayClass.AlipayNotify aliNotify = new AlipayClass.AlipayNotify(sPara, Request.Form["notify_id"], Partner, SellerEmail, InputCharset, Sign_Type, Transport);
                string responseTxt = aliNotify.ResponseTxt;
                string sign = Request.Form["sign"];
                string mysign = aliNotify.Mysign;
                // ResponseTxt and Mysign come from AlipayNotify, built from sPara and notify_id.
                // The notification is accepted only when the response text is "true" and the
                // posted sign equals Mysign.
                if (responseTxt == "true" && sign == mysign)//验证是否成功
                {
                    //取得支付宝属性
                    string trade_no = Request.Form["trade_no"];           //支付宝交易号
                    string out_trade_no = Request.Form["out_trade_no"];   //获取订单号
                    string total_fee = Request.Form["total_fee"];         //获取总金额
                    string subject = Request.Form["subject"];             //商品名称、订单名称
                    string body = Request.Form["body"];                   //商品描述、订单备注
                    string buyer_email = Request.Form["buyer_email"];     //买家支付宝账号
                    string trade_status = Request.Form["trade_status"];   //交易状态
                    // Only finished or successful trades change anything. Any other status still
                    // gets "success" and returns before an account record is written.
                    if (Request.Form["trade_status"] == "TRADE_FINISHED" ||
                   Request.Form["trade_status"] == "TRADE_SUCCESS")
                    {
                        // Only OrderType 1 updates a shop order, setting the same two statuses as
                        // the balance payment in shoppingdone. The Exists check keeps a repeated
                        // notification from updating again once the record below has been added.
                        switch (OrderType)
                        {
                            //超时判断--与支付宝进行联系,领取虚拟物品一定要做此类判断
                            case 1: if (!bllShopAccounts.Exists(out_trade_no, 1))//如果没有AccountsNum数据在，数据就继续完成处理
                                { bllShopOrders.UpdateOrderStatus(out_trade_no, 1, 1); bllShopOrders.UpdateOrderStatus(out_trade_no, 1, 2); } break;
                            default: break;
                        }
                        Response.Write("success");  //请不要修改或删除
                    }
                    else
                    { Response.Write("success"); return; }
                    // A repeated notification for the same out_trade_no stops here, so only one
                    // type 1 record is written per order.
                    if (bllShopAccounts.Exists(out_trade_no, 1))//如果已存在记录，无需添加账单
                    { return; }
                    string UserName = string.Empty;
                    modelUser = bllUser.GetModel(UserId);
                    if (modelUser != null)
                        UserName = modelUser.UserName;
                    modelShopAccounts.UserId = UserId;
                    modelShopAccounts.UserName = UserName;
                    modelShopAccounts.OrderNum = out_trade_no;
                    modelShopAccounts.OrderType = OrderType;
                    // PayType 2 marks this gateway path; the balance and points payments in
                    // shoppingdone write 1.
                    modelShopAccounts.PayType = 2;
                    // decimal.Parse throws on a missing or non-numeric total_fee, so no record is
                    // added in that case.
                    modelShopAccounts.Price = decimal.Parse(total_fee);
                    modelShopAccounts.PayBank = "";
                    modelShopAccounts.MoneyType = "";
                    modelShopAccounts.PayPlatform = modelShopPayPlatform.Name;
                    // Types 1 and 2 share one text; any other value leaves Content at its model
                    // default.
                    switch (OrderType)
                    {
                        case 1: modelShopAccounts.Content = "支付订单"; break;
                        case 2: modelShopAccounts.Content = "支付订单"; break;
                        case 3: modelShopAccounts.Content = "在线支付"; break;
                        default: break;
                    }
                    modelShopAccounts.AddTime = DateTime.Now;
                    bllShopAccounts.Add(modelShopAccounts);
                }
                else
                { Response.Write("fail"); }
            }
            else
            { Response.Write("无通知参数"); }
        }
        else
        { Response.Write("fail"); }
    }


    /// <summary>
    /// Copies every posted field by name. AllKeys lists each name once, and Request.Form joins
    /// repeated values for a name with commas, so Add meets no duplicate key. SortedDictionary
    /// keeps the keys in string order.
    /// </summary>
    public System.Collections.Generic.SortedDictionary<string, string> GetRequestPost()
    {
        int i = 0;
        SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
        System.Collections.Specialized.NameValueCollection coll;

        coll = Request.Form;

        String[] requestItem = coll.AllKeys;

        for (i = 0; i < requestItem.Length; i++)
        {
            sArray.Add(requestItem[i], Request.Form[requestItem[i]]);
        }

        return sArray;
    }
}
