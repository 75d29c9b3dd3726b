using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using D.Common;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 在线支付：转到支付平台的表单。平台的网关地址在 web.config 的 PayGateway（这里是 stubs/Pay 的替身）下的 平台代码/gateway.do。
    /// 支付宝即时到账（PlatformId alipay）：md5 为 "密钥|卖家帐号"，AccountsId 为合作者身份；附加参数 extra_common_param 为 "会员|平台|订单类型|金额"。
    /// 支付宝担保交易（PlatformId alipaydanbao）见下
    /// </summary>
    public class B_PayOnline
    {
        /// <summary>
        /// 支付平台的网关地址
        /// </summary>
        public static string Gateway(string platformId)
        {
            return (ConfigurationManager.AppSettings["PayGateway"] ?? "").TrimEnd('/') + "/" + platformId + "/gateway.do";
        }

        /// <summary>
        /// 支付订单（orderType 1 商品订单，3 帐户充值）的表单：提交到平台 platformId，金额 price，充值记入的金额 money
        /// </summary>
        public string GetPayOnline(int platformId, string orderNum, string price, int orderType, int userId, string money)
        {
            M_ShopPayPlatform platform = new B_ShopPayPlatform().GetModel(platformId);
            if (platform == null)
                return "支付平台不存在";
            bool danBao = platform.PlatformId == "alipaydanbao";
            if (platform.PlatformId != "alipay" && !danBao)
                return "暂不支持" + HttpUtility.HtmlEncode(platform.PlatformName) + "的在线支付";
            string[] md5 = (platform.md5 + "|").Split('|');
            string site = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + Param.ApplicationRootPath;
            SortedDictionary<string, string> para = new SortedDictionary<string, string>(StringComparer.Ordinal);
            para["_input_charset"] = "utf-8";
            para["payment_type"] = "1";
            para["out_trade_no"] = orderNum;
            para["subject"] = "订单 " + orderNum;
            string key;
            if (danBao)
            {
                // 担保交易：md5 为 "合作者身份|密钥"（ReceiveAlipayDanBao 这样读），AccountsId 为卖家帐号；附加参数 body 为 "会员_平台_订单类型"
                para["service"] = "create_partner_trade_by_buyer";
                para["partner"] = md5[0];
                para["seller_email"] = platform.AccountsId;
                para["price"] = price;
                para["quantity"] = "1";
                para["logistics_fee"] = "0";
                para["logistics_type"] = "EXPRESS";
                para["logistics_payment"] = "SELLER_PAY";
                para["body"] = userId + "_" + platformId + "_" + orderType;
                para["return_url"] = site + "/user/shop/ReceiveAlipayDanBao.aspx";
                para["notify_url"] = site + "/user/shop/ReceiveAlipayDanBaoNotify.aspx";
                key = md5[1];
            }
            else
            {
                para["service"] = "create_direct_pay_by_user";
                para["partner"] = platform.AccountsId;
                para["seller_email"] = md5[1];
                para["total_fee"] = price;
                para["return_url"] = site + "/user/shop/Receivealipay.aspx";
                para["notify_url"] = site + "/user/shop/ReceivealipayNotify.aspx";
                para["extra_common_param"] = userId + "|" + platformId + "|" + orderType + "|" + money;
                key = md5[0];
            }
            StringBuilder sb = new StringBuilder("<form id=\"payform\" action=\"" + Gateway(platform.PlatformId) + "\" method=\"post\">");
            foreach (KeyValuePair<string, string> p in para)
                sb.Append("<input type=\"hidden\" name=\"" + p.Key + "\" value=\"" + HttpUtility.HtmlAttributeEncode(p.Value) + "\" />");
            sb.Append("<input type=\"hidden\" name=\"sign\" value=\"" + AlipayClass.AlipayNotify.Sign(para, key) + "\" />");
            sb.Append("<input type=\"hidden\" name=\"sign_type\" value=\"MD5\" />");
            // 放在页面的表单中时（内层 form 标签被浏览器忽略），按钮的 formaction 仍把这些字段提交到网关
            return sb.Append("<input type=\"submit\" formaction=\"" + Gateway(platform.PlatformId) + "\" formmethod=\"post\" value=\"到" + HttpUtility.HtmlEncode(platform.Name) + "付款\" /></form>").ToString();
        }

        /// <summary>
        /// 签名串 str 后接 "&amp;name=value"（值为空时不接）
        /// </summary>
        public string appendParam(string str, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return str;
            return (string.IsNullOrEmpty(str) ? "" : str + "&") + name + "=" + value;
        }

        /// <summary>
        /// 按字符集 charset 的 MD5，32 位大写
        /// </summary>
        public string GetMD5(string str, string charset)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.GetEncoding(charset).GetBytes(str ?? ""));
            return BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
