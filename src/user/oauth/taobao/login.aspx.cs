/*
 * Starts the OAuth login by handing an encoded ReturnUrl to Helper.Login.
 */
namespace ObriLin.taobao
{
    using D.Common;
    using D.OAuth.TaoBao;
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;

    public partial class user_oauth_taobao_login : Page, IRequiresSessionState
    {
        private Helper bllHelper = new Helper();

        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile) this.Context.Profile;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string str = this.Request.QueryString["ReturnUrl"];
            // The return address is URL-encoded before Helper.Login receives it, so it can travel
            // safely inside another URL.
            this.bllHelper.Login(Function.UrlEncode(str));
        }
    }
}
