/*
 * Handles the mobile member login form. Page_Load runs on every request and loads the site and
 * member settings into fields, which Button1_Click then reads. Button1_Click checks the name and
 * password and treats a zero result as a failure. On failure it counts the attempt toward a timed
 * ban. On success it checks the ban time, the lock flag and approval. It then awards login points
 * within the daily limit, records the login, sets the login state and redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class user_m_login : System.Web.UI.Page
{
    #region 加载
    /// <summary>
    /// Filled from the query string on each load; Button1_Click redirects to it only if it passes
    /// IsLocalUrl.
    /// </summary>
    protected string ReturnUrl = string.Empty;
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_UserLog bllUserLog = new D.BLL.B_UserLog();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        // These settings are reloaded on postbacks too, because Button1_Click reads LoginErrorNum,
        // EnjoinTime, DayLoginNum, IsBbsLogin and the point amounts from them.
        modelSiteUser = bllSiteUser.GetModel();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ReturnUrl"]))
        {
            try
            {
                ReturnUrl = Request.QueryString["ReturnUrl"];
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            this.Page.Title = "用户登录-" + modelSite.SiteName;
            // When IsBbsLogin is false, the emitted script replaces the password box value with
            // its MD5 hash on the Button1 click. Login then receives the hash; in the other mode
            // LoginToMingWen receives the password as typed.
            if (!modelSite.IsBbsLogin)
            {
                StringBuilder HtmlJs = new StringBuilder();
                HtmlJs.AppendLine("<script type=\"text/javascript\">");
                HtmlJs.AppendLine("$(function () {");
                HtmlJs.AppendLine("$(\"#Button1\").click(function () {");
                HtmlJs.AppendLine("$(\"#txtPassWord\").val($.md5($('#txtPassWord').val()));");
                HtmlJs.AppendLine("});");
                HtmlJs.AppendLine("})");
                HtmlJs.AppendLine("</script>");
                LitMd5Pwd.Text = HtmlJs.ToString();
            }
        }
    }
    #endregion

    #region 登录按钮
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        string Name = txtUserName.Text.Trim();
        string PassWord = txtPassWord.Text.Trim();
        int status = 0;
        // The same IsBbsLogin flag later chooses between SetLoginStatusToMingWen and
        // SetLoginStatus, so both steps use the same mode.
        if (modelSite.IsBbsLogin)
            status = bllUser.LoginToMingWen(Name, PassWord);
        else
            status = bllUser.Login(Name, PassWord);

        // Zero is the failure result; any other status is passed as the member's id to GetModel,
        // AddIntegral, UpdateLogin and SetLoginStatus.
        if (status == 0)
        {
            //==============二次登录判断==============
            modelUser = bllUser.GetModel(Name);
            // The name exists, so the failed attempt is counted against it. With LoginErrorNum 5,
            // ErrorNum is raised while it is 0 to 3. At 4 the test 4 < 4 fails, and ErrorTime is
            // set EnjoinTime minutes ahead instead.
            if (modelUser != null)
            {
                // An ErrorTime later than now means a ban is running. time.Minutes is only the
                // minutes part of the TimeSpan: 1 h 5 min left shows 5, and 4 min 50 s shows 4.
                if (modelUser.ErrorTime > System.DateTime.Now)
                {
                    bllUserLog.Add(status, Name, "Login", "登录失败:还在禁止登录时间内", 0);
                    System.DateTime newtime = modelUser.ErrorTime;
                    TimeSpan time = newtime.Subtract(System.DateTime.Now);
                    D.Common.Function.UserMsg(0, "<li>对不起,您已经登录错误 " + modelSiteUser.LoginErrorNum + " 次,将被禁止登录 " + modelSiteUser.EnjoinTime + " 分钟</li><li>请等待" + time.Minutes.ToString() + "分钟后重试</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
                }

                //增加错误登录一次,用于二次登录
                if (modelUser.ErrorNum < modelSiteUser.LoginErrorNum - 1)
                    bllUser.ErrorNum(Name);
                else
                    //超出错误次数记录禁止时间
                    bllUser.ErrorTime(DateTime.Now.AddMinutes(modelSiteUser.EnjoinTime), modelUser.UserId);

                //存在用户，失败记录日志
                bllUserLog.Add(status, Name, "Login", "登录失败:用户名:" + Name, 0);
                D.Common.Function.UserMsg(0, "<li>登录失败，请检测用户名和密码</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
            }
            else
                D.Common.Function.UserMsg(0, "<li>无此用户存在</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
            // Ends the handler after any failure, so no check, points or login state below runs
            // when status is 0.
            return;
        }

        //==============二次登录判断==============
        modelUser = bllUser.GetModel(status);
        // The same ban test is applied even when the password was right, so a banned member gets
        // the wait message.
        if (modelUser.ErrorTime > System.DateTime.Now)
        {
            bllUserLog.Add(status, Name, "Login", "登录失败:还在禁止登录时间内", 0);
            System.DateTime newtime = modelUser.ErrorTime;
            TimeSpan time = newtime.Subtract(System.DateTime.Now);
            D.Common.Function.UserMsg(0, "<li>对不起,您已经登录错误 " + modelSiteUser.LoginErrorNum + " 次,将被禁止登录 " + modelSiteUser.EnjoinTime + " 分钟</li><li>请等待" + time.Minutes.ToString() + "分钟后重试</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }

        //账号被锁
        if (modelUser.IsLock)
        {
            // A locked account is logged and reported with the lock message.
            bllUserLog.Add(status, Name, "Login", "登录失败:账号被锁定", 0);
            D.Common.Function.UserMsg(0, "<li>对不起,您的账号已被锁定,不能登录</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }

        //账号审核
        if (modelUser.Status == 0)
        {
            bllUserLog.Add(status, Name, "Login", "登录失败:账号未通过认证", 0);
            // IsEmailVer only chooses the wording, either to confirm by email or to wait for an
            // administrator.
            if (modelSiteUser.IsEmailVer)
                D.Common.Function.UserMsg(0, "<li>对不起,您的账户还未通过认证,不能登录</li><li>本站点开通了邮箱注册认证，请到注册邮箱收取确认信，并点击连接确认</li><li>如果您没有收到邮件，请联系我们的客服</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
            else
                D.Common.Function.UserMsg(0, "<li>对不起,您的账户还未通过认证,不能登录</li><li>请等待管理员认证</li><li><a href='login.aspx'>重新登录</a>  <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        }

        //==============发送登录积分==============
        if (modelSiteUser.DayLoginNum == -1)
        {
            //不限次数，每次登录奖励积分
            bllUser.AddIntegral(modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddPoint, status);
            // The new balances are computed from modelUser, which was read before AddIntegral.
            // With Integral 100 and LoginAddIntegral 5, 105 is recorded. Money is passed
            // unchanged.
            bllUserAccount.AddLoginAccount(status, Name, modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddIntegral + modelUser.Integral, Convert.ToDecimal(modelSiteUser.LoginAddPoint), modelUser.Point + Convert.ToDecimal(modelSiteUser.LoginAddPoint), 0, modelUser.Money, 0, "登录成功", "Login", DateTime.Now);
            bllUserLog.Add(status, Name, "Login", "登录成功", modelSiteUser.LoginAddIntegral);
        }
        else
        {
            //每日差额奖励积分
            int allInt = bllUserAccount.ToDayLoginNum(status);
            // With DayLoginNum 3, points are given while ToDayLoginNum returns 0, 1 or 2. From 3
            // on, the login is logged with 0 points.
            if (allInt < modelSiteUser.DayLoginNum)
            {
                bllUser.AddIntegral(modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddPoint, status);
                bllUserAccount.AddLoginAccount(status, Name, modelSiteUser.LoginAddIntegral, modelSiteUser.LoginAddIntegral + modelUser.Integral, Convert.ToDecimal(modelSiteUser.LoginAddPoint), Convert.ToDecimal(modelSiteUser.LoginAddPoint) + modelUser.Point, 0, modelUser.Money, 0, "登录成功", "Login", DateTime.Now);
                bllUserLog.Add(status, Name, "Login", "登录成功", modelSiteUser.LoginAddIntegral);
            }
            else
                bllUserLog.Add(status, Name, "Login", "登录成功", 0);
        }

        //==============设置返回==============
        bllUser.UpdateLogin(DateTime.Now, Request.UserHostAddress, status);
        // "onemonth" when the remember box is ticked, otherwise "no"; it is passed to the
        // login-state call.
        string Rem = "no";
        if (checkCookies.Checked)
            Rem = "onemonth";

        // PassWord is the posted value, which is the hash when the client script ran.
        if (modelSite.IsBbsLogin)
            bllUser.SetLoginStatusToMingWen(status, Name, modelUser.NickName, PassWord, modelUser.Email, Rem);
        else
            bllUser.SetLoginStatus(status, Name, modelUser.NickName, PassWord, modelUser.Email, Rem);

        // Any ReturnUrl that is empty or rejected by IsLocalUrl falls back to main.aspx.
        if (ReturnUrl.Length != 0 && D.Common.Function.IsLocalUrl(ReturnUrl))
        {
            Response.Redirect(ReturnUrl);
        }
        else
        {
            Response.Redirect("main.aspx");
        }

    }
    #endregion
    #region 是否存在
    private void Exists()
    {

    }
    #endregion

    /// <summary>
    /// Returns the request context's profile cast to DefaultProfile.
    /// </summary>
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
