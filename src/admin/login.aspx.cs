/*
 * Handles the admin login form. On each request it loads the site record so that both the page
 * setup and the click handler can see whether a certification code is required. The click handler
 * checks in order: the session verification code, the optional certification code, the IP limit,
 * and then the username and password. Only then does it set the login state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_login : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_AdminLog bllAdminLog = new B_AdminLog();
    B_AdminIpLimit bllAdminIpLimit = new B_AdminIpLimit();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Loaded outside the IsPostBack block because ImageButton1_Click reads IsOpenCertCode on
        // postback.
        modelSite = bllSite.GetModel();
        if (!Page.IsPostBack)
        {
            Header.Title = modelSite.SiteName + Resources.Lang.Login_CS_Info_1;
            CssName.Attributes.Add("href", "css/skin/" + Function.GetCssNameColor() + "/css.css");
            ImageButton1.ImageUrl = "css/skin/" + Function.GetCssNameColor() + "/images/login.gif";
            if (modelSite.IsOpenCertCode == false)
            {
                // When certification codes are off, the input is hidden and the click handler
                // skips its check.
                CerCode.Visible = false;
            }
            LitCopy.Text = "<font color=\"#999999\">Copyright &copy; 2009-" + DateTime.Now.ToString("yyyy") + " ObriLin. All rights reserved</font>";
        }
    }
    protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        if (Session["CheckCode"] == null)
        {
            Function.AdminMsg(0, "<li>" + Resources.Lang.Login_CS_Error_1 + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        // The typed code is trimmed and lowercased before encryption, so it matches only if the
        // session holds the encrypted form of that same lowercased text.
        if (Session["CheckCode"].ToString() != Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0))
        {
            Function.AdminMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        if (modelSite.IsOpenCertCode == true)
        {
            if (txtCertCode.Text.Trim().Length == 0)
            {
                Function.AdminMsg(0, "<li>请输入认证码</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
            }
            if (modelSite.IsOpenCertCode == true && (Param.GetVerifyCode() != txtCertCode.Text.Trim()))
            {
                Function.AdminMsg(0, "<li>管理员认证码错误</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
            }
        }
        // The IP limit check runs after the code checks and before the credential lookup.
        bllAdminIpLimit.ExistsIp();
        string UserName = txtUserName.Text.Trim();
        string PassWord = txtPassWord.Text.Trim();
        M_Admin modelAdmin = bllAdmin.GetModel(UserName, PassWord);
        if (modelAdmin == null)
        {
            // Clearing the stored verification code after a failed login means the same code
            // cannot be submitted again.
            Session["CheckCode"] = null;
            // Failed attempts are logged with id 0 and the username that was typed, since no admin
            // record was matched.
            bllAdminLog.Add(0, UserName, "login", "登录失败：用户名:" + UserName);
            Function.AdminMsg(0, "<li>" + Resources.Lang.Login_UserName_PassWord_Error + "</li><li><a href='login.aspx'>" + Resources.Lang.Common_Back + "</a></li>");
            return;
        }
        // The "cms" argument is passed to the login-state method along with the matched admin.
        bllAdmin.SetLoginState(modelAdmin, "cms");
    }
}
