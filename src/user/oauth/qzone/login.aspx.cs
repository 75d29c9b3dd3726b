/*
 * Starts the Qzone sign-in by handing Helper.Login the URL-encoded ReturnUrl from the query
 * string, on every request, postback or not.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_oauth_qzone_login : System.Web.UI.Page
{
    private D.OAuth.Qzone.Helper bllHelper = new D.OAuth.Qzone.Helper();
    protected void Page_Load(object sender, EventArgs e)
    {
        string ReturnUrl = Request.QueryString["ReturnUrl"];
        bllHelper.Login(D.Common.Function.UrlEncode(ReturnUrl));
    }
}
