using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;
using D.BLL;
using D.Common;
using D.Model;

namespace D.OAuth.WeiXin.pay
{
    /// <summary>
    /// 微信支付（公众号 JSAPI）：统一下单 pay/unifiedorder（地址在 web.config 的 WeiXinApi，这里是 stubs/WeiXin 的替身），
    /// 商户号、密钥为微信参数的 partner、apikey；付款结果由微信发到 user/m/weixin/wxpaynotify_url.aspx
    /// </summary>
    public class Interface_WxPay
    {
        /// <summary>
        /// 签名：参数按名称排序连成 "名=值&..."，加 "&key=密钥" 后 MD5（大写）
        /// </summary>
        public static string Sign(SortedDictionary<string, string> p, string key)
        {
            string s = string.Join("&", p.Where(v => v.Key != "sign" && v.Value.Length > 0).Select(v => v.Key + "=" + v.Value));
            return Function.Encrypt(s + "&key=" + key, 1).ToUpper();
        }

        /// <summary>
        /// 为订单 orderNum 统一下单（金额 money 元，按分发送），返回网页中 WeixinJSBridge getBrandWCPayRequest 的参数（JSON）；下单失败为空
        /// </summary>
        public string Get_RequestHtml(string openId, string orderNum, decimal money, string body, string attach)
        {
            M_WeiXin weixin = new B_WeiXin().GetModel();
            HttpRequest request = HttpContext.Current.Request;
            SortedDictionary<string, string> p = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "appid", weixin.appid }, { "mch_id", weixin.partner }, { "nonce_str", Guid.NewGuid().ToString("N") }, { "body", body }, { "attach", attach },
                { "out_trade_no", orderNum }, { "total_fee", ((int)Math.Round(money * 100)).ToString() }, { "spbill_create_ip", Function.GetIp() },
                { "notify_url", request.Url.GetLeftPart(UriPartial.Authority) + Param.ApplicationRootPath + "/user/m/weixin/wxpaynotify_url.aspx" },
                { "trade_type", "JSAPI" }, { "openid", openId ?? "" }
            };
            p["sign"] = Sign(p, weixin.apikey);
            StringBuilder xml = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, string> v in p)
                xml.Append("<" + v.Key + "><![CDATA[" + v.Value + "]]></" + v.Key + ">");
            xml.Append("</xml>");
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            try
            {
                doc.LoadXml(Helper.Call(Helper.ApiUrl("pay/unifiedorder"), xml.ToString()));
            }
            catch (XmlException)
            {
                return "";
            }
            XmlNode prepay = doc.SelectSingleNode("/xml/prepay_id");
            if (prepay == null || prepay.InnerText.Length == 0)
                return "";
            SortedDictionary<string, string> js = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "appId", weixin.appid }, { "timeStamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString() },
                { "nonceStr", Guid.NewGuid().ToString("N") }, { "package", "prepay_id=" + prepay.InnerText }, { "signType", "MD5" }
            };
            js["paySign"] = Sign(js, weixin.apikey);
            return new JavaScriptSerializer().Serialize(js);
        }
    }
}
