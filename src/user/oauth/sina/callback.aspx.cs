/*
 * Handles the return from Sina sign-in. When a "code" query value is present, Helper.CallBack
 * turns code and state into a Sina user, and Common.ExistsUser receives its screen_name (passed
 * twice), its id, the Sina action and ReturnUrl. Without a code, a failure message links to the
 * site root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.OAuth;

/// <summary>
/// 功能：登录时OAuth回调页面。
/// </summary>
public partial class user_oauth_sina_callback : System.Web.UI.Page
{
    D.OAuth.Sina.Helper bllHelper = new D.OAuth.Sina.Helper();
    D.OAuth.Sina.User modelUser = new D.OAuth.Sina.User();
    D.OAuth.Common bllCommon = new D.OAuth.Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["code"]))
            {
                string code = Request.QueryString["code"];
                string state = Request.QueryString["state"];
                modelUser = bllHelper.CallBack(code, state);
                string ReturnUrl = Request.QueryString["ReturnUrl"];
                bllCommon.ExistsUser(0, modelUser.screen_name, modelUser.screen_name, modelUser.id, D.DataType.EnumAction.Sina, ReturnUrl);
            }
            else
            {
                Function.UserMsg(0, "<li>登录失败</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
            }
        }
    }
}
