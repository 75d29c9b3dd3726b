/*
 * Registers a new member through a sign-up page. Page_Load runs on every request: it reads the
 * site and user-registration settings and resolves the registration model, user group and referrer
 * from the query string. On the first load it also fills the question list, the agreement link,
 * the optional client-side password hashing script and the extra-field HTML. When the register
 * button is clicked, Exists checks every input against those settings, and the handler then builds
 * an M_User, adds it and writes the extra-field table built by getUserModelTable. It also logs the
 * points granted and rewards the referrer. The click path depends on the fields Page_Load sets,
 * since ASP.NET runs Page_Load before a control's event handler on each postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
public partial class user_reg : System.Web.UI.Page
{
    /// <summary>
    /// Business objects and model holders shared by the page's methods. ASP.NET creates a new page
    /// instance per request, so the models Page_Load loads here are the ones RegImgageButton_Click,
    /// Exists and getUserModelTable read later in the same request.
    /// </summary>
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    /// <summary>
    /// ModelId and UserGroupId come from the query string in Page_Load. UserId is the referring
    /// member's id from the query string and becomes the new account's ParentId. _UserId receives
    /// the id returned by bllUser.Add for the account just created.
    /// </summary>
    int ModelId, UserGroupId, UserId, _UserId;
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    D.Model.M_UserModel modelUserModel = new D.Model.M_UserModel();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_Mail bllMail = new D.BLL.B_Mail();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_UserLog bllUserLog = new D.BLL.B_UserLog();
    D.BLL.B_UserFriend bllUserFriend=new D.BLL.B_UserFriend();
    D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord();
    D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    D.Model.M_Dictionary modelDictionary = new D.Model.M_Dictionary();
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.BLL.B_Regex bllRegex = new D.BLL.B_Regex();
    D.Model.M_Regex modelRegex = new D.Model.M_Regex();
    D.BLL.B_Bbs bllBbs = new D.BLL.B_Bbs();
    D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();
    string BaseDirectory = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
    string SeparatorChar = System.IO.Path.DirectorySeparatorChar.ToString();
    /// <summary>
    /// Runs on first load and on every postback, so the settings and models are reloaded before the
    /// click handler reads them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Exposes the methods of B_Common to AjaxPro client-side calls made from this page.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
        //读取站点信息
        modelSite = bllSite.GetModel();
        //初始化参数信息
        modelSiteUser = bllSiteUser.GetModel();
        // Both the site and user-registration settings are needed by almost every later step; a
        // null settings object is reported with status 0 and a back link.
        if (modelSiteUser == null) D.Common.Function.UserMsg(0, "<li>用户参数文件错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        //判断是否开放了会员注册功能
        if (modelSiteUser.IsReg == false) D.Common.Function.UserMsg(0, "<li>对不起,本站暂时关闭了新用户注册</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a> <a href='javascript:window.history.back()'>返回上一步</a></li>");
        // ModelId selects the registration model and is required.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            // A plain integer parses directly. If that throws, the first comma-separated piece is
            // tried, so "3,5" (as produced when the parameter appears twice) gives 3.
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
                ModelId = int.Parse(Request.QueryString["ModelId"].Split(',')[0]);
            }
        }
        // Zero here means the parameter was absent, since a parse failure on both tries throws
        // instead.
        if (ModelId == 0) D.Common.Function.UserMsg(0, "<li>模型参数有错</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The model must exist, must allow registration and must name a default user group; that
        // group must also exist before any form is shown or submitted.
        modelUserModel = bllUserModel.GetModel(ModelId);
        if (modelUserModel == null) D.Common.Function.UserMsg(0, "<li>该注册模型不存在或已被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (modelUserModel.IsReg == false) D.Common.Function.UserMsg(0, "<li>该注册模型不允许用户注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (modelUserModel.UserGroupId == 0) D.Common.Function.UserMsg(0, "<li>该注册模型还未指定用户组</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        modelUserGroup = bllUserGroup.GetModel(modelUserModel.UserGroupId);
        if (modelUserGroup == null) D.Common.Function.UserMsg(0, "<li>该注册模型指定用户组不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // UserGroupId is optional. An unparseable value is swallowed and leaves it at 0, which
        // means the model's default group is used.
        if (!string.IsNullOrEmpty(Request.QueryString["UserGroupId"]))
        {
            try
            {
                UserGroupId = int.Parse(Request.QueryString["UserGroupId"]);
            }
            catch
            {
            }
        }
        //如果UserGroupId不为0,判断该用户组是否存在且属于本注册模型
        if (UserGroupId != 0)
        {
            // An explicitly requested group is accepted only if it exists and its ModelId equals
            // the current model; this is what allows the click handler to assign it directly.
            D.Model.M_UserGroup modelL = new D.Model.M_UserGroup();
            modelL = bllUserGroup.GetModel(UserGroupId);
            if (modelL == null || modelL.ModelId != ModelId) D.Common.Function.UserMsg(0, "<li>指定用户组不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // UserId names the referrer. An unparseable value leaves 0, which the click handler treats
        // as no referrer.
        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            try
            {
                UserId = int.Parse(Request.QueryString["UserId"]);
            }
            catch
            {
            }
        }
        // The form setup below happens only on the first GET; postbacks keep control state through
        // view state.
        if (!Page.IsPostBack)
        {
            // Mobile browsers are sent to the mobile page with the resolved ModelId and
            // UserGroupId.
            if (D.Common.Function.IsMobile())
            {
                Response.Redirect("m/reg.aspx?ModelId=" + ModelId + "&UserGroupId=" + UserGroupId + "");
                Response.End();
            }
            this.Page.Title = modelSite.SiteName;
            // Shows the allowed user name length range, for example "4～20", matching the
            // byte-count check in Exists.
            LitUserLength.Text = modelSiteUser.UserNameStartLength + "～" + modelSiteUser.UserNameEndLength;
            // Question is a comma-separated list, and each entry becomes an option whose text and
            // value are the same. For example, "a,b" gives options a and b plus the custom entry
            // with value "-1".
            string[] Items = modelSiteUser.Question.Split(',');
            for (int i = 0; i < Items.Length; i++) DropQuestion.Items.Add(new ListItem(Items[i], Items[i]));
            // The value "-1" marks the custom question; the click handler and Exists both test for
            // it to read txtmyQuestion instead.
            DropQuestion.Items.Add(new ListItem("我的自定义问题", "-1"));
            // Hides the captcha block when the model does not require validation; Exists skips the
            // captcha check under the same flag.
            if (modelUserModel.IsValidate == false)
            {
                IsVer.Visible = false;
            }
            CheckAgree.Text = "";
            // The agreement checkbox text is cleared and replaced by this link, which carries the
            // site name.
            LitAgree.Text = "<a href=\"Agreement.aspx\" target=\"_blank\">我已看过并同意《" + modelSite.SiteName + "服务条款》</a>";
            // When the site is not in BBS login mode, this script replaces both password boxes
            // with their $.md5 values on click, so the server receives hashed text. That is why
            // the click handler stores the password as posted in this mode and why Exists applies
            // its 6–30 length check only in BBS mode.
            if (modelSite.IsBbsLogin == false)
            {
                StringBuilder StrScript = new StringBuilder();
                StrScript.AppendLine("<script type=\"text/javascript\">");
                StrScript.AppendLine("$(function () {");
                StrScript.AppendLine("$(\"#RegImgageButton\").click(function () {");
                StrScript.AppendLine("$(\"#txtPassWord\").val($.md5($('#txtPassWord').val()));");
                StrScript.AppendLine("$(\"#txtPassWord2\").val($.md5($('#txtPassWord2').val()));");
                StrScript.AppendLine("});");
                StrScript.AppendLine("})");
                StrScript.AppendLine("</script>");
                LitMd5Pwd.Text = StrScript.ToString();
            }
            // Extra registration fields are rendered only when the settings enable them; Exists
            // and getUserModelTable read the same IsExpandInfo flag.
            if (modelSiteUser.IsExpandInfo == true) RegExpand();
        }
    }

    #region 会员注册时的一般信息
    /// <summary>
    /// Writes the model's extra-field HTML, from GetExpandHtml for the current ModelId, into
    /// LitExpand.
    /// </summary>
    private void RegExpand()
    {
        StringBuilder StrBuilder = new StringBuilder();
        D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
        StrBuilder.AppendLine(bllUserModel.GetExpandHtml(modelUserModel.ModelId));
        LitExpand.Text = StrBuilder.ToString();
    }
    #endregion

    #region 会员注册
    /// <summary>
    /// Creates the account once the posted form has passed Exists, then stores extra fields, logs
    /// the granted points, syncs the forum account, rewards the referrer and shows a result message
    /// chosen by the group Status.
    /// </summary>
    protected void RegImgageButton_Click(object sender, ImageClickEventArgs e)
    {
        // Validation runs before anything is written; each failed check calls UserMsg with status
        // 0.
        Exists();
        // The stored name is filtered and then encoded, while the later forum sync, mail and
        // messages use the raw trimmed text.
        string UserName = D.Common.Function.Encode(D.Common.Function.Filter(txtUserName.Text.Trim()));
        modelUser.UserName = UserName;
        // In BBS login mode the box holds plain text, which is encrypted here with mode 1.
        // Otherwise it already holds the client-side hash and is stored unchanged.
        string PassWord = txtPassWord.Text.Trim();
        if (modelSite.IsBbsLogin == true)
            modelUser.PassWord = D.Common.Function.Encrypt(PassWord, 1);
        else
            modelUser.PassWord = PassWord;
        //判断是否为自定义问题
        if (DropQuestion.SelectedValue == "-1")
            modelUser.Question = D.Common.Function.Encode(D.Common.Function.Filter(txtmyQuestion.Text.Trim()));
        else
            modelUser.Question = DropQuestion.SelectedValue;
        // The answer goes through Encrypt with mode 1, the same call used for the BBS-mode
        // password.
        modelUser.Answer = D.Common.Function.Encrypt(txtAnswer.Text.Trim(), 1);
        modelUser.NickName = D.Common.Function.Encode(D.Common.Function.Filter(txtNickName.Text.Trim()));
        // The email is encoded but not passed through Filter, unlike the name, question and
        // nickname.
        modelUser.Email = D.Common.Function.Encode(txtEmail.Text.Trim());
        // Email and mobile start as unconfirmed with value 0, and the mobile number is left empty
        // at registration.
        modelUser.IsEmail = 0;
        modelUser.Mobile = "";
        modelUser.IsMobile = 0;
        // Links the new account to the referrer from the query string, or to 0 when there is none.
        modelUser.ParentId = UserId;
        // GroupPower returns the setting for a key, as a string, from the group's GroupPower data;
        // it is parsed here. For example, a RegExpire of 30 gives an expiry 30 days from now. The
        // same Integral, Point and Expire values are written to the account log below.
        int Integral = int.Parse(bllUserGroup.GroupPower("RegIntegral", 0, modelUserGroup.GroupPower));
        modelUser.Integral = Integral;
        decimal Point = decimal.Parse(bllUserGroup.GroupPower("RegPoint", 0, modelUserGroup.GroupPower));
        modelUser.Point = Point;
        int Expire = int.Parse(bllUserGroup.GroupPower("RegExpire", 0, modelUserGroup.GroupPower));
        modelUser.Expire = DateTime.Now.AddDays(Expire);
        modelUser.Money = 0;
        // RegLogin 1 sets LoginNum to 1 and 2 sets it to 0; any other value leaves LoginNum
        // unassigned here. The value 1 also enables automatic sign-in further down.
        switch (modelSiteUser.RegLogin)
        {
            case 1:
                modelUser.LoginNum = 1;
                break;
            case 2:
                modelUser.LoginNum = 0;
                break;
        }
        modelUser.IsLock = false;
        // The login fields are seeded with the registration moment and client IP, and the error
        // counters start at zero.
        modelUser.LastLoginIP = D.Common.Function.GetIp();
        modelUser.LastLoginTime = DateTime.Now;
        modelUser.RegTime = DateTime.Now;
        modelUser.ErrorNum = 0;
        modelUser.ErrorTime = DateTime.Now;
        // A fresh GUID is stored as RegConfirm and also sent, encrypted, in the confirmation link,
        // so the confirmation page can match the two.
        Guid RegGuid = Guid.NewGuid();
        string Reg_Confirm = RegGuid.ToString();
        modelUser.RegConfirm = Reg_Confirm;
        // Status comes from the model's default group even when an explicit UserGroupId is used. 0
        // leads to the email-confirmation branch; any other value leads to the immediate-success
        // branch.
        int Status = int.Parse(bllUserGroup.GroupPower("Status", 0, modelUserGroup.GroupPower));
        modelUser.Status = Status;
        modelUser.OpenLogin = string.Empty;
        modelUser.LoginType = 0;
        modelUser.Session = string.Empty;
        // An explicit group was already checked in Page_Load to belong to this model; otherwise
        // the model's default group is used.
        if (UserGroupId != 0)
        {
            modelUser.UserGroupId = UserGroupId;
        }
        else
        {
            modelUser.UserGroupId = modelUserModel.UserGroupId;
        }
        modelUser.ModelId = ModelId;
        modelUser.UserFace = "1.gif";
        // The id returned by Add keys everything that follows: the extra-field row, the friend
        // group, the account log and the confirmation link.
        _UserId = bllUser.Add(modelUser);
        // Inserts one row into the model's own table; getUserModelTable supplies column name,
        // value and type triples, starting with UserId.
        bllModel.AddInfoModel(modelUserModel.TableName, getUserModelTable(_UserId));
        bllUserFriend.AddFriendGroup(_UserId);
        //增加积分记录
        bllUserAccount.AddLoginAccount(_UserId, UserName, Integral, Integral, Point, Point, 0, 0, Expire, "注册赠送", "Reg", DateTime.Now);
        //同步注册论坛帐号
        try
        {
            // Registers the same name, raw password and email on the forum. Any exception is
            // swallowed, so the site account stands even if the forum call fails.
            bllBbs.Register(UserName, txtPassWord.Text.Trim(), txtEmail.Text.Trim(), false);
        }
        catch
        {
        }
        //积分推广奖励
        if (UserId != 0)
        {
            // The reward uses the referrer's own group settings for Invite and Point. The log
            // balances are computed from the values read before AddIntegral, for example Integral
            // 50 plus Invite 10 is logged as change 10 and balance 60. Any failure, including a
            // missing referrer, is swallowed.
            try
            {
                D.Model.M_User modelUser1 = new D.Model.M_User();
                D.Model.M_UserGroup modelUserGroup1 = new D.Model.M_UserGroup();
                modelUser1 = bllUser.GetModel(UserId);
                modelUserGroup1 = bllUserGroup.GetModel(modelUser1.UserGroupId);
                int Invite = int.Parse(bllUserGroup.GroupPower("Invite", 0, modelUserGroup1.GroupPower));
                int Point1 = int.Parse(bllUserGroup.GroupPower("Point", 0, modelUserGroup1.GroupPower));
                bllUser.AddIntegral(Invite, Point1, UserId);
                bllUserAccount.AddLoginAccount(UserId, modelUser1.UserName, Invite, modelUser1.Integral + Invite, Point1, modelUser1.Point + Point1, 0, modelUser1.Money, 0, "推广奖励", "Invite", DateTime.Now);
            }
            catch
            {
            }
        }
        // Status 0 means the account awaits confirmation.
        if (Status == 0)
        {
            // With email verification on, a confirmation mail is sent; with it off, the user is
            // only told to contact an administrator.
            if (modelSiteUser.IsEmailVer == true)
            {
                try
                {
                    // The link carries the new id in clear text and the user name and GUID
                    // encrypted with mode 1. It is built on the configured site Domain, not on the
                    // request host.
                    string BackUrl = modelSite.Domain + "/user/RegConfirm.aspx?UserId=" + _UserId + "&UserName=" + D.Common.Function.Encrypt(txtUserName.Text.Trim(), 1) + "&RegConfirm=" + D.Common.Function.Encrypt(Reg_Confirm,1);
                    string Content = modelSiteUser.EmailVerContent;
                    // The template placeholders are used as regex patterns and matched
                    // case-insensitively. In .NET a brace that does not form a quantifier is
                    // matched literally, so "{UserName}" matches that text.
                    Content = Regex.Replace(Content, "{UserName}", txtUserName.Text.Trim(), RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, "{SiteName}", modelSite.SiteName, RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, "{Domain}", modelSite.Domain, RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, "{Logo}", modelSite.Domain + modelSite.LogoURL, RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, "{Url}", BackUrl, RegexOptions.IgnoreCase);
                    bllMail.Body = Content;
                    bllMail.Subject = "您在" + modelSite.SiteName + "注册的邮件确认信";
                    // The mail goes to the raw trimmed address as typed, not to the encoded value
                    // stored on the account.
                    bllMail.ToMail = txtEmail.Text.Trim();
                    bllMail.Send();
                    // This success message is inside the try, so an exception while building or
                    // sending the mail skips it and the catch shows the mail-failure message
                    // instead. The account is still created in both cases.
                    D.Common.Function.UserMsg(1, "<li>成功注册：" + txtUserName.Text.Trim() + "</li><li>我们给您发送了激活邮件：" + txtEmail.Text.Trim() + "</li><li>点击激活邮件中的链接,即可激活您的帐号</li><li><a href='main.aspx'>登录用户中心</a></li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>", false);
                }
                catch 
                {
                    D.Common.Function.UserMsg(1, "<li>成功注册：" + txtUserName.Text.Trim() + "</li><li>邮件发送失败，请联系" + modelSite.SiteName + "客服中心</li><li><a href='main.aspx'>登录用户中心</a></li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
                }
            }
            else
            {
                D.Common.Function.UserMsg(1, "<li>成功注册：" + txtUserName.Text.Trim() + "</li><li>系统关闭了发送邮件认证功能。</li><li>请联系管理员开通认证。</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
            }
        }
        else
        {
            try
            {
                // Automatic sign-in happens only when RegLogin is 1 and Status is exactly 1. Other
                // nonzero Status values still report success without signing in.
                int RegLogin = modelSiteUser.RegLogin;
                if (RegLogin == 1 && Status == 1)
                {
                    // Both calls receive the posted password text. In BBS mode this is plain text;
                    // otherwise it is the client-side hash, which matches what was stored.
                    if (modelSite.IsBbsLogin == true)
                        bllUser.SetLoginStatusToMingWen(_UserId, UserName, txtNickName.Text.Trim(), txtPassWord.Text.Trim(), txtEmail.Text.Trim(), "no");
                    else
                        bllUser.SetLoginStatus(_UserId, UserName, txtNickName.Text.Trim(), txtPassWord.Text.Trim(), txtEmail.Text.Trim(), "no");
                }
                // The success message is sent through UserMsgToURL, while the other outcomes use
                // UserMsg.
                D.Common.Function.UserMsgToURL(1, "<li>成功注册：" + txtUserName.Text.Trim() + "</li><li>请选择您需要的操作：</li><li><a href='Main.aspx'>登录用户中心</a></li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>", false);
            }
            catch (Exception err)
            {
                // Any exception from sign-in or the message call is shown to the user with its
                // Message text.
                D.Common.Function.UserMsg(0, "<li>" + err.Message + "</li><li><a href='Main.aspx'>登录用户中心</a></li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
            }
        }
    }
    #endregion

    #region 判断输入项目合法性
    /// <summary>
    /// Checks run in a fixed order: captcha, user name, passwords, question and answer, nickname,
    /// email, agreement, then extra fields. Each failure calls UserMsg with status 0 and a back
    /// link, and the click handler builds the account only after this returns.
    /// </summary>
    private void Exists()
    {
        if (modelUserModel.IsValidate == true)
        {
            // A missing session code means the image code expired or was never issued.
            if (Session["CheckCode"] == null) D.Common.Function.UserMsg(0, "<li>验证码失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            // The session holds the code in Encrypt mode 0 form. The input is lowercased before
            // encrypting, so the stored code must come from the lowercased text for the two to
            // match.
            if (Session["CheckCode"].ToString() != D.Common.Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0)) D.Common.Function.UserMsg(0, "<li>验证码错误</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        }
        if (txtUserName.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入用户名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Length is counted in bytes of Encoding.Default, the server's ANSI code page. On a
        // double-byte page such as GBK each Chinese character counts 2, so "张三" is 4.
        if (System.Text.Encoding.Default.GetByteCount(txtUserName.Text.Trim()) < modelSiteUser.UserNameStartLength || System.Text.Encoding.Default.GetByteCount(txtUserName.Text.Trim()) > modelSiteUser.UserNameEndLength) D.Common.Function.UserMsg(0, "<li>用户名长度为" + modelSiteUser.UserNameStartLength + "～" + modelSiteUser.UserNameEndLength + "个字符</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!D.Common.Function.CheckUserName(txtUserName.Text.Trim())) D.Common.Function.UserMsg(0, "<li>用户名只含有汉字、数字、字母、下划线，不能以下划线开头和结尾</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // UserNameDisabled is a pipe-separated list. Wrapping it in pipes makes this an exact
        // whole-entry match: "admin|root" becomes "|admin|root|", which contains "|root|" but not
        // "|roo|". The match is case-sensitive.
        string FilterName = "|" + modelSiteUser.UserNameDisabled + "|";
        if (FilterName.IndexOf("|" + txtUserName.Text.Trim() + "|") != -1) D.Common.Function.UserMsg(0, "<li>该用户名被禁止注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (bllUser.Exists(txtUserName.Text.Trim())) D.Common.Function.UserMsg(0, "<li>很遗憾，该帐号已经被注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请填写密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord2.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请填写确认密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord.Text.Trim() != txtPassWord2.Text.Trim()) D.Common.Function.UserMsg(0, "<li>两次输入的密码不一样</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The 6–30 byte rule applies only in BBS mode, because otherwise the box holds the
        // fixed-format client hash.
        if (modelSite.IsBbsLogin == true)
            if (System.Text.Encoding.Default.GetByteCount(txtPassWord.Text.Trim()) < 6 || System.Text.Encoding.Default.GetByteCount(txtPassWord.Text.Trim()) > 30) D.Common.Function.UserMsg(0, "<li>密码长度6～30位，字母区分大小写</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // An option whose value is "0" counts as no selection.
        if (DropQuestion.SelectedValue == "0") D.Common.Function.UserMsg(0, "<li>请选择提示问题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Choosing the custom entry requires text in the custom question box.
        if (DropQuestion.SelectedValue == "-1" && txtmyQuestion.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入自定义提示问题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtAnswer.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入示答案</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The answer must be 6–30 bytes in the same Encoding.Default counting used for the name.
        if (System.Text.Encoding.Default.GetByteCount(txtAnswer.Text.Trim()) < 6 || System.Text.Encoding.Default.GetByteCount(txtAnswer.Text.Trim()) > 30) D.Common.Function.UserMsg(0, "<li>提示答案长度6～30位，字母区分大小写</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtNickName.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入用户昵称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The nickname is checked against the same disabled user-name list with the same exact
        // pipe matching.
        string FilterName1 = "|" + modelSiteUser.UserNameDisabled + "|";
        if (FilterName1.IndexOf("|" + txtNickName.Text.Trim() + "|") != -1) D.Common.Function.UserMsg(0, "<li>该昵称被禁止注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtEmail.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入电子邮件地址</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!D.Common.Function.CheckEmail(txtEmail.Text.Trim())) D.Common.Function.UserMsg(0, "<li>电子邮件格式不正确</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Duplicate emails are refused only when IsEmailOne is set.
        if (modelSiteUser.IsEmailOne == true && bllUser.ExistsEmail(txtEmail.Text.Trim())) D.Common.Function.UserMsg(0, "<li>该电子邮件已被使用,请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (CheckAgree.Checked == false) D.Common.Function.UserMsg(0, "<li>没有接受服务条款不能注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // WebUseField lists the extra fields used in the model's ExpandHtml. Form values are read
        // under B_FieldStyle.Prefix plus the field Name, the same key getUserModelTable uses.
        if (modelSiteUser.IsExpandInfo == true)
        {
            D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
            DataTable dt = new DataTable();
            //列出使用的自定义项
            dt = bllInsertWeb.WebUseField(modelUserModel.ExpandHtml, modelUserModel.TableName);
            for (int ii = 0; ii < dt.Rows.Count; ii++)
            {
                // A required field fails when its form value is missing or empty; Alias is the
                // label shown in the message.
                if (dt.Rows[ii]["IsNotNull"].ToString().ToLower() == "true")
                    if (Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[ii]["Name"].ToString()] == "" || Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[ii]["Name"].ToString()] == null)
                        D.Common.Function.UserMsg(0, "<li>" + dt.Rows[ii]["Alias"].ToString() + "不能够为空</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
                // RegexId "0" means no pattern. A pattern is tested only when the form value is
                // present, and a null pattern Value becomes the empty pattern, which matches any
                // input.
                if (dt.Rows[ii]["RegexId"].ToString() != "0" && Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[ii]["Name"].ToString()] != null)
                {
                    modelRegex = bllRegex.GetModel(int.Parse(dt.Rows[ii]["RegexId"].ToString()));
                    if (!(Regex.IsMatch(Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[ii]["Name"].ToString()], modelRegex.Value ?? ""))) D.Common.Function.UserMsg(0, "<li>" + dt.Rows[ii]["Alias"].ToString() + "输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
    }
    #endregion
    #region 会员部分字段

    /// <summary>
    /// 获得个性信息表
    /// </summary>
    private DataTable getUserModelTable(int __UserId)
    {
        // Builds the rows AddInfoModel inserts. Each row holds a column name, its value and a type
        // name such as Integer, VarChar, LongVarChar, Date, Decimal or Boolean. The UserId row
        // comes first and is the only row when extra info is off.
        DataTable table = new DataTable();
        table.Columns.Add(new DataColumn("FieldName", System.Type.GetType("System.String")));
        table.Columns.Add(new DataColumn("FieldValue", System.Type.GetType("System.String")));
        table.Columns.Add(new DataColumn("FieldData", System.Type.GetType("System.String")));
        DataRow dr = null;
        //用户编号
        dr = table.NewRow();
        dr[0] = "UserId";
        dr[1] = __UserId;
        dr[2] = "Integer";
        table.Rows.Add(dr);
        if (modelSiteUser.IsExpandInfo == true) 
        {
            D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
            DataTable dt = new DataTable();
            // The same field list Exists validated, so required and pattern checks have already
            // passed for these values.
            dt = bllInsertWeb.WebUseField(modelUserModel.ExpandHtml, modelUserModel.TableName);
            if (dt.Rows.Count > 0)
            {
                string fName = string.Empty;
                string fContent = string.Empty;
                // Each field's Content is a comma-separated list of key=value pairs read by
                // position. For example, Split(',')[2].Split('=')[1] takes the value of the third
                // pair.
                for (int ii = 0; ii < dt.Rows.Count; ii++)
                {
                    fName = dt.Rows[ii]["Name"].ToString();
                    fContent = dt.Rows[ii]["Content"].ToString();
                    bool IsFilterWord = bool.Parse(dt.Rows[ii]["IsFilterWord"].ToString());
                    //判断是否为站内链接
                    bool IsInsideLink = bool.Parse(dt.Rows[ii]["IsInsideLink"].ToString());
                    // field starts empty for each field, so an absent form value or a swallowed
                    // exception stores an empty string unless the branch sets a default.
                    string field = string.Empty;
                    // The lowercased FieldData picks the handling. A value not listed here adds no
                    // row for that field.
                    switch (dt.Rows[ii]["FieldData"].ToString().ToLower())
                    {
                        // Text goes through word filtering and inside-link replacement when the
                        // field asks for them, then Encode.
                        case "text":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = D.Common.Function.Encode(GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + fName], IsFilterWord, IsInsideLink));
                                }
                                catch
                                {
                                }
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            dr[2] = "VarChar";
                            table.Rows.Add(dr);
                            break;
                        case "multiple":
                            // When the first Content pair's value is "0" the text is taken as
                            // posted. Otherwise the editor's page-break div is first turned into
                            // the {D:PAGE} token. Neither path is encoded, and the value is stored
                            // as LongVarChar.
                            if (fContent.Split(',')[0].Split('=')[1] == "0")
                            {
                                if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                                {
                                    try
                                    {
                                        field = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + fName], IsFilterWord, IsInsideLink);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                                {
                                    try
                                    {
                                        field = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + fName].Replace("<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", "{D:PAGE}"), IsFilterWord, IsInsideLink);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            dr[2] = "LongVarChar";
                            table.Rows.Add(dr);
                            break;
                        case "radio":
                            // When the third pair's value is "3", both the id and the text are
                            // posted separately. The id falls back to "0", and the text is stored
                            // as posted, even if null.
                            if (fContent.Split(',')[2].Split('=')[1] == "3")
                            {
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName + "_Id"]))
                                {
                                    dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + fName + "_Id"];
                                }
                                else
                                {
                                    dr[1] = "0";
                                }
                                dr[2] = "Integer";
                                table.Rows.Add(dr);
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                dr[2] = "VarChar";
                                table.Rows.Add(dr);
                            }
                            else
                            {
                                // Otherwise the form value is "id☂text"; for example, "5☂Red"
                                // gives _Id "5" and the name row "Red". The _Id row is Integer
                                // when the sixth pair's value is "1". A value without ☂ throws
                                // after the _Id row was added, leaving only that row.
                                if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                                {
                                    try
                                    {
                                        field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                        dr = table.NewRow();
                                        dr[0] = fName + "_Id";
                                        dr[1] = field.Split('☂')[0];
                                        if ((dt.Rows[ii]["Content"].ToString()).Split(',')[5].Split('=')[1] == "1")
                                            dr[2] = "Integer";
                                        else
                                            dr[2] = "VarChar";
                                        table.Rows.Add(dr);
                                        dr = table.NewRow();
                                        dr[0] = fName;
                                        dr[1] = field.Split('☂')[1];
                                        dr[2] = "VarChar";
                                        table.Rows.Add(dr);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // With no selection, the id is 0 and the text is the default
                                    // from the second Content pair.
                                    dr = table.NewRow();
                                    dr[0] = fName + "_Id";
                                    dr[1] = "0";
                                    dr[2] = "Integer";
                                    table.Rows.Add(dr);
                                    dr = table.NewRow();
                                    dr[0] = fName;
                                    dr[1] = fContent.Split(',')[1].Split('=')[1];
                                    dr[2] = "VarChar";
                                    table.Rows.Add(dr);
                                }
                            }
                            break;
                        case "listbox":
                            // When the second pair's value is "3", the _Id and text are stored
                            // exactly as posted, both as LongVarChar.
                            if (fContent.Split(',')[1].Split('=')[1] == "3")
                            {
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + fName + "_Id"];
                                dr[2] = "LongVarChar";
                                table.Rows.Add(dr);
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                dr[2] = "LongVarChar";
                                table.Rows.Add(dr);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                                {
                                    try
                                    {
                                        field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Each comma-separated "text☂value" item is split. For example,
                                // "A☂1,B☂2" gives _Id "|A|B|" and the name row "1,2", with the
                                // trailing comma removed. An empty selection gives "|" and "".
                                string Value = string.Empty;
                                string Text = "|";
                                if (field.Length > 0)
                                {
                                    string[] temp = field.Split(',');
                                    for (int ia = 0; ia < temp.Length; ia++)
                                    {
                                        Text = Text + temp[ia].Split('☂')[0] + "|";
                                        Value = Value + temp[ia].Split('☂')[1] + ",";
                                    }
                                    if (Value.EndsWith(",")) Value = Value.Substring(0, Value.Length - 1);
                                }
                                field = Text;
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                dr[1] = field;
                                dr[2] = "LongVarChar";
                                table.Rows.Add(dr);
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = Value;
                                dr[2] = "LongVarChar";
                                table.Rows.Add(dr);
                            }
                            break;
                        case "date":
                            // An empty date defaults to the current server time as text in the
                            // server culture. The column type is VarChar when the first pair's
                            // value is "char", otherwise Date.
                            if (string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                field = DateTime.Now.ToString();
                            }
                            else
                            {
                                try
                                {
                                    field = D.Common.Function.Encode(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]);
                                }
                                catch
                                {
                                }
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            if ((dt.Rows[ii]["Content"].ToString()).Split(',')[0].Split('=')[1] == "char")
                                dr[2] = "VarChar";
                            else
                                dr[2] = "Date";
                            table.Rows.Add(dr);
                            break;
                        case "color":
                            // An empty color falls back to the default value in the first Content
                            // pair.
                            if (string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                field = (dt.Rows[ii]["Content"].ToString()).Split(',')[0].Split('=')[1];
                            }
                            else
                            {
                                try
                                {
                                    field = D.Common.Function.Encode(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]);
                                }
                                catch
                                {
                                }
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            dr[2] = "VarChar";
                            table.Rows.Add(dr);
                            break;
                        case "radom":
                            // The posted value is encoded and stored as VarChar, with no
                            // filtering.
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = D.Common.Function.Encode(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]);
                                }
                                catch
                                {
                                }
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            dr[2] = "VarChar";
                            table.Rows.Add(dr);
                            break;
                        case "pic":
                            // The upload mode is read from the seventh pair and stays 1 when that
                            // pair is absent or not a number.
                            int UpLoadType = 1;
                            try
                            {
                                UpLoadType = int.Parse((dt.Rows[ii]["Content"].ToString()).Split(',')[6].Split('=')[1]);
                            }
                            catch
                            { }

                            switch (UpLoadType)
                            {
                                // Mode 1 stores the posted text as the picture path.
                                case 1:
                                    if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                                    {
                                        try
                                        {
                                            field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                        }
                                        catch
                                        { }
                                    }
                                    break;
                                // Mode 2 saves the uploaded file through UploadJianJiePic with the
                                // field's FieldId and "user|0", and stores the value it returns.
                                // An empty FileName stores nothing. Any other mode leaves the
                                // value empty.
                                case 2:
                                    if (!(Request.Files[D.BLL.B_FieldStyle.Prefix + fName].FileName.Length <= 0))
                                        field = bllUploadPic.UploadJianJiePic(Request.Files[D.BLL.B_FieldStyle.Prefix + fName], int.Parse(dt.Rows[ii]["FieldId"].ToString()), "user|0");
                                    break;
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            dr[2] = "VarChar";
                            table.Rows.Add(dr);
                            break;
                        case "bit":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                }
                                catch
                                {
                                }
                            }
                            // A checkbox posts "on" when ticked. "true" or "on" in any case
                            // becomes "True", and anything else, including no value, becomes
                            // "False".
                            if (field.ToLower() == "true" || field.ToLower() == "on")
                                field = "True";
                            else
                                field = "False";
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            dr[2] = "Boolean";
                            table.Rows.Add(dr);
                            break;
                        case "querystring":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = D.Common.Function.Encode(GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + fName], IsFilterWord, IsInsideLink));
                                }
                                catch
                                {
                                }
                            }
                            // An empty or "null" value becomes "0" when the type from the second
                            // pair is Integer, otherwise empty. The row's type name is taken from
                            // that same pair.
                            if (field.ToLower() == "null" || field == "")
                            {
                                if ((dt.Rows[ii]["Content"].ToString()).Split(',')[1].Split('=')[1] == "Integer")
                                    field = "0";
                                else
                                    field = string.Empty;
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = field;
                            dr[2] = (dt.Rows[ii]["Content"].ToString()).Split(',')[1].Split('=')[1];
                            table.Rows.Add(dr);
                            break;
                        // A two-level linked selection writes an id row and a text row for each
                        // level. A non-numeric id becomes "0".
                        case "erlink":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                    if (!D.Common.Function.CheckNumber(field)) field = "0";
                                    //编号
                                    dr = table.NewRow();
                                    dr[0] = fName + "_Id";
                                    dr[1] = field;
                                    dr[2] = "Integer";
                                    table.Rows.Add(dr);
                                    //合并字段
                                    dr = table.NewRow();
                                    dr[0] = fName;
                                    // When the fourth pair's value is "1" the text comes from the
                                    // column's CnName, otherwise from the dictionary entry's Text.
                                    // An unknown id gives empty text.
                                    if ((dt.Rows[ii]["Content"].ToString()).Split(',')[3].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(field));
                                        if (modelColumn == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(field));
                                        if (modelDictionary == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    table.Rows.Add(dr);
                                    //第二级
                                    fName = fContent.Split(',')[2].Split('=')[1];
                                    field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                    if (!D.Common.Function.CheckNumber(field)) field = "0";
                                    //编号
                                    dr = table.NewRow();
                                    dr[0] = fName + "_Id";
                                    dr[1] = field;
                                    dr[2] = "Integer";
                                    table.Rows.Add(dr);
                                    modelColumn = bllColumn.GetModel(int.Parse(field));
                                    dr = table.NewRow();
                                    dr[0] = fName;
                                    if ((dt.Rows[ii]["Content"].ToString()).Split(',')[3].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(field));
                                        if (modelColumn == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(field));
                                        if (modelDictionary == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    table.Rows.Add(dr);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                //编号
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                dr[1] = "0";
                                dr[2] = "Integer";
                                table.Rows.Add(dr);
                                //合并字段
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = string.Empty;
                                dr[2] = "VarChar";
                                table.Rows.Add(dr);
                                //第二级
                                fName = fContent.Split(',')[2].Split('=')[1];
                                //编号
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                dr[1] = "0";
                                dr[2] = "Integer";
                                table.Rows.Add(dr);
                                //合并字段
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = string.Empty;
                                dr[2] = "VarChar";
                                table.Rows.Add(dr);
                            }
                            break;
                        // A three-level variant of the linked selection. The second and third
                        // field names come from the third and fifth pairs, and the sixth pair's
                        // value "1" selects column names over dictionary text.
                        case "sanlink":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                    if (!D.Common.Function.CheckNumber(field)) field = "0";
                                    //编号
                                    dr = table.NewRow();
                                    dr[0] = fName + "_Id";
                                    dr[1] = field;
                                    dr[2] = "Integer";
                                    table.Rows.Add(dr);
                                    //合并字段
                                    dr = table.NewRow();
                                    dr[0] = fName;
                                    if ((dt.Rows[ii]["Content"].ToString()).Split(',')[5].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(field));
                                        if (modelColumn == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(field));
                                        if (modelDictionary == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    table.Rows.Add(dr);
                                    //第二级
                                    fName = fContent.Split(',')[2].Split('=')[1];
                                    field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                    if (!D.Common.Function.CheckNumber(field)) field = "0";
                                    //编号
                                    dr = table.NewRow();
                                    dr[0] = fName + "_Id";
                                    dr[1] = field;
                                    dr[2] = "Integer";
                                    table.Rows.Add(dr);
                                    //合并字段
                                    dr = table.NewRow();
                                    dr[0] = fName;
                                    if ((dt.Rows[ii]["Content"].ToString()).Split(',')[5].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(field));
                                        if (modelColumn == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(field));
                                        if (modelDictionary == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    table.Rows.Add(dr);
                                    //第三级
                                    fName = fContent.Split(',')[4].Split('=')[1];
                                    field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                    if (!D.Common.Function.CheckNumber(field)) field = "0";
                                    //编号
                                    dr = table.NewRow();
                                    dr[0] = fName + "_Id";
                                    dr[1] = field;
                                    dr[2] = "Integer";
                                    table.Rows.Add(dr);
                                    //合并字段
                                    dr = table.NewRow();
                                    dr[0] = fName;
                                    if ((dt.Rows[ii]["Content"].ToString()).Split(',')[5].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(field));
                                        if (modelColumn == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(field));
                                        if (modelDictionary == null)
                                            dr[1] = string.Empty;
                                        else
                                            dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    table.Rows.Add(dr);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                dr[1] = "0";
                                dr[2] = "Integer";
                                table.Rows.Add(dr);
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = string.Empty;
                                dr[2] = "VarChar";
                                table.Rows.Add(dr);
                                //第二级
                                fName = fContent.Split(',')[2].Split('=')[1];
                                //编号
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                dr[1] = "0";
                                dr[2] = "Integer";
                                table.Rows.Add(dr);
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = string.Empty;
                                dr[2] = "VarChar";
                                table.Rows.Add(dr);
                                //第三级
                                fName = fContent.Split(',')[4].Split('=')[1];
                                //编号
                                dr = table.NewRow();
                                dr[0] = fName + "_Id";
                                dr[1] = "0";
                                dr[2] = "Integer";
                                table.Rows.Add(dr);
                                dr = table.NewRow();
                                dr[0] = fName;
                                dr[1] = string.Empty;
                                dr[2] = "VarChar";
                                table.Rows.Add(dr);
                            }
                            break;
                        // The posted file path is stored encoded, and a companion fName_Click
                        // column starts at "0".
                        case "file":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = Request.Form[D.BLL.B_FieldStyle.Prefix + fName];
                                }
                                catch
                                {
                                }
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = D.Common.Function.Encode(field);
                            dr[2] = "VarChar";
                            table.Rows.Add(dr);
                            dr = table.NewRow();
                            dr[0] = fName + "_Click";
                            dr[1] = "0";
                            dr[2] = "VarChar";
                            table.Rows.Add(dr);
                            break;
                        // A decimal value passes through GetContent and Encode, and an empty one
                        // is stored as an empty string with type Decimal.
                        case "decimal":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + fName]))
                            {
                                try
                                {
                                    field = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + fName], IsFilterWord, IsInsideLink);
                                }
                                catch
                                {
                                }
                            }
                            dr = table.NewRow();
                            dr[0] = fName;
                            dr[1] = D.Common.Function.Encode(field);
                            dr[2] = "Decimal";
                            table.Rows.Add(dr);
                            break;
                    }
                }
            }
        }
        // The caller passes this table with the model's table name to AddInfoModel.
        return table;
    }
    #endregion
    #region 内容转换
    /// <summary>
    /// Word filtering runs before inside-link replacement, so links are added to text that has
    /// already been filtered. Either step is skipped when its flag is false.
    /// </summary>
    public string GetContent(string str, bool IsFilterWord, bool IsInsideLink)
    {
        if (IsFilterWord) str = bllFilterWord.GetFilterContent(str);
        if (IsInsideLink) str = bllInsideLink.GetLinkContent(str);
        return str;
    }
    #endregion
}
