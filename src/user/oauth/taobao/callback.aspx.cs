/*
 * Handles the return from the external OAuth provider. It sends the "code" and "state" values to
 * Helper.CallBack to get the provider's user, then passes that user's nick and id, with the
 * ReturnUrl, to ExistsUser for the TaoBao action.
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

    public partial class user_oauth_taobao_callback : Page, IRequiresSessionState
    {
        private D.OAuth.Common bllCommon = new D.OAuth.Common();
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
        private Helper bllHelper = new Helper();
        private User modelUser = new User();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // A request without "code" is treated as a failed login and only shows an error
                // with a home link.
                if (!string.IsNullOrEmpty(this.Request.QueryString["code"]))
                {
                    string code = this.Request.QueryString["code"];
                    string state = this.Request.QueryString["state"];
                    this.modelUser = this.bllHelper.CallBack(code, state);
                    string returnUrl = this.Request.QueryString["ReturnUrl"];
                    // The nick is passed as both name arguments. The ReturnUrl is passed on
                    // unchanged.
                    this.bllCommon.ExistsUser(0, this.modelUser.taobao_user_nick, this.modelUser.taobao_user_nick, this.modelUser.taobao_user_id, D.DataType.EnumAction.TaoBao, returnUrl);
                }
                else
                {
                    Function.UserMsg(0, "<li>登录失败</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
                }
            }
        }
    }
}
