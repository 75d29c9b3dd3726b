using System.Web;
using D.BLL;
using D.Common;

namespace D.OAuth.WeiXin
{
    /// <summary>
    /// 微信中的会员登录
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// 在微信中打开会员页面而没有登录时，转到微信登录页 user/weixin.aspx，登录后回到 url
        /// </summary>
        public void ExistsLogin(string url)
        {
            if (!new B_User().IsLogin())
                HttpContext.Current.Response.Redirect(Param.ApplicationRootPath + "/user/weixin.aspx?getreurl=" + HttpUtility.UrlEncode(url));
        }
    }
}
