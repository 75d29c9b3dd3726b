/*
 * Handles member sign-in. Page_Load reads ReturnUrl, sends mobile browsers to the mobile login and
 * hides the verification code when the settings do not require it. Unless IsBbsLogin is set, it
 * also injects a script that replaces the password field with its MD5 hash before the form posts.
 * The click handler validates the form through Exists and authenticates with Login or
 * LoginToMingWen. It then applies lockout, lock and approval checks, awards daily login points,
 * records the login and sets the login status before redirecting. Failed attempts on an existing
 * account raise an error counter and, at the configured limit, set a lockout end time.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class user_login : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_UserLog bllUserLog = new D.BLL.B_UserLog();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
    protected string ReturnUrl = string.Empty;
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelSiteUser = bllSiteUser.GetModel();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ReturnUrl"]))
        {
            try
            {
                // ReturnUrl is stored as given; it is checked with IsLocalUrl only right before
                // the final redirect after a successful login.
                ReturnUrl = Request.QueryString["ReturnUrl"];
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            if (D.Common.Function.IsMobile())
            {
                // The ReturnUrl value is appended as received, so the mobile page gets the same
                // value.
                Response.Redirect("m/login.aspx?ReturnUrl=" + ReturnUrl);
                Response.End();
            }
            if (!modelSiteUser.IsLoginVer)
            {
                DivVerCode.Visible = false;
            }
            if (!modelSite.IsBbsLogin)
            {
                StringBuilder theStr = new StringBuilder();
                theStr.AppendLine("<script type=\"text/javascript\">");
                theStr.AppendLine("$(function () {");
                theStr.AppendLine("$(\"#UserLoginButtonImg\").click(function () {");
                // On button click the hash replaces the typed text in the field, so the server
                // receives the MD5 value and Login works with that. When IsBbsLogin is on, no
                // script is added and LoginToMingWen gets the password as typed.
                theStr.AppendLine("$(\"#txtPassWord\").val($.md5($('#txtPassWord').val()));");
                theStr.AppendLine("});");
                theStr.AppendLine("})");
                theStr.AppendLine("</script>");
                LitMd5Pwd.Text = theStr.ToString();
            }
            this.Page.Title = modelSite.SiteName;
            LitFooter.Text = "Copyright &copy; 2009-" + DateTime.Now.ToString("yyyy") + " ObriLin. All rights reserved. 易点内容管理系统网站建设更容易";
        }
    }

    protected void UserLoginButtonImg_Click(object sender, ImageClickEventArgs e)
    {
        Exists();
        // The stored code is cleared as soon as Exists has compared it, so one code cannot be used
        // for a second attempt.
        Session["CheckCode"] = null;
        string userName = txtUserName.Text.Trim();
        string passWord = txtPassWord.Text.Trim();
        int UserId = 0;
        // IsBbsLogin decides both whether the browser hashes the password in Page_Load and which
        // check runs here, so the two must stay in step.
        if (modelSite.IsBbsLogin)
        {
            UserId = bllUser.LoginToMingWen(userName, passWord);
        }
        else
        {
            UserId = bllUser.Login(userName, passWord);
        }

        // A result of 0 means the name and password did not match. The name is then looked up on
        // its own so the failure can be counted against an existing account.
        if (UserId == 0)
        {
            modelUser = bllUser.GetModel(userName);
            if (modelUser != null)
            {
                // An account still inside its lockout window is told how long to wait. T.Minutes
                // is the minutes component of the remaining span, truncated, so 4 minutes 50
                // seconds shows 4.
                if (modelUser.ErrorTime > DateTime.Now)
                {
                    bllUserLog.Add(UserId, userName, "Login", "登录失败:还在禁止登录时间内", 0);
                    DateTime Times = modelUser.ErrorTime;
                    TimeSpan T = Times.Subtract(DateTime.Now);
                    D.Common.Function.UserMsg(0, "<li>对不起,您已经登录错误 " + modelSiteUser.LoginErrorNum + " 次,将被禁止登录 " + modelSiteUser.EnjoinTime + " 分钟</li><li>请等待" + T.Minutes.ToString() + "分钟后重试</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
                }
                // With LoginErrorNum 5, ErrorNum values 0 to 3 are incremented. The failure that
                // arrives with ErrorNum 4 sets ErrorTime to now plus EnjoinTime minutes instead.
                if (modelUser.ErrorNum < (modelSiteUser.LoginErrorNum - 1))
                {
                    bllUser.ErrorNum(userName);
                }
                else
                {
                    bllUser.ErrorTime(DateTime.Now.AddMinutes(modelSiteUser.EnjoinTime), modelUser.UserId);
                }
                // UserId is still 0 here, so the log entry is tied to the typed name only.
                bllUserLog.Add(UserId, userName, "Login", "登录失败:用户名:" + userName, 0);
                D.Common.Function.UserMsg(0, "<li>登录失败，请检测用户名和密码</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
                return;
            }
            else
            {
                // An unknown name gets the same message as a wrong password, and nothing is
                // counted or logged.
                D.Common.Function.UserMsg(0, "<li>登录失败，请检测用户名和密码</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
                return;
            }
        }
        // The account is reloaded by id, so the lockout, lock and status checks below use the
        // authenticated record.
        modelUser = bllUser.GetModel(UserId);
        if (modelUser.ErrorTime > DateTime.Now)
        {
            bllUserLog.Add(UserId, userName, "Login", "登录失败:还在禁止登录时间内", 0);
            DateTime Times = modelUser.ErrorTime;
            TimeSpan T = Times.Subtract(DateTime.Now);
            D.Common.Function.UserMsg(0, "<li>对不起,您已经登录错误 " + modelSiteUser.LoginErrorNum + " 次,将被禁止登录 " + modelSiteUser.EnjoinTime + " 分钟</li><li>请等待" + T.Minutes.ToString() + "分钟后重试</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }
        if (modelUser.IsLock)
        {
            bllUserLog.Add(UserId, userName, "Login", "登录失败:账号被锁定", 0);
            D.Common.Function.UserMsg(0, "<li>对不起,您的账号已被锁定,不能登录</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }
        // Status 0 means not yet approved. The message depends on whether email verification is
        // enabled, pointing either to the confirmation mail or to the administrator.
        if (modelUser.Status == 0)
        {
            bllUserLog.Add(UserId, userName, "Login", "登录失败:账号未通过认证", 0);
            if (modelSiteUser.IsEmailVer)
                D.Common.Function.UserMsg(0, "<li>对不起,您的账户还未通过认证,不能登录</li><li>本站点开通了邮箱注册认证，请到注册邮箱收取确认信，并点击连接确认</li><li>如果您没有收到邮件，请联系我们的客服</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
            else
                D.Common.Function.UserMsg(0, "<li>对不起,您的账户还未通过认证,不能登录</li><li>请等待管理员认证</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        }
        //登陆帐户
        if (modelSiteUser.DayLoginNum == -1)
        {
            // DayLoginNum -1 removes the daily limit, so every successful login adds
            // LoginAddIntegral and LoginAddPoint.
            bllUser.AddIntegral(modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddPoint, UserId);
            // The balances written to the account record are computed from modelUser as loaded
            // before AddIntegral, so they equal the old totals plus the amounts just added.
            bllUserAccount.AddLoginAccount(UserId, userName, modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddIntegral + modelUser.Integral, modelSiteUser.LoginAddPoint, modelUser.Point + modelSiteUser.LoginAddPoint, 0, modelUser.Money, 0, "登录成功", "Login", DateTime.Now);
            bllUserLog.Add(UserId, userName, "Login", "登录成功", modelSiteUser.LoginAddIntegral);
        }
        else
        {
            // Otherwise only the first DayLoginNum logins of the day earn the bonus. With a limit
            // of 3, counts 0, 1 and 2 are rewarded, and the fourth login is logged with 0.
            int toDay = bllUserAccount.ToDayLoginNum(UserId);
            if (toDay < modelSiteUser.DayLoginNum)
            {
                bllUser.AddIntegral(modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddPoint, UserId);
                bllUserAccount.AddLoginAccount(UserId, userName, modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddIntegral + modelUser.Integral, modelSiteUser.LoginAddPoint, modelSiteUser.LoginAddPoint + modelUser.Point, 0, modelUser.Money, 0, "登录成功", "Login", DateTime.Now);
                bllUserLog.Add(UserId, userName, "Login", "登录成功", modelSiteUser.LoginAddIntegral);
            }
            else
            {
                bllUserLog.Add(UserId, userName, "Login", "登录成功", 0);
            }
        }

        // The login time and client IP are recorded before the login status is set.
        bllUser.UpdateLogin(DateTime.Now, Request.UserHostAddress, UserId);
        if (modelSite.IsBbsLogin)
        {
            // DropCookie's selected value is passed through to the status call, which follows the
            // same IsBbsLogin split as authentication.
            bllUser.SetLoginStatusToMingWen(UserId, userName, modelUser.NickName, passWord, modelUser.Email, DropCookie.SelectedValue);
        }
        else
        {
            bllUser.SetLoginStatus(UserId, userName, modelUser.NickName, passWord, modelUser.Email, DropCookie.SelectedValue);
        }
        // Redirects only to a ReturnUrl that IsLocalUrl accepts; anything else lands on main.aspx.
        if (ReturnUrl.Length != 0 && D.Common.Function.IsLocalUrl(ReturnUrl))
        {
            Response.Redirect(ReturnUrl);
        }
        else
        {
            Response.Redirect("main.aspx");
        }
    }

    private void Exists()
    {
        // Each check reports through UserMsg. The user name is checked first, then the password,
        // then, when IsLoginVer is on, the code.
        if (txtUserName.Text.Trim().Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>请输入用户名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtPassWord.Text.Trim().Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>请输入密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (modelSiteUser.IsLoginVer)
        {
            if (txtVerCode.Text.Trim().Length == 0)
            {
                D.Common.Function.UserMsg(0, "<li>请输入验证码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if (Session["CheckCode"] == null)
            {
                D.Common.Function.UserMsg(0, "<li>验证码失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            }
            // The session holds the code in the form Encrypt returns with mode 0. The typed code
            // is lowercased and passed through the same call before comparing, which makes the
            // check case-insensitive.
            if (Session["CheckCode"].ToString() != D.Common.Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0))
            {
                D.Common.Function.UserMsg(0, "<li>验证码输入错误</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            }
        }
    }
}
