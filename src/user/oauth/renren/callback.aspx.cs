/*
 * Handles the OAuth callback. When a "code" query value is present, it exchanges it, together with
 * the "state" value, through the helper's CallBack for a user. It then passes that user's name and
 * uid, the RenRen action and the ReturnUrl query value to ExistsUser to sign the user in. Without
 * a code, it shows a failure message with a link back to the site root.
 */
using System;

using D.Common;
using D.Model;
using D.OAuth;
using D.OAuth.RenRen;

namespace D.UI
{
    public partial class user_oauth_renren_callback : System.Web.UI.Page
    {
        D.OAuth.RenRen.Helper bllHelper = new D.OAuth.RenRen.Helper();
        D.OAuth.RenRen.User modelUser = new D.OAuth.RenRen.User();
        D.OAuth.Common bllCommon = new D.OAuth.Common();

        protected new System.Web.Profile.DefaultProfile Profile{get{ return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));}}
        protected new System.Web.HttpApplication ApplicationInstance{get { return (this.Context.ApplicationInstance); }}

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["code"]))
                {
                    //第二步：获取AccessToken
                    string code = Request.QueryString["code"];
                    string state = Request.QueryString["state"];

                    modelUser = bllHelper.CallBack(code, state);

                    //第三步：登录bbs或网站
                    string ReturnUrl = Request.QueryString["ReturnUrl"];
                    // The user's name fills both name arguments of ExistsUser.
                    bllCommon.ExistsUser(0, modelUser.name, modelUser.name, modelUser.uid, D.DataType.EnumAction.RenRen, ReturnUrl);
                }
                else
                {
                    Function.UserMsg(0, "<li>登录失败</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
                }
            }
        }
    }
}
