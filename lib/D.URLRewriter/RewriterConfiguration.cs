using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Xml;
using D.Common;

namespace D.URLRewriter
{
    /// <summary>
    /// 一条重写规则：请求的地址符合 LookFor（正则，~ 为网站根）时改为访问 SendTo（可用 $1 等引用匹配的部分）
    /// </summary>
    public class RewriterRule
    {
        public string LookFor { get; set; }
        public string SendTo { get; set; }
    }

    /// <summary>
    /// URL 重写规则文件（web.config 的 appSettings URLRewriter 指出，如 /config/URLRewriter.config）：
    /// &lt;RewriterConfig&gt;&lt;Rules&gt;&lt;RewriterRule&gt;&lt;LookFor/&gt;&lt;SendTo/&gt;&lt;/RewriterRule&gt;...&lt;/Rules&gt;&lt;/RewriterConfig&gt;
    /// 读过的规则放在缓存中，文件改动或 ClearCache 后重读
    /// </summary>
    public static class RewriterConfiguration
    {
        private const string CacheKey = "D.URLRewriter.Rules";

        public static List<RewriterRule> GetRules()
        {
            List<RewriterRule> rules = HttpRuntime.Cache[CacheKey] as List<RewriterRule>;
            if (rules != null)
                return rules;
            rules = new List<RewriterRule>();
            string file = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + ConfigurationManager.AppSettings["URLRewriter"]);
            if (!File.Exists(file))
                return rules;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlNode node in doc.SelectNodes("/RewriterConfig/Rules/RewriterRule"))
            {
                XmlNode lookFor = node.SelectSingleNode("LookFor"), sendTo = node.SelectSingleNode("SendTo");
                if (lookFor != null && sendTo != null)
                    rules.Add(new RewriterRule { LookFor = lookFor.InnerText.Trim(), SendTo = sendTo.InnerText.Trim() });
            }
            HttpRuntime.Cache.Insert(CacheKey, rules, new CacheDependency(file));
            return rules;
        }

        /// <summary>
        /// 清除缓存的规则（规则文件修改后调用）
        /// </summary>
        public static void ClearCache()
        {
            HttpRuntime.Cache.Remove(CacheKey);
        }
    }
}
