using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using D.Common;
using OAuth.Library.Common;

namespace OAuth.Library
{
    /// <summary>
    /// 第三方登录（OAuth 2.0 授权码方式）：转到平台授权，回调时核对 state、用 code 换 access_token、取平台的用户。
    /// 平台地址为 web.config 的 OAuthUrl 加平台名（authorize、access_token、user），帐号为网站设置中的 AppKey、AppSecret
    /// </summary>
    public abstract class OAuth2
    {
        private string name;
        private string appKey;
        private string appSecret;

        protected OAuth2(string name, string appKey, string appSecret)
        {
            this.name = name;
            this.appKey = appKey;
            this.appSecret = appSecret;
        }

        private string Url(string path)
        {
            return ConfigurationManager.AppSettings["OAuthUrl"] + name + "/" + path;
        }

        private string StateKey
        {
            get { return "OAuthState_" + name; }
        }

        /// <summary>
        /// 回调页地址（returnUrl 已编码）
        /// </summary>
        private string CallBackUrl(string returnUrl)
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.Url.GetLeftPart(UriPartial.Authority) + Param.ApplicationRootPath + "/user/oauth/" + name + "/callback.aspx?ReturnUrl=" + returnUrl;
        }

        /// <summary>
        /// 第一步：转到平台的授权页，state 存入 Session 供回调时核对
        /// </summary>
        public void Login(string returnUrl)
        {
            string state = Guid.NewGuid().ToString("N");
            HttpContext.Current.Session[StateKey] = state;
            HttpContext.Current.Response.Redirect(Url("authorize?response_type=code&client_id=" + HttpUtility.UrlEncode(appKey)
                + "&redirect_uri=" + HttpUtility.UrlEncode(CallBackUrl(returnUrl)) + "&state=" + state));
        }

        /// <summary>
        /// 第二、三步：核对 state，用 code 换 access_token，取平台的用户（extra 为另带给用户接口的参数）；出错时转到提示页
        /// </summary>
        protected T GetUser<T>(string code, string state, string extra) where T : new()
        {
            HttpContext context = HttpContext.Current;
            string saved = context.Session[StateKey] as string;
            if (string.IsNullOrEmpty(saved) || saved != state)
                Fail("state 不符，请重新登录");
            context.Session.Remove(StateKey);
            IDictionary token = HttpHelper.Post(Url("access_token"), new NameValueCollection
            {
                { "grant_type", "authorization_code" }, { "client_id", appKey }, { "client_secret", appSecret }, { "code", code },
                { "redirect_uri", CallBackUrl(Function.UrlEncode(context.Request.QueryString["ReturnUrl"])) }
            });
            if (token["access_token"] == null)
                Fail(Convert.ToString(token["error_description"] ?? token["error"]));
            try
            {
                return HttpHelper.Get<T>(Url("user?access_token=" + HttpUtility.UrlEncode(token["access_token"].ToString()) + extra));
            }
            catch (WebException ex)
            {
                Fail(ex.Message);
                return default(T);
            }
        }

        private void Fail(string message)
        {
            Function.UserMsg(0, "<li>登录失败：" + HttpUtility.HtmlEncode(message) + "</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }
    }
}

namespace OAuth.Library.Common
{
    /// <summary>
    /// 与平台交换 JSON
    /// </summary>
    public static class HttpHelper
    {
        /// <summary>
        /// POST 到平台，应答为 JSON；连不上时为含 error 的表
        /// </summary>
        public static IDictionary Post(string url, NameValueCollection data)
        {
            try
            {
                using (WebClient client = new WebClient())
                    return new JavaScriptSerializer().Deserialize<Hashtable>(Encoding.UTF8.GetString(client.UploadValues(url, data)));
            }
            catch (WebException ex)
            {
                return new Hashtable { { "error", ex.Message } };
            }
        }

        /// <summary>
        /// GET 平台的 JSON 并转为 T
        /// </summary>
        public static T Get<T>(string url)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                return new JavaScriptSerializer().Deserialize<T>(client.DownloadString(url));
        }
    }
}
