/*
 * Serves the login page for the exam admin area. Page_Load loads the site and exam settings on
 * every request, and on first view it also fills the title, stylesheet, certification-code row and
 * footer. On submit, ImageButton1_Click checks these in order: the captcha held in session, the
 * optional certification code, the IP-limit check, and then the user name and password. Each
 * failure is reported through Function.AdminExamMsg. A matched admin is passed to SetLoginState
 * with the "exam" tag, and a miss is first written to the admin log.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;

    public partial class admin_exam_login : System.Web.UI.Page
    {
        B_Site bllSite = new B_Site();
        D.Model.M_Site modelSite = new D.Model.M_Site();
        B_Admin bllAdmin = new B_Admin();
        B_AdminLog bllAdminLog = new B_AdminLog();
        B_AdminIpLimit bllAdminIpLimit = new B_AdminIpLimit();
        B_SiteExam bllSiteExam = new B_SiteExam();
        D.Model.M_SiteExam modelSiteExam = new D.Model.M_SiteExam();
		protected void Page_Load(object sender, EventArgs e)
		{
            // On postback Page_Load runs before the click handler, so reloading both models here
            // gives ImageButton1_Click the current settings.
            modelSite = bllSite.GetModel();
            modelSiteExam = bllSiteExam.GetModel();
			if (!this.Page.IsPostBack)
			{
                CssName.Attributes.Add("href", "css/exam/css.css");
                Header.Title = modelSiteExam.Name + Resources.Lang.Login_CS_Info_1;
                // The click handler checks the same IsOpenCertCode flag, so the hidden row and the
                // skipped check stay in step.
                if (!modelSite.IsOpenCertCode) CerCode.Visible = false;
                LitCopy.Text = "<font color=\"#999999\">Copyright &copy; 2009-" + DateTime.Now.ToString("yyyy") + " ObriLin. All rights reserved</font";
            }
		}
        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (Session["CheckCode"] == null)
            {
                Function.AdminExamMsg(0,
                "<li>" + Resources.Lang.Login_CS_Error_1 + "</li>" +
                "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
            }
            // The code is removed from session before it is compared, so each captcha value can be
            // tried only once. A second post without a new image finds Session["CheckCode"] null.
            string checkCode = Session["CheckCode"].ToString();
            Session.Remove("CheckCode");
            // The session value is compared against the typed text after it is trimmed, lowercased
            // and passed through Function.Encrypt with mode 0, so "AbC " and "abc" give the same
            // result.
            if (checkCode!=Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0))
            {
                Function.AdminExamMsg(0,
                "<li>" + Resources.Lang.Login_VerCode_Error + "</li>" +
                "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
            }
            //检测提交的认证码
            if (modelSite.IsOpenCertCode)
            {
                if (txtCertCode.Text.Trim().Length == 0)
                    Function.AdminExamMsg(0, "<li>请输入认证码</li>" +
                    "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
                // The typed code must equal Param.GetVerifyCode() exactly after trimming, so this
                // comparison is case-sensitive, unlike the captcha.
                if (modelSite.IsOpenCertCode && Param.GetVerifyCode() != txtCertCode.Text.Trim())
                    Function.AdminExamMsg(0, "<li>管理员认证码错误</li>" +
                    "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
            }

            bllAdminIpLimit.ExistsIp();//检查IP是否合法
            string userName = txtUserName.Text.Trim();
            string passWord = txtPassWord.Text.Trim();
            // The lookup uses the trimmed name and password, and a null model is treated as a
            // failed login.
            D.Model.M_Admin modelAdmin = bllAdmin.GetModel(userName, passWord);
            if (modelAdmin == null)
            {
                // The attempt is logged with id 0 and the typed name before the message is shown.
                bllAdminLog.Add(0,userName,"login", "登录失败：用户名:" + userName);
                Function.AdminExamMsg(0,
                    "<li>" + Resources.Lang.Login_UserName_PassWord_Error + "</li>" +
                    "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
            }
            else
            {
                bllAdmin.SetLoginState(modelAdmin, "exam");
            }
        }	
	}
