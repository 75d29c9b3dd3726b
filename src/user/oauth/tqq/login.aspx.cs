/*
 * Sends the visitor to the provider's authorisation step through Helper.Login, passing the
 * ReturnUrl query value after Function.UrlEncode.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.OAuth.TQQ;
using D.Common;

/// <summary>
/// QQ授权登陆跳转网页，其它授权登陆方式不可用此页面
/// </summary>
public partial class user_oauth_tqq_login : System.Web.UI.Page
{
    private Helper bllHelper = new Helper();
    protected void Page_Load(object sender, EventArgs e)
    {
        string ReturnUrl = Request.QueryString["ReturnUrl"];
        // This runs on every request, postback or not.
        bllHelper.Login(Function.UrlEncode(ReturnUrl));
    }
}
