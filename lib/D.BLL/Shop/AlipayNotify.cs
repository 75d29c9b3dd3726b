using System.Collections.Generic;
using System.Net;
using System.Text;

namespace AlipayClass
{
    /// <summary>
    /// 支付宝的通知和返回的验证：Mysign 为参数（除 sign、sign_type 和空值）按名排序 "名=值&amp;..." 接密钥的 MD5；
    /// ResponseTxt 为向网关核对 notify_id 的回答（"true" 为支付宝发出的通知）
    /// </summary>
    public class AlipayNotify
    {
        public string Mysign { get; private set; }
        public string ResponseTxt { get; private set; }

        public AlipayNotify(SortedDictionary<string, string> para, string notifyId, string key, string sellerEmail, string inputCharset, string signType, string transport)
        {
            Mysign = Sign(para, key);
            ResponseTxt = VerifyNotifyId("alipay", "seller_email=" + System.Web.HttpUtility.UrlEncode(sellerEmail), notifyId);
        }

        /// <summary>
        /// 向平台 platformId 的网关核对 notify_id（who 为商户的参数），回答 "true" 或 "false"
        /// </summary>
        public static string VerifyNotifyId(string platformId, string who, string notifyId)
        {
            string url = D.Shop.BLL.B_PayOnline.Gateway(platformId) + "?service=notify_verify&" + who + "&notify_id=" + System.Web.HttpUtility.UrlEncode(notifyId ?? "");
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                    return client.DownloadString(url).Trim();
            }
            catch (WebException)
            {
                return "false";
            }
        }

        /// <summary>
        /// 参数的签名
        /// </summary>
        public static string Sign(IDictionary<string, string> para, string key)
        {
            List<string> names = new List<string>(para.Keys);
            names.Sort(System.StringComparer.Ordinal);
            StringBuilder sb = new StringBuilder();
            foreach (string name in names)
                if (name != "sign" && name != "sign_type" && !string.IsNullOrEmpty(para[name]))
                    sb.Append(sb.Length > 0 ? "&" : "").Append(name + "=" + para[name]);
            return D.Common.Function.Encrypt(sb + key, 1);
        }
    }
}

namespace Com.Alipay
{
    /// <summary>
    /// 支付宝担保交易的通知验证：签名（同 AlipayClass.AlipayNotify.Sign，密钥 _key）和网关对 notify_id 的核对（合作者身份 _partner）；
    /// 未设置时用担保交易平台（PlatformId alipaydanbao，md5 为 "合作者身份|密钥"）的设置
    /// </summary>
    public class Notify
    {
        public string _partner = string.Empty;
        public string _key = string.Empty;
        public string _input_charset = "utf-8";
        public string _sign_type = "MD5";

        public Notify()
        {
            foreach (System.Data.DataRow row in new D.Shop.BLL.B_ShopPayPlatform().GetIsDisabled().Rows)
                if (row["PlatformId"].ToString() == "alipaydanbao")
                {
                    string[] md5 = (row["md5"] + "|").Split('|');
                    _partner = md5[0];
                    _key = md5[1];
                    break;
                }
        }

        public bool Verify(SortedDictionary<string, string> para, string notifyId, string sign)
        {
            return sign == AlipayClass.AlipayNotify.Sign(para, _key)
                && AlipayClass.AlipayNotify.VerifyNotifyId("alipaydanbao", "partner=" + System.Web.HttpUtility.UrlEncode(_partner), notifyId) == "true";
        }
    }
}
