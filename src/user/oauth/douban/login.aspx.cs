/*
 * Starts the DouBan sign-in by passing the page's ReturnUrl, URL-encoded, to the helper's Login
 * method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_oauth_douban_login : System.Web.UI.Page
{
    D.OAuth.DouBan.Helper bllHelper = new D.OAuth.DouBan.Helper();

    protected void Page_Load(object sender, EventArgs e)
    {
        string returnUrl = Request.QueryString["ReturnUrl"];
        // Runs on every request, postbacks included, and encodes the ReturnUrl before passing it
        // on.
        bllHelper.Login(D.Common.Function.UrlEncode(returnUrl));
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
