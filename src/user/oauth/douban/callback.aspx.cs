/*
 * Handles the DouBan sign-in callback. It turns the returned code and state into a DouBan user,
 * then hands that user to ExistsUser for login or registration on this site.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using D.OAuth.DouBan;

public partial class user_oauth_douban_callback : System.Web.UI.Page
{
    D.OAuth.DouBan.Helper bllHelper = new D.OAuth.DouBan.Helper();
    D.OAuth.DouBan.User modelUser = new D.OAuth.DouBan.User();
    D.OAuth.Common bllCommon = new D.OAuth.Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // No "code" parameter means the sign-in did not return one, so only the failure
            // message is shown.
            if (!string.IsNullOrEmpty(Request.QueryString["code"]))
            {
                string code = Request.QueryString["code"];
                string state = Request.QueryString["state"];

                //获取到用户信息，执行站内登录或注册
                modelUser = bllHelper.CallBack(code, state);
                //==============二次登录判断==============
                string returnUrl = Request.QueryString["ReturnUrl"];
                // The DouBan user name is passed in two argument places, along with the DouBan id,
                // the DouBan action and the ReturnUrl from the query.
                bllCommon.ExistsUser(0, modelUser.douban_user_name, modelUser.douban_user_name, modelUser.douban_user_id, D.DataType.EnumAction.DouBan, returnUrl);
            }
            else
                D.Common.Function.UserMsg(0, "<li>登录失败</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
}
