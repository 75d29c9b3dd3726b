using System;
using System.Text.RegularExpressions;
using System.Web;

namespace D.URLRewriter
{
    /// <summary>
    /// URL 重写模块（在 web.config 的 httpModules 中注册）：按规则文件把友好的地址改为实际的页面
    /// </summary>
    public class ModuleRewriter : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.BeginRequest += delegate(object sender, EventArgs e)
            {
                HttpContext context = ((HttpApplication)sender).Context;
                string path = context.Request.Path;
                foreach (RewriterRule rule in RewriterConfiguration.GetRules())
                {
                    Regex re = new Regex("^" + ResolveUrl(context.Request.ApplicationPath, rule.LookFor) + "$", RegexOptions.IgnoreCase);
                    if (!re.IsMatch(path))
                        continue;
                    string sendTo = ResolveUrl(context.Request.ApplicationPath, re.Replace(path, rule.SendTo));
                    int q = sendTo.IndexOf('?');
                    string query = q < 0 ? "" : sendTo.Substring(q + 1);
                    string extra = context.Request.QueryString.ToString();
                    if (extra.Length > 0)
                        query = query.Length > 0 ? query + "&" + extra : extra;
                    context.RewritePath(q < 0 ? sendTo : sendTo.Substring(0, q), string.Empty, query);
                    return;
                }
            };
        }

        /// <summary>
        /// "~/" 开头的地址换成网站根下的地址
        /// </summary>
        private static string ResolveUrl(string appPath, string url)
        {
            if (url.StartsWith("~"))
                return appPath.TrimEnd('/') + url.Substring(1);
            return url;
        }

        public void Dispose()
        {
        }
    }
}
