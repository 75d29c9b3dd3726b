/*
 * Handles the return from the login provider after authorisation. On first load with a "code"
 * query value, it passes code, state, openid and openkey to Helper.CallBack. It then passes the
 * returned user's name, nickname and OpenId, the TQQ action and the ReturnUrl query value to
 * Common.ExistsUser. Without a code, it shows a failure message linking to the application root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.OAuth;
using D.OAuth.TQQ;

/// <summary>
/// QQ授权登陆回调网页，其它授权登陆方式不可用此页面
/// </summary>
public partial class user_oauth_tqq_callback : System.Web.UI.Page
{
    private Helper bllHelper = new Helper();
    private User modelUser = new User();
    private Common bllCommon = new Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["code"]))
            {
                #region 获取回调数据
                string code = Request.QueryString["code"];
                string state = Request.QueryString["state"];
                string openid = Request.QueryString["openid"];
                string openkey = Request.QueryString["openkey"];
                #endregion

                modelUser = bllHelper.CallBack(code, openid, openkey, state);
                string ReturnUrl = Request.QueryString["ReturnUrl"];
                bllCommon.ExistsUser(0, modelUser.Name, modelUser.Nick, modelUser.OpenId, D.DataType.EnumAction.TQQ, ReturnUrl);
            }
            else
            {
                // The home link is built from Param.ApplicationRootPath followed by "/".
                Function.UserMsg(0, "<li>登录失败</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
            }
        }
    }
}
