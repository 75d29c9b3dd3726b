/*
 * Starts the OAuth login by passing the ReturnUrl query value, URL-encoded, to the helper's Login;
 * the callback page later reads a ReturnUrl query value when it finishes sign-in.
 */
using System;

using D.Common;
using D.Model;
using D.OAuth;

namespace D.UI
{
    public partial class user_oauth_renren_login : System.Web.UI.Page
    {
        D.OAuth.RenRen.Helper bllHelper = new D.OAuth.RenRen.Helper();

        protected new System.Web.Profile.DefaultProfile Profile{get{ return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));}}
        protected new System.Web.HttpApplication ApplicationInstance{get { return (this.Context.ApplicationInstance); }}

        protected void Page_Load(object sender, EventArgs e)
        {
            string ReturnUrl = Request.QueryString["ReturnUrl"];
            bllHelper.Login(Function.UrlEncode(ReturnUrl));
        }
    }
}
