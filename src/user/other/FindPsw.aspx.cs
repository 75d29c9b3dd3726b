/*
 * Recovers a forgotten password in one of two ways chosen by site settings: mailing a reset link,
 * or answering the stored security question. Page_Load loads the site and registration settings on
 * every request because both button handlers use them, and on first load it picks which choices
 * are shown. Button1_Click checks the image code and user name, then either sends the mail or
 * switches to the second panel and records the user name in session. Button3_Click then checks the
 * new password, that session name and the answer before resetting the password.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using System.Data.SqlClient;
using D.Model;
using D.BLL;

public partial class user_other_FindPsw : System.Web.UI.Page
{
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_Mail bllMail = new B_Mail();

    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Model bllModel = new B_Model();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelSiteUser = bllSiteUser.GetModel();
        modelSite = bllSite.GetModel();
        if (!Page.IsPostBack)
        {
            // With email registration off, only the question method is offered. With the question
            // method off and email on, only email is offered. When both are on, the question
            // method is preselected.
            if (!modelSiteUser.IsRegEmail)
            {
                RadioButton1.Checked = true;
                Rad2.Visible = false;
            }
            Page.Title = "找回密码-" + modelSite.SiteName;
            if (!modelSiteUser.IsQuestion)
            {
                if (modelSiteUser.IsRegEmail)
                {
                    RadioButton2.Checked = true;
                    Rad1.Visible = false;
                }
            }
            else
            {
                RadioButton1.Checked = true;
            }
            // The second panel, with the answer and new password fields, stays hidden until
            // Button1_Click selects the question method.
            Tab2.Visible = false;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        //验证码
        if (Session["CheckCode"] == null)
        {
            Function.UserMsg(0, "<li>" + Resources.Lang.Login_CS_Error_1 + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        // The stored code is removed before the comparison, so each code can be tried only once.
        string sessionCheckCode = Session["CheckCode"].ToString();
        Session.Remove("CheckCode");
        // The typed code is trimmed, lower-cased and then encrypted with mode 0, so the comparison
        // ignores case and surrounding spaces.
        if (sessionCheckCode != Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0))
        {
            Function.UserMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }

        string txtName = Function.Filter(txtUserName.Text);
        if (txtName.Length == 0)
        {
            Function.UserMsg(0, "<li>请输入用户名称</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }        
        modelUser = bllUser.GetModel(txtName);
        if (modelUser == null)
        {
            Function.UserMsg(0, "<li>不存在此用户</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        if (RadioButton2.Checked)
        {
            try
            {
                // The GUID goes into the link only in encrypted form (mode 1), while the plain
                // value is stored on the user row below.
                Guid guid = Guid.NewGuid();
                string sid = guid.ToString();
                string url = modelSite.Domain + "/user/other/SetPassWord.aspx?sid=" + Function.Encrypt(sid, 1);
                string body = modelSiteUser.EmailBackPassContent;
                // Each placeholder is matched ignoring case, so {username} in the template is
                // replaced as well.
                body = Regex.Replace(body, "{UserName}", txtUserName.Text.Trim(), RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "{SiteName}", modelSite.SiteName, RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "{Domain}", modelSite.Domain, RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "{Logo}", modelSite.Domain + modelSite.LogoURL, RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "{Url}", url, RegexOptions.IgnoreCase);
                //发送邮件
                bllMail.Body = body;
                bllMail.Subject = modelSite.SiteName + "密码修复";
                bllMail.ToMail = modelUser.Email;
                bllMail.Send();
                // This runs after Send, so a failure while sending leaves RegConfirm unchanged.
                // The stored value is the plain sid, a comma, then today's date as yyyy-MM-dd.
                bllModel.UpdateOneFieldValue("D_User", "RegConfirm", sid + "," + DateTime.Now.ToString("yyyy-MM-dd"), "VarChar", "UserId", modelUser.UserId.ToString(), "Integer");
                Function.UserMsg(1, "<li>邮件发送成功，登录邮箱获取链接</li><li><a href='" + Param.ApplicationRootPath + "/'>返回站点首页</a></li>", false);
            }
            catch
            {
                // Any exception from building, sending or saving lands here with one generic
                // message.
                Function.UserMsg(0, "<li>邮件发送失败，请联系管理员</li><li><a href='" + Param.ApplicationRootPath + "/'>返回站点首页</a></li>");
            }
        }
        else if (RadioButton1.Checked)
        {
            Tab1.Visible = false;
            Tab2.Visible = true;
            txtUserName1.Text = modelUser.UserName;
            txtQuestion.Text = modelUser.Question;
            // Ties the second step to the user who passed the image-code check in this step.
            Session["FindPswUser"] = modelUser.UserName;

        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string txtName = Function.Filter(txtUserName1.Text);
        if (txtName.Length == 0)
        {
            Function.UserMsg(0, "<li>请输入用户名称</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        string txtPsw1 = txtPassWord.Text.Trim();
        if (txtPsw1.Length == 0)
        {
            Function.UserMsg(0, "<li>请输入新密码</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        // Length is checked after trimming, so 6 to 30 characters inclusive are accepted.
        if (txtPsw1.Length < 6 || txtPsw1.Length > 30)
        {
            Function.UserMsg(0, "<li>密码长度在6~30之间</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        string txtPsw2 = txtPassWord2.Text.Trim();
        if (txtPsw2.Length == 0)
        {
            Function.UserMsg(0, "<li>请输入重复新密码</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        if (txtPsw1 != txtPsw2)
        {
            Function.UserMsg(0, "<li>两次密码输入不一样</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        modelUser = bllUser.GetModel(txtName);
        if (modelUser == null)
        {
            Function.UserMsg(0, "<li>不存在此用户</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        // Only a user who reached the question panel in this session may reset, and only for that
        // same name.
        if (Session["FindPswUser"] == null || Session["FindPswUser"].ToString() != modelUser.UserName)
        {
            Function.UserMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        // The name is removed before the answer is checked, so a wrong answer means going through
        // the first step again.
        Session.Remove("FindPswUser");
        // The stored answer is compared in encrypted form, using the same mode 1 used for
        // passwords.
        if (modelUser.Answer != Function.Encrypt(txtAnswer.Text.Trim(), 1))
        {
            Function.UserMsg(0, "<li>密码提示答案错误</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
        try
        {
            // Passes the newly encrypted password together with the user's id, name and current
            // stored password.
            bllUser.ResetPassWord(Function.Encrypt(txtPsw1, 1), modelUser.UserId, modelUser.UserName, modelUser.PassWord);
            Function.UserMsg(1, "<li>成功修改密码,请登陆</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a> <a href='" + Param.ApplicationRootPath + "/user/login.aspx'>登录网站</a></li>", false);
        }
        catch
        {
            Function.UserMsg(0, "<li>密码修改失败</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        }
    }
}
