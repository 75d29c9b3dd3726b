using System.Configuration;
using System.Data;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace D.BLL
{
    /// <summary>
    /// 在线模板：官方模板商店（web.config 的 OnlineMuBanUrl）列出的模板包（zip）
    /// </summary>
    public class B_OnlineMuBan
    {
        /// <summary>
        /// 每页条数（与 onlinemuban.aspx 分页控件的 PageSize 一致）
        /// </summary>
        public const int PageSize = 12;

        /// <summary>
        /// 商店的全部模板包：Id（在列表中的序号，从 1 起）、name、Price（"0" 为免费）、demourl、dizhi（zip 的完整网址）
        /// </summary>
        private DataTable GetAll()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("Price", typeof(string));
            dt.Columns.Add("demourl", typeof(string));
            dt.Columns.Add("dizhi", typeof(string));
            string url = ConfigurationManager.AppSettings["OnlineMuBanUrl"] ?? "";
            string list;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    list = client.DownloadString(url);
                }
            }
            catch (WebException)
            {
                return dt; //商店连不上时为空列表
            }
            foreach (Match m in Regex.Matches(list, "\"name\":\"([^\"]+\\.zip)\", \"type\":\"file\"", RegexOptions.IgnoreCase))
            {
                string name = m.Groups[1].Value;
                dt.Rows.Add(dt.Rows.Count + 1, name.Substring(0, name.Length - 4), "0", "", url.TrimEnd('/') + "/" + name);
            }
            return dt;
        }

        /// <summary>
        /// 第 p 页的模板包
        /// </summary>
        public DataTable getmuban(int p)
        {
            DataTable all = GetAll();
            DataTable page = all.Clone();
            for (int i = (p - 1) * PageSize; i >= 0 && i < all.Rows.Count && i < p * PageSize; i++)
                page.ImportRow(all.Rows[i]);
            return page;
        }

        /// <summary>
        /// 模板包总数
        /// </summary>
        public int getTatal()
        {
            return GetAll().Rows.Count;
        }

        /// <summary>
        /// Id 对应的模板包，没有时为 null
        /// </summary>
        public DataRow getRow(int id)
        {
            DataTable all = GetAll();
            return id >= 1 && id <= all.Rows.Count ? all.Rows[id - 1] : null;
        }
    }
}
