using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace D.Shop.BLL
{
    /// <summary>
    /// 快递查询：向快递查询服务（web.config 的 KuaiDiUrl，这里是 stubs/KuaiDi 的替身）问快递公司 com 的单号 nu，
    /// 回答为 JSON {"status":"1","message":"ok","data":[{"time":"","context":""}]}；key 为商店设置的 WuLiuKey
    /// </summary>
    public class B_KuaiDi
    {
        /// <summary>
        /// 查询结果："true☂JSON" 或 "false☂提示"
        /// </summary>
        public string kuaidi(string code, string number)
        {
            string url = ConfigurationManager.AppSettings["KuaiDiUrl"] + "?id=" + HttpUtility.UrlEncode(new B_SiteShop().GetModel().WuLiuKey)
                + "&com=" + HttpUtility.UrlEncode(code) + "&nu=" + HttpUtility.UrlEncode(number) + "&show=0";
            try
            {
                string json;
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                    json = client.DownloadString(url);
                IDictionary result = new JavaScriptSerializer().Deserialize<Hashtable>(json);
                if (Convert.ToString(result["status"]) != "1")
                    return "false☂" + result["message"];
                return "true☂" + json;
            }
            catch (Exception ex)
            {
                return "false☂快递查询失败：" + ex.Message;
            }
        }

        /// <summary>
        /// 查询结果 JSON 的各条记录：time、context
        /// </summary>
        public DataTable GetKuaiDiList(string json)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("time");
            dt.Columns.Add("context");
            Hashtable result = new JavaScriptSerializer().Deserialize<Hashtable>(json);
            foreach (object item in (result["data"] as ArrayList) ?? new ArrayList())
            {
                IDictionary d = (IDictionary)item;
                dt.Rows.Add(d["time"], d["context"]);
            }
            return dt;
        }
    }
}
