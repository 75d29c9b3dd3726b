/*
 * Answers Alipay's server-to-server notification. It collects all posted form fields sorted by
 * name, checks them with Com.Alipay.Notify against the notify_id and sign fields, and writes the
 * plain-text reply. A notice that passes gets "success" whatever its trade status; one that fails
 * gets "fail", and a post with no fields gets a short message.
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


public partial class user_shop_ReceiveAlipayDanBaoNotify : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        SortedDictionary<string, string> sPara = GetRequestPost();
        if (sPara.Count > 0)//判断是否有带返回参数
        {
            Com.Alipay.Notify aliNotify = new Com.Alipay.Notify();
            if (aliNotify.Verify(sPara, Request.Form["notify_id"], Request.Form["sign"]))
            {
                string out_trade_no = Request.Form["out_trade_no"]; //商户订单号
                string trade_no = Request.Form["trade_no"]; //支付宝交易号
                string trade_status = Request.Form["trade_status"]; //交易状态
                string out_user = Request.Form["body"]; //买家号

                // Every trade status, unknown ones included, leads to "success". No order or
                // account data is changed here; in this code that happens on the return page.
                if (Request.Form["trade_status"] == "WAIT_BUYER_PAY")
                {
                    Response.Write("success");
                }
                else if (Request.Form["trade_status"] == "WAIT_SELLER_SEND_GOODS")
                {
                    Response.Write("success");
                }
                else if (Request.Form["trade_status"] == "WAIT_BUYER_CONFIRM_GOODS")
                {
                    Response.Write("success");
                }
                else if (Request.Form["trade_status"] == "TRADE_FINISHED")
                {
                    Response.Write("success");
                }
                else
                {
                    Response.Write("success");
                }
            }
            else
            {
                //验证失败
                Response.Write("fail");
            }
        }
        else
        {
            // Reached when the POST carried no form fields.
            Response.Write(("无通知参数"));
        }
    }

    #region 获取请求数据:GetRequestPost()
    /// <summary>
    /// 获取POST请求参数
    /// </summary>
    /// <returns>请求参数数组</returns>
    public SortedDictionary<string, string> GetRequestPost()
    {
        int i = 0;
        SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
        NameValueCollection coll;
        //Load Form variables into NameValueCollection variable.
        coll = Request.Form;
        // Get names of all forms into a string array.
        String[] requestItem = coll.AllKeys;
        // Same copying as the return page's GetRequestGet, but from Request.Form, so the verifier
        // gets the posted fields in name order.
        for (i = 0; i < requestItem.Length; i++)
        {
            sArray.Add(requestItem[i], Request.Form[requestItem[i]]);
        }
        return sArray;
    }
    #endregion
}
