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
            string url = D.Shop.BLL.B_PayOnline.Gateway("alipay") + "?service=notify_verify&seller_email=" + System.Web.HttpUtility.UrlEncode(sellerEmail) + "&notify_id=" + System.Web.HttpUtility.UrlEncode(notifyId ?? "");
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                    ResponseTxt = client.DownloadString(url).Trim();
            }
            catch (WebException)
            {
                ResponseTxt = "false";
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
            return new D.Shop.BLL.B_PayOnline().GetMD5(sb + key, "utf-8").ToLower();
        }
    }
}
