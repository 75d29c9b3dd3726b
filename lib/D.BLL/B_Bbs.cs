using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using D.Common;

namespace D.BLL
{
    /// <summary>
    /// 论坛整合：网站参数打开 IsBbsLogin 时，把会员的注册和登录同步到论坛（BbsType，Discuz!NT 的 REST API）。
    /// 论坛的地址、ApiKey 和 Secret 在 config/api_discuz.config（后台网站参数中设置）
    /// </summary>
    public class B_Bbs
    {
        private static string Config(string name)
        {
            using (XmlControl xml = new XmlControl(Path.Combine(Param.SiteRootPath, Param.ConfDir, "api_discuz.config")))
                return (xml.GetText("Api/" + name) ?? "").Trim();
        }

        /// <summary>
        /// 参数的签名：按名称排序的 "名称=值" 连在一起，加上 Secret，取 MD5
        /// </summary>
        private static string Sig(IDictionary<string, string> parms)
        {
            return Function.Encrypt(string.Concat(parms.Where(p => p.Key != "sig").OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)) + Config("Secret"), 1);
        }

        /// <summary>
        /// next 为本站的路径，或本站、论坛主机上的 http(s) 地址
        /// </summary>
        private static bool IsAllowedNext(string next)
        {
            if (string.IsNullOrEmpty(next))
                return false;
            Uri uri, bbs;
            return Function.IsLocalUrl(next)
                || (Uri.TryCreate(next, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    && Uri.TryCreate(Config("Url"), UriKind.Absolute, out bbs) && string.Equals(uri.Host, bbs.Host, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 在论坛注册同一会员（isMd5 为密码已是 MD5），返回论坛的回答；没有整合论坛时不做什么
        /// </summary>
        public string Register(string userName, string passWord, string email, bool isMd5)
        {
            if (!new B_Site().GetModel().IsBbsLogin)
                return string.Empty;
            return Call("users.register", new Dictionary<string, string>
            {
                { "user_name", userName }, { "password", passWord }, { "password_format", isMd5 ? "md5" : "" }, { "email", email }
            });
        }

        /// <summary>
        /// 论坛的回调（user/api.aspx 收到的查询串 query）：action=login 时用户名和密码（MD5）正确的会员登录本站，action=logout 时退出；
        /// 参数带论坛的签名 sig，不对时不理会。之后转到 next（没有时为网站首页）。没有整合论坛时不做什么
        /// </summary>
        public void CallBackUrl(string query)
        {
            if (!new B_Site().GetModel().IsBbsLogin)
                return;
            System.Collections.Specialized.NameValueCollection q = HttpUtility.ParseQueryString(query ?? "");
            Dictionary<string, string> parms = q.AllKeys.Where(k => k != null).ToDictionary(k => k, k => q[k]);
            if (q["sig"] == Sig(parms))
            {
                B_User bllUser = new B_User();
                if (q["action"] == "login")
                {
                    int userId = bllUser.Login(q["user_name"], q["password"]);
                    if (userId != 0)
                    {
                        D.Model.M_User user = bllUser.GetModel(userId);
                        bllUser.SetLoginStatus(userId, user.UserName, user.NickName, user.PassWord, user.Email, "no");
                    }
                }
                else if (q["action"] == "logout")
                    bllUser.ClearCookie();
            }
            HttpContext.Current.Response.Redirect(!IsAllowedNext(q["next"]) ? Param.ApplicationRootPath + "/" : q["next"]);
        }

        /// <summary>
        /// 在论坛改同一会员的密码（新旧密码都为 MD5），返回论坛的回答；没有整合论坛时不做什么
        /// </summary>
        public string ChangePassword(string userName, string oldPassWord, string newPassWord)
        {
            if (!new B_Site().GetModel().IsBbsLogin)
                return string.Empty;
            return Call("users.changePassword", new Dictionary<string, string>
            {
                { "user_name", userName }, { "original_password", oldPassWord }, { "new_password", newPassWord }, { "password_format", "md5" }
            });
        }

        /// <summary>
        /// 调用论坛的 REST 方法 method（参数 parms，加上 api_key、call_id 和签名），返回论坛的回答（XML）
        /// </summary>
        public string Call(string method, IDictionary<string, string> parms)
        {
            SortedDictionary<string, string> all = new SortedDictionary<string, string>(parms, StringComparer.Ordinal);
            all["method"] = method;
            all["api_key"] = Config("ApiKey");
            all["call_id"] = DateTime.Now.Ticks.ToString();
            all["sig"] = Sig(all);
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(Config("Url"), string.Join("&", all.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value))));
            }
        }
    }
}
