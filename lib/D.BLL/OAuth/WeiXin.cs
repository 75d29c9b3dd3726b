using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;
using D.BLL;
using D.Common;
using D.Model;

namespace D.OAuth.WeiXin
{
    /// <summary>
    /// 微信用户资料（网页授权 sns/userinfo、关注用户 cgi-bin/user/info 返回的 JSON）
    /// </summary>
    public class User
    {
        public string openid { get; set; } = "";
        public string nickname { get; set; } = "";
        public string headimgurl { get; set; } = "";
    }

    /// <summary>
    /// 微信公众号接口：地址为 web.config 的 WeiXinApi（这里是 stubs/WeiXin 的替身），公众号的 appid、appsercet 在微信参数（B_WeiXin）中。
    /// 会员的 OpenId 存在 D_User 的 OpenLogin 中
    /// </summary>
    public class Helper
    {
        private static readonly JavaScriptSerializer json = new JavaScriptSerializer();

        /// <summary>
        /// 微信接口地址
        /// </summary>
        public static string ApiUrl(string path)
        {
            return (ConfigurationManager.AppSettings["WeiXinApi"] ?? "").TrimEnd('/') + "/" + path;
        }

        /// <summary>
        /// GET（post 不为 null 时 POST）微信接口，返回应答文本
        /// </summary>
        public static string Call(string url, string post)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                try
                {
                    return post == null ? client.DownloadString(url) : client.UploadString(url, post);
                }
                catch (WebException e)
                {
                    return "{\"errcode\":-1,\"errmsg\":\"" + HttpUtility.JavaScriptStringEncode(e.Message) + "\"}";
                }
            }
        }

        private static Dictionary<string, object> CallJson(string url, string post)
        {
            return json.Deserialize<Dictionary<string, object>>(Call(url, post));
        }

        private static string Value(Dictionary<string, object> d, string name)
        {
            object v;
            return d != null && d.TryGetValue(name, out v) && v != null ? v.ToString() : "";
        }

        /// <summary>
        /// 在微信中打开会员页面而没有登录时，转到微信登录页 user/weixin.aspx，登录后回到 url
        /// </summary>
        public void ExistsLogin(string url)
        {
            if (!new B_User().IsLogin())
                HttpContext.Current.Response.Redirect(Param.ApplicationRootPath + "/user/weixin.aspx?getreurl=" + HttpUtility.UrlEncode(url));
        }

        /// <summary>
        /// 公众号的 access_token（cgi-bin/token），取不到时为空
        /// </summary>
        public string GetAccessToken()
        {
            M_WeiXin weixin = new B_WeiXin().GetModel();
            return Value(CallJson(ApiUrl("cgi-bin/token?grant_type=client_credential&appid=" + HttpUtility.UrlEncode(weixin.appid) + "&secret=" + HttpUtility.UrlEncode(weixin.appsercet)), null), "access_token");
        }

        /// <summary>
        /// 把微信菜单（B_WeiXinMenu）发送到微信（cgi-bin/menu/create）：名称为空的菜单不用，有子菜单的一级菜单只作子菜单的容器；
        /// view 菜单的 content 为网址，click 菜单的为事件 KEY。成功返回 "ok"，否则为微信的错误信息
        /// </summary>
        public string CreateMenu()
        {
            M_WeiXinMenu menu = new B_WeiXinMenu().GetModel();
            List<object> buttons = new List<object>();
            foreach (string one in new[] { "one", "two", "three" })
            {
                string name = MenuValue(menu, one + "name");
                if (name.Length == 0)
                    continue;
                List<object> subs = new List<object>();
                for (int i = 1; i <= 5; i++)
                    if (MenuValue(menu, one + "subname" + i).Length > 0)
                        subs.Add(Button(MenuValue(menu, one + "subname" + i), MenuValue(menu, one + "subaction" + i), MenuValue(menu, one + "subcontent" + i)));
                if (subs.Count > 0)
                    buttons.Add(new Dictionary<string, object> { { "name", name }, { "sub_button", subs } });
                else
                    buttons.Add(Button(name, MenuValue(menu, one + "action"), MenuValue(menu, one + "content")));
            }
            string token = GetAccessToken();
            if (token.Length == 0)
                return "取不到微信的 access_token，请检查微信参数中的 AppId 和 AppSecret";
            Dictionary<string, object> r = CallJson(ApiUrl("cgi-bin/menu/create?access_token=" + HttpUtility.UrlEncode(token)), json.Serialize(new Dictionary<string, object> { { "button", buttons } }));
            return Value(r, "errcode") == "0" ? "ok" : Value(r, "errmsg");
        }

        private static string MenuValue(M_WeiXinMenu menu, string name)
        {
            return (typeof(M_WeiXinMenu).GetProperty(name).GetValue(menu, null) ?? "").ToString();
        }

        private static Dictionary<string, object> Button(string name, string action, string content)
        {
            return new Dictionary<string, object> { { "type", action }, { "name", name }, { action == "click" ? "key" : "url", content } };
        }

        /// <summary>
        /// 微信服务器推送的 XML 中节点 name 的文本，没有时为空
        /// </summary>
        public string HandleXML(string xml, string name)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            XmlNode node = doc.SelectSingleNode("/xml/" + name);
            return node == null ? "" : node.InnerText;
        }

        /// <summary>
        /// 给关注者发客服文本消息（cgi-bin/message/custom/send）
        /// </summary>
        public void SendTextMessage(string openId, string text)
        {
            if (string.IsNullOrEmpty(openId) || string.IsNullOrEmpty(text))
                return;
            Call(ApiUrl("cgi-bin/message/custom/send?access_token=" + HttpUtility.UrlEncode(GetAccessToken())),
                json.Serialize(new { touser = openId, msgtype = "text", text = new { content = text } }));
        }

        /// <summary>
        /// 推广海报菜单（V1001_HaiBao）：给关注者发海报文字和他的推广链接（经此链接登录注册的会员以他为上级）
        /// </summary>
        public void SendHaiBao(string openId)
        {
            M_User user = new B_User().GetModelByOpenLogin(openId);
            if (user == null)
                return;
            M_Site site = new B_Site().GetModel();
            SendTextMessage(openId, new B_WeiXin().GetModel().callhaibaotxt + " " + site.Domain.TrimEnd('/') + Param.ApplicationRootPath + "/user/weixin.aspx?getuserid=" + user.UserId);
        }

        /// <summary>
        /// 转到微信网页授权（connect/oauth2/authorize），授权后微信带 code、state 回到 user/weixin.aspx?getcode=1；state 同时存在 Cookie 中，回来时核对
        /// </summary>
        public void Redirect(string scope, int userId, string reurl)
        {
            HttpContext context = HttpContext.Current;
            string state = Guid.NewGuid().ToString("N");
            context.Response.Cookies.Add(new HttpCookie("ObriLinWeiXinState", state) { HttpOnly = true });
            string back = context.Request.Url.GetLeftPart(UriPartial.Authority) + Param.ApplicationRootPath + "/user/weixin.aspx?getcode=1&getuserid=" + userId + "&getreurl=" + HttpUtility.UrlEncode(reurl ?? "");
            context.Response.Redirect(ApiUrl("connect/oauth2/authorize?appid=" + HttpUtility.UrlEncode(new B_WeiXin().GetModel().appid) + "&redirect_uri=" + HttpUtility.UrlEncode(back)
                + "&response_type=code&scope=" + scope + "&state=" + state + "#wechat_redirect"));
        }

        /// <summary>
        /// 网页授权回来：核对 state，用 code 换 access_token 和 openid（sns/oauth2/access_token），取用户资料（sns/userinfo），
        /// 第一次时注册会员（上级为 parentId），然后登录。授权失败时提示
        /// </summary>
        public void CreateUser(string code, int parentId)
        {
            HttpContext context = HttpContext.Current;
            HttpCookie state = context.Request.Cookies["ObriLinWeiXinState"];
            if (state == null || state.Value != context.Request.QueryString["state"])
                Function.UserMsg(0, "<li>微信授权的 state 不符，请重新登录</li><li><a href='" + Param.ApplicationRootPath + "/user/weixin.aspx'>重新登录</a></li>");
            M_WeiXin weixin = new B_WeiXin().GetModel();
            Dictionary<string, object> token = CallJson(ApiUrl("sns/oauth2/access_token?appid=" + HttpUtility.UrlEncode(weixin.appid) + "&secret=" + HttpUtility.UrlEncode(weixin.appsercet)
                + "&code=" + HttpUtility.UrlEncode(code ?? "") + "&grant_type=authorization_code"), null);
            if (Value(token, "openid").Length == 0)
                Function.UserMsg(0, "<li>微信授权失败：" + HttpUtility.HtmlEncode(Value(token, "errmsg")) + "</li><li><a href='" + Param.ApplicationRootPath + "/user/weixin.aspx'>重新登录</a></li>");
            User u = json.Deserialize<User>(Call(ApiUrl("sns/userinfo?access_token=" + HttpUtility.UrlEncode(Value(token, "access_token")) + "&openid=" + HttpUtility.UrlEncode(Value(token, "openid"))), null));
            M_User user = new B_User().GetModel(AddUser(u, parentId));
            new B_User().SetLoginStatus(user.UserId, user.UserName, user.NickName, user.PassWord, user.Email, "no");
        }

        /// <summary>
        /// 关注者的资料（cgi-bin/user/info）
        /// </summary>
        public User GetUserForErWeiMa(string accessToken, string openId)
        {
            return json.Deserialize<User>(Call(ApiUrl("cgi-bin/user/info?access_token=" + HttpUtility.UrlEncode(accessToken) + "&openid=" + HttpUtility.UrlEncode(openId) + "&lang=zh_CN"), null));
        }

        /// <summary>
        /// 微信用户对应的会员：OpenId 已绑定的会员，没有时在微信参数的会员模型中注册一个（用户名为昵称，已被用时加 OpenId 的末 6 位；
        /// 随机密码；上级为 parentId；会员模型表中的一行、好友分组，同注册页），返回会员 Id
        /// </summary>
        public int AddUser(User u, int parentId)
        {
            B_User bllUser = new B_User();
            M_User user = bllUser.GetModelByOpenLogin(u.openid);
            if (user != null)
                return user.UserId;
            M_UserModel userModel = new B_UserModel().GetModel(new B_WeiXin().GetModel().usermodel) ?? new M_UserModel();
            string name = Function.Filter(u.nickname.Length > 0 ? u.nickname : "wx");
            if (bllUser.Exists(name))
                name += "_" + u.openid.Substring(Math.Max(0, u.openid.Length - 6));
            user = new M_User
            {
                UserName = name,
                PassWord = Function.Encrypt(Guid.NewGuid().ToString("N"), 1),
                NickName = Function.Filter(u.nickname),
                ParentId = bllUser.GetModel(parentId) == null ? 0 : parentId,
                ModelId = userModel.ModelId,
                UserGroupId = userModel.UserGroupId,
                LastLoginIP = Function.GetIp(),
                Status = (int)Enums.BadOrGood.Normal,
                OpenLogin = u.openid,
                UserFace = u.headimgurl
            };
            int userId = bllUser.Add(user);
            Common.AddUserInfo(userModel.TableName, userId);
            return userId;
        }
    }
}
