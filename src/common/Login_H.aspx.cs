/*
 * Prepares the login box and registers B_User for AjaxPro client calls. It reads site-user and
 * site settings, then wires the register button and captcha image. It switches panels when the
 * visitor is already logged in and emits a script that runs UserLogin when Button2 is clicked.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

public partial class common_Login_H : System.Web.UI.Page
{
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();

    D.BLL.B_User bllUser = new D.BLL.B_User();

    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        //防止网页过期
        Response.Cache.SetNoStore();
        //注册Ajax
        Utility.RegisterTypeForAjax(typeof(D.BLL.B_User));

        // Both settings objects are read below without null checks.
        modelSiteUser = bllSiteUser.GetModel();
        modelSite = bllSite.GetModel();
        ButReg.Attributes.Add("onclick", "window.location.href='" + D.Common.Param.ApplicationRootPath + "/user/reg.aspx?ModelId=1'");

        imgVerify.ImageUrl = D.Common.Param.ApplicationRootPath + "/common/logincode.aspx?";
        // The captcha block is hidden only when login verification is turned off in the site-user
        // settings.
        if (!modelSiteUser.IsLoginVer)
            DivCode.Attributes.Add("style", "display:none");

        //如果已经登录
        if (bllUser.IsLogin())
        {
            // A logged-in visitor sees AjaxLogin2 in place of the login form.
            AjaxLogin.Attributes.Add("style", "display:none");
            AjaxLogin2.Attributes.Add("style", "display:");
        }
        
        StringBuilder builder = new StringBuilder();
        // Without forum login, the script replaces the password box's value with its MD5 hash in
        // the browser before UserLogin runs; with forum login, the password is sent as typed.
        if (!modelSite.IsBbsLogin)
        {
            builder.AppendLine("<script type=\"text/javascript\">");
            builder.AppendLine("$(function () {");
            builder.AppendLine("$(\"#Button2\").click(function () {");
            builder.AppendLine("$(\"#txtPassWord\").val($.md5($('#txtPassWord').val()));");
            builder.AppendLine("UserLogin();");
            builder.AppendLine("});");
            builder.AppendLine("})");
            builder.AppendLine("</script>");
        }
        else
        {
            builder.AppendLine("<script type=\"text/javascript\">");
            builder.AppendLine("$(function () {");
            builder.AppendLine("$(\"#Button2\").click(function () {");
            builder.AppendLine("UserLogin();");
            builder.AppendLine("});");
            builder.AppendLine("})");
            builder.AppendLine("</script>");
        }
        LitMd5Pwd.Text = builder.ToString();
    }

}
