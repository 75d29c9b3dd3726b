/*
 * Login panel page. It turns off response storing, registers B_User for AjaxPro client calls, and
 * points the register button and verification image at paths under the application root. It hides
 * the code box when the site user settings do not ask for it, and swaps AjaxLogin for AjaxLogin2
 * when a user is already logged in. Finally it writes into LitMd5Pwd a script that runs UserLogin
 * when Button2 is clicked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class common_Login_V : System.Web.UI.Page
{
    private D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    private D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        // SetNoStore tells browsers and proxies not to keep a copy, so the login-state panels are
        // rebuilt on each request.
        Response.Cache.SetNoStore();
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_User));
        this.modelSiteUser = this.bllSiteUser.GetModel();
        this.modelSite = this.bllSite.GetModel();
        this.ButReg.Attributes.Add("onclick", "window.location.href='" + D.Common.Param.ApplicationRootPath +"/user/reg.aspx?ModelId=1'");
        this.imgVerify.ImageUrl = D.Common.Param.ApplicationRootPath+"/common/logincode.aspx?";
        if (!this.modelSiteUser.IsLoginVer)
            this.DivCode.Attributes.Add("style", "display:none");
        if (this.bllUser.IsLogin())
        {
            this.AjaxLogin.Attributes.Add("style", "display:none");
            this.AjaxLogin2.Attributes.Add("style", "display:");
        }
        StringBuilder sb = new StringBuilder();
        // When forum login is off, the script replaces the password box value with its MD5 before
        // calling UserLogin; when it is on, UserLogin receives the password as typed.
        if (!modelSite.IsBbsLogin)
        {
            sb.AppendLine("<script type=\"text/javascript\">");
            sb.AppendLine("$(function () {");
            sb.AppendLine("$(\"#Button2\").click(function () {");
            sb.AppendLine("$(\"#txtPassWord\").val($.md5($('#txtPassWord').val()));");
            sb.AppendLine("UserLogin();");
            sb.AppendLine("});");
            sb.AppendLine("})");
            sb.AppendLine("</script>");
        }
        else
        {
            sb.AppendLine("<script type=\"text/javascript\">");
            sb.AppendLine("$(function () {");
            sb.AppendLine("$(\"#Button2\").click(function () {");
            sb.AppendLine("UserLogin();");
            sb.AppendLine("});");
            sb.AppendLine("})");
            sb.AppendLine("</script>");
        }
        LitMd5Pwd.Text = sb.ToString();
    }
}
