/*
 * On every request, passes the URL-encoded ReturnUrl query value to Helper.Login to start Sina
 * authorization.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.OAuth;

/// <summary>
/// 功能：登录时授权页面。
/// </summary>
public partial class user_oauth_sina_login : System.Web.UI.Page
{
    D.OAuth.Sina.Helper bllHelper = new D.OAuth.Sina.Helper();
    protected void Page_Load(object sender, EventArgs e)
    {
        string ReturnUrl = Request.QueryString["ReturnUrl"];
        bllHelper.Login(Function.UrlEncode(ReturnUrl));
    }
}
