using D.BLL;
using D.Model;
using OAuth.Library;

namespace D.OAuth.Qzone
{
    /// <summary>
    /// QQ 登录（网站设置的 QQLoginAppId、QQLoginKey）
    /// </summary>
    public class Helper : OAuth2
    {
        public Helper() : this(new B_Site().GetModel()) { }
        private Helper(M_Site site) : base("qzone", site.QQLoginAppId, site.QQLoginKey) { }

        public User CallBack(string code, string state)
        {
            return GetUser<User>(code, state, "");
        }
    }

    public class User
    {
        public string OpenId { get; set; } = "";
        public string NickName { get; set; } = "";
    }
}

namespace D.OAuth.Sina
{
    /// <summary>
    /// 新浪微博登录（网站设置的 SinaLoginAppKey、SinaLoginAppSercet）
    /// </summary>
    public class Helper : OAuth2
    {
        public Helper() : this(new B_Site().GetModel()) { }
        private Helper(M_Site site) : base("sina", site.SinaLoginAppKey, site.SinaLoginAppSercet) { }

        public User CallBack(string code, string state)
        {
            return GetUser<User>(code, state, "");
        }
    }

    public class User
    {
        public string id { get; set; } = "";
        public string screen_name { get; set; } = "";
    }
}

namespace D.OAuth.TaoBao
{
    /// <summary>
    /// 淘宝登录（网站设置的 TaoBaoLoginAppKey、TaoBaoLoginAppSecret）
    /// </summary>
    public class Helper : OAuth2
    {
        public Helper() : this(new B_Site().GetModel()) { }
        private Helper(M_Site site) : base("taobao", site.TaoBaoLoginAppKey, site.TaoBaoLoginAppSecret) { }

        public User CallBack(string code, string state)
        {
            return GetUser<User>(code, state, "");
        }
    }

    public class User
    {
        public string taobao_user_id { get; set; } = "";
        public string taobao_user_nick { get; set; } = "";
    }
}

namespace D.OAuth.RenRen
{
    /// <summary>
    /// 人人网登录（网站设置的 RenRenLoginAppKey、RenRenLoginAppSecret）
    /// </summary>
    public class Helper : OAuth2
    {
        public Helper() : this(new B_Site().GetModel()) { }
        private Helper(M_Site site) : base("renren", site.RenRenLoginAppKey, site.RenRenLoginAppSecret) { }

        public User CallBack(string code, string state)
        {
            return GetUser<User>(code, state, "");
        }
    }

    public class User
    {
        public string uid { get; set; } = "";
        public string name { get; set; } = "";
    }
}

namespace D.OAuth.DouBan
{
    /// <summary>
    /// 豆瓣登录（网站设置的 DouBanLoginAppKey、DouBanLoginAppSecret）
    /// </summary>
    public class Helper : OAuth2
    {
        public Helper() : this(new B_Site().GetModel()) { }
        private Helper(M_Site site) : base("douban", site.DouBanLoginAppKey, site.DouBanLoginAppSecret) { }

        public User CallBack(string code, string state)
        {
            return GetUser<User>(code, state, "");
        }
    }

    public class User
    {
        public string douban_user_id { get; set; } = "";
        public string douban_user_name { get; set; } = "";
    }
}

namespace D.OAuth.TQQ
{
    /// <summary>
    /// 腾讯微博登录（网站设置的 TQQLoginAppKey、TQQLoginAppSecret）；回调带回用户的 openid、openkey
    /// </summary>
    public class Helper : OAuth2
    {
        public Helper() : this(new B_Site().GetModel()) { }
        private Helper(M_Site site) : base("tqq", site.TQQLoginAppKey, site.TQQLoginAppSecret) { }

        public User CallBack(string code, string openid, string openkey, string state)
        {
            return GetUser<User>(code, state, "&openid=" + System.Web.HttpUtility.UrlEncode(openid) + "&openkey=" + System.Web.HttpUtility.UrlEncode(openkey));
        }
    }

    public class User
    {
        public string OpenId { get; set; } = "";
        public string Name { get; set; } = "";
        public string Nick { get; set; } = "";
    }
}
