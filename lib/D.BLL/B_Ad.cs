using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Caching;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 广告（D_Ad）：广告位（D_AdZone）下的图片、Flash、文字、代码广告；CreateAdZone 输出广告位的 JS
    /// </summary>
    public class B_Ad
    {
        private ITable<M_Ad> dal = new Table<M_Ad>("D_Ad", "Id");
        private const string CachePrefix = "D_AdZone_";

        public int Add(M_Ad model)
        {
            ClearCache();
            return dal.Add(model);
        }

        public bool Update(M_Ad model)
        {
            ClearCache();
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            ClearCache();
            return dal.Delete(id);
        }

        public M_Ad GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 广告位下是否还有广告
        /// </summary>
        public bool GetIsChildAd(int zoneId)
        {
            return dal.Count("[ParentId]=@ParentId", new SqlParameter("@ParentId", zoneId)) > 0;
        }

        /// <summary>
        /// 清除缓存的广告位 JS
        /// </summary>
        public void ClearCache()
        {
            foreach (DictionaryEntry item in HttpRuntime.Cache)
                if (item.Key.ToString().StartsWith(CachePrefix))
                    HttpRuntime.Cache.Remove(item.Key.ToString());
        }

        /// <summary>
        /// 广告位的 JS（document.write 出广告）：广告位启用时，取审核通过（Auditing=2）且在投放期内的广告，
        /// 按广告位的显示方式：1 权重随机取一条，2 按权重从高到低，3 按创建时间从新到旧
        /// </summary>
        public string CreateAdZone(int zoneId)
        {
            string key = CachePrefix + zoneId;
            string js = HttpRuntime.Cache[key] as string;
            if (js != null) return js;
            M_AdZone zone = new B_AdZone().GetModel(zoneId);
            StringBuilder html = new StringBuilder();
            DateTime now = DateTime.Now;
            DateTime expire = Cache.NoAbsoluteExpiration;
            if (zone != null && zone.IsEnabled)
            {
                var all = dal.GetList("[ParentId]=@ParentId AND [Auditing]=2", "[Id] DESC", new SqlParameter("@ParentId", zoneId)).ToList();
                foreach (M_Ad t in all.Where(x => x.IsTimeLimit))
                {
                    if (t.StartTime > now && t.StartTime < expire) expire = t.StartTime;
                    if (t.EndTime > now && t.EndTime < expire) expire = t.EndTime;
                }
                var ads = all.Where(a => !a.IsTimeLimit || (a.StartTime <= now && a.EndTime >= now)).ToList();
                if (zone.ShowType == 1 && ads.Count > 1)
                {
                    int r = new Random().Next(ads.Sum(a => Math.Max(a.Priority, 1)));
                    ads = new[] { ads.First(a => (r -= Math.Max(a.Priority, 1)) < 0) }.ToList();
                }
                else if (zone.ShowType == 2)
                    ads = ads.OrderByDescending(a => a.Priority).ToList();
                foreach (M_Ad ad in ads)
                    html.Append(GetAdHtml(ad));
            }
            js = "document.write(" + HttpUtility.JavaScriptStringEncode(html.ToString(), true) + ");";
            if (zone == null || zone.ShowType != 1)
                HttpRuntime.Cache.Insert(key, js, null, expire, Cache.NoSlidingExpiration);
            return js;
        }

        /// <summary>
        /// 一条广告的 HTML，Content 按类型以 | 分开：
        /// 1 图片|链接|宽|高|说明，2 Flash|宽|高|透明|菜单，3 文字|链接|样式，4 代码（HTML 编码后保存）
        /// </summary>
        private static string GetAdHtml(M_Ad ad)
        {
            string[] c = (ad.Content ?? string.Empty).Split('|');
            string Part(int i) => HttpUtility.HtmlAttributeEncode(i < c.Length ? c[i] : string.Empty);
            switch (ad.ShowType)
            {
                case 1:
                    string img = "<img src=\"" + Part(0) + "\" width=\"" + Part(2) + "\" height=\"" + Part(3) + "\" alt=\"" + Part(4) + "\" border=\"0\" />";
                    return Part(1).Length == 0 ? img : "<a href=\"" + Part(1) + "\" target=\"_blank\">" + img + "</a>";
                case 2:
                    return "<embed src=\"" + Part(0) + "\" width=\"" + Part(1) + "\" height=\"" + Part(2) + "\"" + (Part(3) == "1" ? " wmode=\"transparent\"" : "") + " menu=\"" + (Part(4) == "1" ? "true" : "false") + "\" type=\"application/x-shockwave-flash\"></embed>";
                case 3:
                    string text = HttpUtility.HtmlEncode(c[0]);
                    return "<a href=\"" + (Part(1).Length == 0 ? "javascript:" : Part(1)) + "\" class=\"" + Part(2) + "\" target=\"_blank\">" + text + "</a>";
                case 4:
                    return Function.HtmlDecode(ad.Content);
            }
            return string.Empty;
        }
    }
}
