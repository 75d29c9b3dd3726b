/*
 * Handles the return from the Qzone sign-in. The code and state from the query string go to
 * Helper.CallBack, and the resulting user's nickname and OpenId go to Common.ExistsUser as a QQ
 * action, together with the ReturnUrl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.BLL;
using D.Common;

public partial class user_oauth_qzone_callback : System.Web.UI.Page
{
    private D.OAuth.Qzone.Helper bllHelper = new D.OAuth.Qzone.Helper();
    private D.OAuth.Qzone.User modelUser = new D.OAuth.Qzone.User();
    private D.OAuth.Common bllCommon = new D.OAuth.Common();
    private B_Bbs bllBbs = new B_Bbs();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Without a code parameter the page falls through to the failure message, which links
            // back to the site root.
            if (!string.IsNullOrEmpty(Request.QueryString["code"]))
            {
                string code = Request.QueryString["code"];
                string state = Request.QueryString["state"];
                modelUser = bllHelper.CallBack(code, state);
                string ReturnUrl = Request.QueryString["ReturnUrl"];
                bllCommon.ExistsUser(0, modelUser.NickName, modelUser.NickName, modelUser.OpenId, D.DataType.EnumAction.QQ, ReturnUrl);
                return;
            }
            Function.UserMsg(0, "<li>登录失败</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }
    }
}
