/*
 * Registers a new member under a registration model chosen in the query string. Page_Load loads
 * the site and user settings, the model, its default group, an optional override group and an
 * optional inviter id, and reports through UserMsg when any of them is missing or disabled. On
 * submit, Button1_Click calls Exists to validate the form, stores the user, and then uses the
 * returned id to write the model's extension row (built by getUserModelTable), a friend group and
 * an account log entry. It then registers the account with the forum, rewards the inviter, and
 * either mails a confirmation link or logs the user in, depending on the group's Status and the
 * site's RegLogin value. ASP.NET runs Page_Load before postback events, so the click handler
 * always sees fields that Page_Load has already filled in.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text.RegularExpressions;
using D.Common;
using D.Model;

/// <summary>
/// Every field is created again on each request, so the click handler works only with what
/// Page_Load loaded during the same postback.
/// </summary>
public class user_m_reg : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Controls declared in the markup. Exists validates the three text boxes and the email box,
    /// and LitExpand receives the model's extension field HTML on first load.
    /// </summary>
    protected TextBox txtUserName;
    protected TextBox txtPassWord;
    protected TextBox txtPassWord2;
    protected TextBox txtEmail;
    protected Literal LitExpand;
    protected Button Button1;
    protected HtmlForm form1;
    /// <summary>
    /// Business and model objects are created per page instance. Page_Load replaces several of the
    /// model objects with loaded records.
    /// </summary>
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    /// <summary>
    /// Registration model id taken from the query string. It stays 0 when the value is absent or
    /// not an integer, and Page_Load rejects 0.
    /// </summary>
    int ModelId;
    /// <summary>
    /// Optional group from the query string. 0 means the model's own UserGroupId is used when the
    /// user is created.
    /// </summary>
    int UserGroupId;
    /// <summary>
    /// UserId is the inviter id from the query string (0 when none) and receives the invite reward.
    /// _UserId holds the id that bllUser.Add returns for the new account.
    /// </summary>
    int UserId, _UserId;
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    D.Model.M_UserModel modelUserModel = new D.Model.M_UserModel();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_Mail bllMail = new D.BLL.B_Mail();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_UserLog bllUserLog = new D.BLL.B_UserLog();
    D.BLL.B_UserFriend bllUserFriend = new D.BLL.B_UserFriend();
    D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord();
    D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    /// <summary>
    /// Reused by the erlink and sanlink cases to turn a submitted id into display text when the
    /// field is not column-based.
    /// </summary>
    D.Model.M_Dictionary modelDictionary = new D.Model.M_Dictionary();
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    /// <summary>
    /// Loaded per extension field in Exists to check input against a stored pattern.
    /// </summary>
    D.BLL.B_Regex bllRegex = new D.BLL.B_Regex();
    D.Model.M_Regex modelRegex = new D.Model.M_Regex();
    string BaseDirectory = System.AppDomain.CurrentDomain.BaseDirectory;    //绝对物理根路径 D:\web\
    string SeparatorChar = Path.DirectorySeparatorChar.ToString(); //路径分隔符，在 Unix 上为 "/"，在 Windows 上为 "\" 注意单字符 char 与字符串 string 的区别
    D.BLL.B_Bbs bllBbs = new D.BLL.B_Bbs();
    D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();   //一般上传类
    /// <summary>
    /// Typed view of the request profile. The cast throws if the configured profile object is not a
    /// DefaultProfile.
    /// </summary>
    protected new DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected new HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }

    /// <summary>
    /// Resolves and checks, in order, site settings, the model, its group and the optional override
    /// group; then captures the inviter id and, on first display only, fills the page title and
    /// extension form.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lets AjaxPro expose B_Common's methods to client script on this page.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
        // The site record supplies SiteName and Domain, which are used for the title and the
        // confirmation mail.
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();//调取用户参数
        // The later checks read modelSiteUser directly, so each one relies on the load having
        // produced a record.
        if (modelSiteUser == null) D.Common.Function.UserMsg(0, "<li>用户参数文件错误</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!modelSiteUser.IsReg) D.Common.Function.UserMsg(0, "<li>对不起,本站暂时关闭了新用户注册</li>" + "<li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a>" + " <a href='javascript:window.history.back()'>返回上一步</a></li>");

        // A value that fails int.Parse is swallowed, which leaves ModelId at 0 so the next check
        // reports it.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        // Covers both a missing ModelId and a non-numeric one, because both leave the field at 0.
        if (ModelId == 0) D.Common.Function.UserMsg(0, "<li>模型参数有错</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");


        // Model flags gate registration: it must exist, allow registration and name a default
        // group.
        modelUserModel = bllUserModel.GetModel(ModelId);//调取注册模型数据
        if (modelUserModel == null) D.Common.Function.UserMsg(0, "<li>该注册模型不存在或已被删除</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!modelUserModel.IsReg) D.Common.Function.UserMsg(0, "<li>该注册模型不允许用户注册</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (modelUserModel.UserGroupId == 0) D.Common.Function.UserMsg(0, "<li>该注册模型还未指定用户组</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // The default group's GroupPower string is the source of the starting integral, points,
        // expiry and Status in Button1_Click.
        modelUserGroup = bllUserGroup.GetModel(modelUserModel.UserGroupId);//调取用户组数据
        if (modelUserGroup == null) D.Common.Function.UserMsg(0, "<li>该注册模型指定用户组不存在</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");



        // Parsed the same way as ModelId: an unparsable value quietly stays 0, which means no
        // override.
        if (!string.IsNullOrEmpty(Request.QueryString["UserGroupId"]))
        {
            try { UserGroupId = int.Parse(Request.QueryString["UserGroupId"]); }
            catch { }
        }
        // An override group must exist and belong to this model. For example,
        // ModelId=2&UserGroupId=5 passes only if group 5 has ModelId 2.
        if (UserGroupId != 0)
        {
            // The parsed value is never used to pick the group's powers: registration grants still
            // come from modelUserGroup, the model's default group.
            M_UserGroup modelApplyUserGroup = new M_UserGroup();
            modelApplyUserGroup = bllUserGroup.GetModel(UserGroupId);
            if (modelApplyUserGroup == null || modelApplyUserGroup.ModelId != ModelId) D.Common.Function.UserMsg(0, "<li>指定用户组不存在</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }


        // Optional inviter id. A bad value leaves 0, which skips the invite reward.
        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            try { UserId = int.Parse(Request.QueryString["UserId"]); }
            catch { }
        }

        // The title and extension HTML are set only on first display. On postback the form values
        // are read from Request.Form instead.
        if (!this.IsPostBack)
        {
            this.Title = "用户注册-" + modelSite.SiteName;
            // The generated HTML names its inputs with B_FieldStyle.Prefix plus the field name,
            // which is the key that Exists and getUserModelTable read back.
            if (modelSiteUser.IsExpandInfo) LitExpand.Text = bllUserModel.GetExpandHtml(modelUserModel.ModelId);
        }
    }


    /// <summary>
    /// Validates the form, builds and stores the user, writes dependent records, and finally shows
    /// a result message chosen by Status and the site's email and login settings.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Runs every validation before anything is written, so invalid input produces no records.
        Exists();

        // Trimmed input is used consistently for name, password and email, here and in the later
        // forum and mail calls.
        string UserName = this.txtUserName.Text.Trim();
        modelUser.UserName = UserName;
        // The trimmed password goes through Encrypt mode 1. Answer receives the same encrypted
        // value, and Question is set to the user name.
        modelUser.PassWord = D.Common.Function.Encrypt(txtPassWord.Text.Trim(), 1);
        modelUser.Question = UserName;
        modelUser.Answer = D.Common.Function.Encrypt(txtPassWord.Text.Trim(), 1);
        modelUser.NickName = UserName;
        modelUser.Email = this.txtEmail.Text.Trim();
        modelUser.IsEmail = 0;
        modelUser.Mobile = string.Empty; //备用字段
        modelUser.IsMobile = 0;//备用字段
        // GroupPower reads a named entry from the group's power string with a default of 0.
        // int.Parse throws if the stored entry is not an integer, and that would stop registration
        // before any write.
        int RegIntegral = int.Parse(bllUserGroup.GroupPower("RegIntegral", 0, modelUserGroup.GroupPower));
        modelUser.Integral = RegIntegral;
        decimal RegPoint = decimal.Parse(bllUserGroup.GroupPower("RegPoint", 0, modelUserGroup.GroupPower));
        modelUser.Point = RegPoint;
        // Days of validity granted at sign-up. For example, RegExpire 30 gives an expiry 30 days
        // from now.
        int RegExpire = int.Parse(bllUserGroup.GroupPower("RegExpire", 0, modelUserGroup.GroupPower));
        modelUser.Expire = System.DateTime.Now.AddDays(RegExpire);
        modelUser.Money = 0;//帐户余额拟不开通同时预留
        // RegLogin 1 starts LoginNum at 1 and 2 starts it at 0. Any other value leaves LoginNum at
        // whatever M_User initialises it to.
        switch (modelSiteUser.RegLogin)
        {
            case 1: modelUser.LoginNum = 1;
                break;
            case 2: modelUser.LoginNum = 0;
                break;
        }
        modelUser.IsLock = false; //锁定
        modelUser.LastLoginIP = D.Common.Function.GetIp();
        modelUser.LastLoginTime = System.DateTime.Now;
        modelUser.RegTime = System.DateTime.Now;
        modelUser.ErrorNum = 0;
        modelUser.ErrorTime = System.DateTime.Now;
        // This token is stored with the user and later placed, encrypted, in the confirmation
        // link.
        System.Guid guid = System.Guid.NewGuid();
        string RegConfirm = guid.ToString();
        modelUser.RegConfirm = RegConfirm;
        // Status chooses the final branch: 0 goes down the email-confirmation path, and any other
        // value may log the user in immediately.
        int Status = int.Parse(bllUserGroup.GroupPower("Status", 0, modelUserGroup.GroupPower));
        modelUser.Status = Status;
        modelUser.OpenLogin = string.Empty;
        modelUser.LoginType = 0;
        modelUser.Session = string.Empty;

        // The query override group, already checked to belong to this model, wins over the model's
        // default group.
        if (UserGroupId != 0) modelUser.UserGroupId = UserGroupId;
        else modelUser.UserGroupId = modelUserModel.UserGroupId;

        modelUser.ModelId = ModelId;

        modelUser.UserFace = "1.gif";

        // Must run first, because every later write is keyed on the id it returns.
        _UserId = bllUser.Add(modelUser);   //添加到用户表命令　返回一个添加ＩＤ
        //添加到对应表命令　注意命令顺序
        bllModel.AddInfoModel(modelUserModel.TableName, getUserModelTable(_UserId));
        // Creates the new user's friend group structure, keyed on the new id.
        bllUserFriend.AddFriendGroup(_UserId);
        // Logs the registration grant. Change and balance are equal because the account starts
        // from zero; for example, RegIntegral 10 logs a change of 10 and a balance of 10.
        bllUserAccount.AddLoginAccount(_UserId, UserName, RegIntegral, RegIntegral, RegPoint, RegPoint, 0, 0, RegExpire, "注册赠送", "Reg", System.DateTime.Now);
        //同步到论坛
        try { bllBbs.Register(UserName, txtPassWord.Text.Trim(), txtEmail.Text.Trim(), false); }
        catch { }


        //推广人奖励
        if (UserId != 0)
        {
            // Any failure here, such as an unknown inviter id that makes GetModel return null, is
            // swallowed so the registration itself still completes.
            try
            {
                M_User modelInvite = new M_User();
                M_UserGroup modelInviteGroup = new M_UserGroup();
                // The reward amounts come from the inviter's own group, not the new user's group.
                modelInvite = bllUser.GetModel(UserId);
                modelInviteGroup = bllUserGroup.GetModel(modelInvite.UserGroupId);
                // "Invite" is the integral reward and "Point" the point reward, read from the
                // inviter group's power string with 0 as the default.
                int Invite = int.Parse(bllUserGroup.GroupPower("Invite", 0, modelInviteGroup.GroupPower));
                int InvitePoint = int.Parse(bllUserGroup.GroupPower("Point", 0, modelInviteGroup.GroupPower));
                // Adds the reward to the inviter's stored totals.
                bllUser.AddIntegral(Invite, InvitePoint, UserId);
                // New balances are computed from values read before AddIntegral ran. For example,
                // Integral 100 plus Invite 20 logs a balance of 120.
                bllUserAccount.AddLoginAccount(UserId, modelInvite.UserName, Invite, modelInvite.Integral + Invite, InvitePoint, modelInvite.Point + InvitePoint, 0, modelInvite.Money, 0, "推广奖励", "Invite", System.DateTime.Now);
            }
            catch { }
        }



        // Status 0 means the account needs email confirmation, and the result depends on whether
        // the site has mail verification on.
        if (Status == 0)
        {
            //发送确认邮件
            if (modelSiteUser.IsEmailVer)
            {
                // Any exception while building or sending the mail is caught below. The account
                // already exists at that point, so both paths report success.
                try
                {
                    // The link carries the plain new id, the encrypted user name and the encrypted
                    // RegConfirm token.
                    string EUrl = modelSite.Domain + "/user/RegConfirm.aspx?UserId=" + _UserId + "&UserName=" + D.Common.Function.Encrypt(this.txtUserName.Text.Trim(), 1) + "&RegConfirm=" + D.Common.Function.Encrypt(RegConfirm, 1);
                    string EContent = modelSiteUser.EmailVerContent;
                    // Each placeholder in the template is replaced case-insensitively, so
                    // {username} and {UserName} are both filled in.
                    EContent = Regex.Replace(EContent, "{UserName}", this.txtUserName.Text.Trim(), RegexOptions.IgnoreCase);
                    EContent = Regex.Replace(EContent, "{SiteName}", modelSite.SiteName, RegexOptions.IgnoreCase);
                    EContent = Regex.Replace(EContent, "{Domain}", modelSite.Domain, RegexOptions.IgnoreCase);
                    // The logo placeholder becomes an absolute address made by prefixing the site
                    // domain to LogoURL.
                    EContent = Regex.Replace(EContent, "{Logo}", modelSite.Domain + modelSite.LogoURL, RegexOptions.IgnoreCase);
                    EContent = Regex.Replace(EContent, "{Url}", EUrl, RegexOptions.IgnoreCase);
                    bllMail.Body = EContent;
                    bllMail.Subject = "您在" + modelSite.SiteName + "注册的邮件确认信";
                    bllMail.ToMail = this.txtEmail.Text.Trim();
                    // The success message is shown only after Send returns without throwing.
                    bllMail.Send();
                    D.Common.Function.UserMsg(1, "<li>成功注册：" + this.txtUserName.Text.Trim() + "</li>"
                        + "<li>我们给您发送了激活邮件：" + this.txtEmail.Text.Trim() + "</li>"
                        + "<li>点击激活邮件中的链接,即可激活您的帐号</li><li><a href='main.aspx'>登录用户中心</a></li>"
                        + "<li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>", false);
                }
                catch
                {
                    // Reached when sending throws. It still reports a successful registration but
                    // asks the user to contact support.
                    D.Common.Function.UserMsg(1, "<li>成功注册：" + this.txtUserName.Text.Trim() + "</li>"
                        + "<li>邮件发送失败，请联系" + modelSite.SiteName + "客服中心</li><li><a href='main.aspx'>登录用户中心</a></li>"
                        + "<li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
                }
            }
            else
            {
                // Verification is off, so no mail is sent, even though the account was stored with
                // Status 0.
                D.Common.Function.UserMsg(1, "<li>成功注册：" + this.txtUserName.Text.Trim() + "</li>"
                    + "<li>系统关闭了发送邮件认证功能。</li>"
                    + "<li>请联系管理员开通认证。</li>"
                    + "<li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
            }
        }
        else
        {
            try
            {
                // Logs in immediately only when the site's RegLogin is 1 and the group's Status is
                // exactly 1. Other nonzero Status values just show the success message.
                int i = modelSiteUser.RegLogin;
                if (i == 1 && Status == 1)
                {
                    //登录
                    bllUser.SetLoginStatus(_UserId, UserName, UserName, txtPassWord.Text.Trim(), this.txtEmail.Text.Trim(), "no");
                }
                // An exception from SetLoginStatus or from this message itself falls into the
                // catch, which shows the exception text with code 0.
                D.Common.Function.UserMsg(1, "<li>成功注册：" + this.txtUserName.Text.Trim() + "</li>" + "<li>请选择您需要的操作：</li>" + "<li><a href='Main.aspx'>登录用户中心</a></li>" + "<li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>", false);
            }
            catch (System.Exception ex) { D.Common.Function.UserMsg(0, "<li>" + ex.Message + "</li>" + "<li><a href='Main.aspx'>登录用户中心</a></li>" + "<li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>"); }
        }

    }

    /// <summary>
    /// Builds the field list for the model's own table as rows of name, value and type name. The
    /// first row always carries the user id, followed by rows for each extension field decoded from
    /// the posted form.
    /// </summary>
    DataTable getUserModelTable(int __UserId)
    {
        // FieldData holds a type name such as Integer, VarChar, LongVarChar, Date, Boolean or
        // Decimal, which AddInfoModel receives with each value.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow dr = null;
        //用户表必需有的值
        dr = dt.NewRow();
        // This row is always present, so the model table gets a UserId even when extension info is
        // off or no fields are defined.
        dr[0] = "UserId"; dr[1] = __UserId; dr[2] = "Integer";
        dt.Rows.Add(dr);

        // Without extension info the table holds only the UserId row.
        if (modelSiteUser.IsExpandInfo)
        {
            D.BLL.B_InsertWeb bllIWModuleStru = new D.BLL.B_InsertWeb();
            //从模型扩展代码字段
            DataTable dtModuleItem = new DataTable();
            // Decodes the field definitions from the model's extension HTML. Each row supplies
            // Name, Content, IsFilterWord, IsInsideLink, FieldData and, for pictures, FieldId.
            dtModuleItem = bllIWModuleStru.WebUseField(modelUserModel.ExpandHtml, modelUserModel.TableName);
            if (dtModuleItem.Rows.Count > 0)
            {
                string __Name = string.Empty;
                string __Content = string.Empty;
                //相应的Form提交并转换值
                for (int j = 0; j < dtModuleItem.Rows.Count; j++)
                {
                    // Content is a comma-separated list of key=value pairs read by position;
                    // Split(',')[k].Split('=')[1] takes the value of the k-th pair. For example,
                    // "a=0,b=x" gives "0" for position 0.
                    __Name = dtModuleItem.Rows[j]["Name"].ToString();
                    __Content = dtModuleItem.Rows[j]["Content"].ToString();
                    // bool.Parse accepts only "True" or "False" (case-insensitive), so any other
                    // stored text throws and aborts the whole table build.
                    bool isFilterWord = bool.Parse(dtModuleItem.Rows[j]["IsFilterWord"].ToString());
                    bool isInsideLink = bool.Parse(dtModuleItem.Rows[j]["IsInsideLink"].ToString());
                    string _fielvalue = string.Empty;
                    // Matching is on the lower-cased type name. Every case except text adds its
                    // own rows and continues, so only text reaches the shared row after the
                    // switch.
                    switch (dtModuleItem.Rows[j]["FieldData"].ToString().ToLower())
                    {
                        case "text":
                            // An empty input keeps the value empty. A failure in filtering is
                            // swallowed, which also leaves the value empty.
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                try { _fielvalue = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name], isFilterWord, isInsideLink); }
                                catch { }
                            }
                            break;
                        // The first Content value picks the editor type: "0" means plain text, and
                        // anything else means HTML editor content.
                        case "multiple":
                            {
                                if (__Content.Split(',')[0].Split('=')[1] == "0")  //纯文本
                                {
                                    if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                                    {
                                        try { _fielvalue = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name], isFilterWord, isInsideLink); }
                                        catch { }
                                    }
                                    dr = dt.NewRow();
                                    dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "LongVarChar";
                                    dt.Rows.Add(dr);
                                    continue;
                                }
                                else   //html编辑器
                                {
                                    if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                                    {
                                        try
                                        {
                                            // The editor's page-break markup is replaced with
                                            // {D:PAGE} before filtering, so stored content carries
                                            // a plain page marker.
                                            _fielvalue = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name].Replace("<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", "{D:PAGE}"), isFilterWord, isInsideLink);
                                        }
                                        catch { }
                                    }
                                    dr = dt.NewRow();
                                    dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "LongVarChar";
                                    dt.Rows.Add(dr);
                                    continue;
                                }
                            }
                        // The third Content value "3" marks a linked radio field, which stores the
                        // posted id and text directly.
                        case "radio":
              {
                if (__Content.Split(',')[2].Split('=')[1] == "3")  //字段关联
                {
                    dr = dt.NewRow();
                    dr[0] = __Name + "_Id";
                    // A missing id defaults to "0". The text row stores whatever was posted, which
                    // may be null when nothing was sent.
                    if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name + "_Id"]))
                    {
                        dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name + "_Id"];
                    }
                    else
                    {
                        dr[1] = "0";
                    }
                    dr[2] = "Integer";
                    dt.Rows.Add(dr);
                    dr = dt.NewRow();
                    dr[0] = __Name; dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; dr[2] = "VarChar";
                    dt.Rows.Add(dr);
                    continue;
                }
                else  //普通单选
                {
                    // A plain radio posts "id☂text". For example, "3☂Male" gives Name_Id "3" and
                    // Name "Male".
                    if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                    {
                        try
                        {
                            _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name];
                            dr = dt.NewRow();
                            dr[0] = __Name + "_Id";
                            dr[1] = _fielvalue.Split('☂')[0];
                            // The sixth Content value "1" stores the id as Integer; otherwise it
                            // is stored as VarChar.
                            if (dtModuleItem.Rows[j]["Content"].ToString().Split(',')[5].Split('=')[1] == "1") dr[2] = "Integer";
                            else dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                            dr = dt.NewRow();
                            dr[0] = __Name; dr[1] = _fielvalue.Split('☂')[1]; dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                        }
                        catch { }
                        // If the split fails, the catch skips the remaining rows for this field
                        // and moves on to the next field.
                        continue;
                    }
                    // With no selection, the id becomes "0" and the text falls back to the default
                    // in the second Content value.
                    dr = dt.NewRow();
                    dr[0] = __Name + "_Id"; dr[1] = "0"; dr[2] = "Integer";
                    dt.Rows.Add(dr);
                    dr = dt.NewRow();
                    dr[0] = __Name; dr[1] = __Content.Split(',')[1].Split('=')[1]; dr[2] = "VarChar";
                    dt.Rows.Add(dr);
                    continue;
                }
              }
                        // The second Content value "3" marks a linked list box, whose posted id
                        // and text are stored as they arrive.
                        case "listbox":
                            if (__Content.Split(',')[1].Split('=')[1] == "3") //字段关联
                            {
                                dr = dt.NewRow();
                                dr[0] = __Name + "_Id";
                                dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name + "_Id"];
                                dr[2] = "LongVarChar";
                                dt.Rows.Add(dr);
                                dr = dt.NewRow();
                                dr[0] = __Name; dr[1] = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; dr[2] = "LongVarChar";
                                dt.Rows.Add(dr);
                                continue;
                            }
                            else //普通listbox
                            {
                                // A plain list box posts comma-separated "id☂text" items. The ids
                                // are joined with pipes at both ends and the texts with commas;
                                // for example, "5☂Red,7☂Blue" gives Name_Id "|5|7|" and Name
                                // "Red,Blue".
                                if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                                {
                                    try { _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; }
                                    catch { }
                                }
                                string _fielvalueId = string.Empty;
                                string _fielvalueIds = "|";
                                // With nothing selected, Name_Id is just "|" and Name is empty.
                                if (_fielvalue.Length > 0)
                                {
                                    string[] _fielvalues = _fielvalue.Split(',');
                                    for (int i = 0; i < _fielvalues.Length; i++)
                                    {
                                        _fielvalueIds += _fielvalues[i].Split('☂')[0] + "|";
                                        _fielvalueId += _fielvalues[i].Split('☂')[1] + ",";
                                    }
                                    //去除后面的字符
                                    if (_fielvalueId.EndsWith(",")) _fielvalueId = _fielvalueId.Substring(0, _fielvalueId.Length - 1);
                                }
                                dr = dt.NewRow();
                                dr[0] = __Name + "_Id";
                                dr[1] = _fielvalueIds;
                                dr[2] = "LongVarChar";
                                dt.Rows.Add(dr);
                                dr = dt.NewRow();
                                dr[0] = __Name; dr[1] = _fielvalueId; dr[2] = "LongVarChar";
                                dt.Rows.Add(dr);
                                continue;
                            }
                        case "date":
                            // An empty date is filled with the current time formatted by the
                            // server culture.
                            if (string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                DateTime dateTime = System.DateTime.Now;
                                _fielvalue = dateTime.ToString();
                            }
                            else
                            {
                                try { _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; }
                                catch { }
                            }
                            dr = dt.NewRow();
                            dr[0] = __Name; dr[1] = _fielvalue;
                            // The first Content value "char" stores the date as text; otherwise it
                            // is stored as a Date.
                            if (__Content.Split(',')[0].Split('=')[1] == "char") dr[2] = "VarChar";
                            else dr[2] = "Date";
                            dt.Rows.Add(dr);
                            continue;
                        case "color":
                            // An empty color falls back to the default in the first Content value.
                            if (string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                _fielvalue = __Content.Split(',')[0].Split('=')[1];
                            }
                            else
                            {
                                _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name];
                            }
                            dr = dt.NewRow();
                            dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                            continue;
                        // The value is stored as posted, without word filtering or link insertion.
                        case "radom":
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                try { _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; }
                                catch { }
                            }
                            dr = dt.NewRow();
                            dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                            continue;
                        case "pic":
                            // The seventh Content value selects the source: 1 reads a posted
                            // string and 2 takes an uploaded file. Missing or non-numeric settings
                            // keep 1, and other numbers leave the value empty.
                            int UseMethod = 1;
                            try
                            {
                                UseMethod = int.Parse(dtModuleItem.Rows[j]["Content"].ToString().Split(',')[6].Split('=')[1]);
                            }
                            catch { }
                              switch(UseMethod)
                              {
                                  case 1:                                      
                                         if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                                        {
                                            try { _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; }
                                            catch { }
                                        }
                                      break;
                                  case 2:
                                         // Uploads only when a file was chosen, passing the
                                         // field's FieldId and "user|0" to UploadJianJiePic and
                                         // storing the string it returns.
                                         if (Request.Files[D.BLL.B_FieldStyle.Prefix + __Name].FileName.Length > 0)
                                        _fielvalue = bllUploadPic.UploadJianJiePic(Request.Files[D.BLL.B_FieldStyle.Prefix + __Name], int.Parse(dtModuleItem.Rows[j]["FieldId"].ToString()),"user|0");
                                      break;
                              }
                              dr = dt.NewRow();
                              dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "VarChar";
                              dt.Rows.Add(dr);
                            continue;
                        case "bit":
                            // A checkbox that is absent or holds any other text becomes "False".
                            // "true" or "on" in any case becomes "True".
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                try { _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; }
                                catch { }
                            }
                            if (_fielvalue.ToLower() == "true" || _fielvalue.ToLower() == "on") _fielvalue = "True";
                            else _fielvalue = "False";
                            dr = dt.NewRow();
                            dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "Boolean";
                            dt.Rows.Add(dr);
                            continue;
                        case "querystring":
                            // The value is filtered like text. Empty or "null" becomes "0" when
                            // the declared type (second Content value) is Integer, and empty
                            // otherwise.
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                try { _fielvalue = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name], isFilterWord, isInsideLink); }
                                catch { }
                            }
                            if (_fielvalue.ToLower() == "null" || _fielvalue == "")
                            {
                                if (__Content.Split(',')[1].Split('=')[1] == "Integer")
                                {
                                    _fielvalue = "0";
                                }
                                else _fielvalue = string.Empty;
                            }
                            dr = dt.NewRow();
                            // The declared type from Content is used as the row type, instead of a
                            // fixed one.
                            dr[0] = __Name; dr[1] = _fielvalue; dr[2] = __Content.Split(',')[1].Split('=')[1];
                            dt.Rows.Add(dr);
                            continue;
                        // A two-level link writes an id row and a text row for this field and
                        // again for a second field, whose name is the third Content value. With no
                        // input both pairs get "0" and empty text.
                        case "erlink":
                            if (string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                dr = dt.NewRow();
                                dr[0] = __Name + "_Id"; dr[1] = "0"; dr[2] = "Integer";
                                dt.Rows.Add(dr);
                                dr = dt.NewRow();
                                dr[0] = __Name; dr[1] = string.Empty; dr[2] = "VarChar";
                                dt.Rows.Add(dr);
                                //友情栏目
                                __Name = __Content.Split(',')[2].Split('=')[1];
                                dr = dt.NewRow();
                                dr[0] = __Name + "_Id"; dr[1] = "0"; dr[2] = "Integer";
                                dt.Rows.Add(dr);
                                dr = dt.NewRow();
                                dr[0] = __Name; dr[1] = string.Empty; dr[2] = "VarChar";
                                dt.Rows.Add(dr);
                            }
                            else
                            {
                                try
                                {
                                    _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name];
                                    // A non-numeric id becomes "0", so the int.Parse calls below
                                    // get a number.
                                    if (!D.Common.Function.CheckNumber(_fielvalue)) _fielvalue = "0";
                                    dr = dt.NewRow();
                                    dr[0] = __Name + "_Id"; dr[1] = _fielvalue; dr[2] = "Integer";
                                    dt.Rows.Add(dr);
                                    dr = dt.NewRow();
                                    dr[0] = __Name;
                                    // The fourth Content value "1" looks the id up as a column and
                                    // uses its CnName. Otherwise it is looked up in the dictionary
                                    // and Text is used; an unknown id gives empty text.
                                    if (dtModuleItem.Rows[j]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(_fielvalue));
                                        if (modelColumn == null) dr[1] = string.Empty;
                                        else dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(_fielvalue));
                                        if (modelDictionary == null) dr[1] = string.Empty;
                                        else dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                    //友情栏目
                                    __Name = __Content.Split(',')[2].Split('=')[1];
                                    _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name];
                                    if (!D.Common.Function.CheckNumber(_fielvalue)) _fielvalue = "0";
                                    dr = dt.NewRow();
                                    dr[0] = __Name + "_Id"; dr[1] = _fielvalue; dr[2] = "Integer";
                                    dt.Rows.Add(dr);
                                    modelColumn = bllColumn.GetModel(int.Parse(_fielvalue));
                                    dr = dt.NewRow();
                                    dr[0] = __Name;
                                    if (dtModuleItem.Rows[j]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(_fielvalue));
                                        if (modelColumn == null) dr[1] = string.Empty;
                                        else dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(_fielvalue));
                                        if (modelDictionary == null) dr[1] = string.Empty;
                                        else dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                }
                                catch { }
                            }
                            continue;
                        // A three-level link works like erlink but covers the third and fifth
                        // Content values as extra field names, with the sixth value choosing
                        // column or dictionary lookup.
                        case "sanlink":
                            if (string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                dr = dt.NewRow();
                                dr[0] = __Name + "_Id"; dr[1] = "0"; dr[2] = "Integer";
                                dt.Rows.Add(dr);
                                dr = dt.NewRow();
                                dr[0] = __Name; dr[1] = string.Empty; dr[2] = "VarChar";
                                dt.Rows.Add(dr);
                                //从栏目
                                __Name = __Content.Split(',')[2].Split('=')[1];
                                dr = dt.NewRow();
                                dr[0] = __Name + "_Id"; dr[1] = "0"; dr[2] = "Integer";
                                dt.Rows.Add(dr);
                                dr = dt.NewRow();
                                dr[0] = __Name; dr[1] = string.Empty; dr[2] = "VarChar";
                                dt.Rows.Add(dr);
                                //友链
                                __Name = __Content.Split(',')[4].Split('=')[1];
                                dr = dt.NewRow();
                                dr[0] = __Name + "_Id"; dr[1] = "0"; dr[2] = "Integer";
                                dt.Rows.Add(dr);
                                dr = dt.NewRow();
                                dr[0] = __Name; dr[1] = string.Empty; dr[2] = "VarChar";
                                dt.Rows.Add(dr);
                            }
                            else
                            {
                                try
                                {
                                    _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name];
                                    if (!D.Common.Function.CheckNumber(_fielvalue)) _fielvalue = "0";
                                    dr = dt.NewRow();
                                    dr[0] = __Name + "_Id"; dr[1] = _fielvalue; dr[2] = "Integer";
                                    dt.Rows.Add(dr);
                                    dr = dt.NewRow();
                                    dr[0] = __Name;
                                    // The same sixth-value flag decides how each of the three
                                    // levels resolves its text.
                                    if (dtModuleItem.Rows[j]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(_fielvalue));
                                        if (modelColumn == null) dr[1] = string.Empty;
                                        else dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(_fielvalue));
                                        if (modelDictionary == null) dr[1] = string.Empty;
                                        else dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                    //从栏目
                                    __Name = __Content.Split(',')[2].Split('=')[1];
                                    _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name];
                                    if (!D.Common.Function.CheckNumber(_fielvalue)) _fielvalue = "0";
                                    dr = dt.NewRow();
                                    dr[0] = __Name + "_Id"; dr[1] = _fielvalue; dr[2] = "Integer";
                                    dt.Rows.Add(dr);
                                    dr = dt.NewRow();
                                    dr[0] = __Name;
                                    if (dtModuleItem.Rows[j]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(_fielvalue));
                                        if (modelColumn == null) dr[1] = string.Empty;
                                        else dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(_fielvalue));
                                        if (modelDictionary == null) dr[1] = string.Empty;
                                        else dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                    //友链
                                    __Name = __Content.Split(',')[4].Split('=')[1];
                                    _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name];
                                    if (!D.Common.Function.CheckNumber(_fielvalue)) _fielvalue = "0";
                                    dr = dt.NewRow();
                                    dr[0] = __Name + "_Id"; dr[1] = _fielvalue; dr[2] = "Integer";
                                    dt.Rows.Add(dr);
                                    dr = dt.NewRow();
                                    dr[0] = __Name;
                                    if (dtModuleItem.Rows[j]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                    {
                                        modelColumn = bllColumn.GetModel(int.Parse(_fielvalue));
                                        if (modelColumn == null) dr[1] = string.Empty;
                                        else dr[1] = modelColumn.CnName;
                                    }
                                    else
                                    {
                                        modelDictionary = bllDictionary.GetModel(int.Parse(_fielvalue));
                                        if (modelDictionary == null) dr[1] = string.Empty;
                                        else dr[1] = modelDictionary.Text;
                                    }
                                    dr[2] = "VarChar";
                                    dt.Rows.Add(dr);
                                }
                                catch { }
                            }
                            continue;
                        case "file":
                            // The posted value is stored as the file reference.
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                try { _fielvalue = Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]; }
                                catch { }
                            }
                            dr = dt.NewRow();
                            dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                            dr = dt.NewRow();
                            // A companion Name_Click row starts at "0" alongside the file value.
                            dr[0] = __Name + "_Click"; dr[1] = "0"; dr[2] = "VarChar";
                            dt.Rows.Add(dr);
                            continue;
                        case "decimal":
                            // Filtered like text but stored with the Decimal type. An empty input
                            // leaves an empty value.
                            if (!string.IsNullOrEmpty(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name]))
                            {
                                try { _fielvalue = GetContent(Request.Form[D.BLL.B_FieldStyle.Prefix + __Name], isFilterWord, isInsideLink); }
                                catch { }
                            }
                            dr = dt.NewRow();
                            dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "Decimal";
                            dt.Rows.Add(dr);
                            continue;
                        // Unknown field types add no row.
                        default:
                            continue;
                    }
                    // Only the text case reaches this point, storing its filtered value as
                    // VarChar.
                    dr = dt.NewRow();
                    dr[0] = __Name; dr[1] = _fielvalue; dr[2] = "VarChar";
                    dt.Rows.Add(dr);
                }
            }
        }
        // The table goes to AddInfoModel together with the model's table name.
        return dt;
    }

    /// <summary>
    /// Checks the form in a fixed order: name, password, email, then the required and pattern rules
    /// for extension fields. Each failure is reported through UserMsg with code 0.
    /// </summary>
    void Exists()
    {
        if (this.txtUserName.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入用户名</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Length is measured in bytes of the system default encoding, so a character outside ASCII
        // can count as more than one toward the configured start and end limits.
        if (System.Text.Encoding.Default.GetByteCount(this.txtUserName.Text.Trim()) < modelSiteUser.UserNameStartLength || System.Text.Encoding.Default.GetByteCount(this.txtUserName.Text.Trim()) > modelSiteUser.UserNameEndLength)
            D.Common.Function.UserMsg(0, "<li>用户名长度为" + modelSiteUser.UserNameStartLength + "～" + modelSiteUser.UserNameEndLength + "个字符</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The allowed character rules are enforced by CheckUserName, as the message describes.
        if (!D.Common.Function.CheckUserName(this.txtUserName.Text.Trim())) D.Common.Function.UserMsg(0, "<li>用户名只含有汉字、数字、字母、下划线，不能以下划线开头和结尾</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The blocked list is pipe-separated. Wrapping it in pipes means only whole entries match;
        // for example, "admin|root" becomes "|admin|root|", which blocks "admin" but not "adm".
        // The comparison is case-sensitive.
        string UserNameDisabled = "|" + modelSiteUser.UserNameDisabled + "|";
        if (UserNameDisabled.IndexOf("|" + this.txtUserName.Text.Trim() + "|") != -1) D.Common.Function.UserMsg(0, "<li>该用户名被禁止注册</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Name uniqueness is checked against stored users before any password checks run.
        if (bllUser.Exists(this.txtUserName.Text.Trim())) D.Common.Function.UserMsg(0, "<li>很遗憾，该帐号已经被注册</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请填写密码</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord2.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请填写确认密码</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The comparison is on trimmed text, so surrounding spaces in either box are ignored.
        if (txtPassWord.Text.Trim() != txtPassWord2.Text.Trim()) D.Common.Function.UserMsg(0, "<li>两次输入的密码不一样</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The 6–30 limit is also in default-encoding bytes, measured on the trimmed password.
        if (System.Text.Encoding.Default.GetByteCount(txtPassWord.Text.Trim()) < 6 || System.Text.Encoding.Default.GetByteCount(txtPassWord.Text.Trim()) > 30)
            D.Common.Function.UserMsg(0, "<li>密码长度6～30位，字母区分大小写</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtEmail.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入电子邮件地址</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!D.Common.Function.CheckEmail(txtEmail.Text.Trim())) D.Common.Function.UserMsg(0, "<li>电子邮件格式不正确</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Email uniqueness is enforced only when the site's IsEmailOne setting is on.
        if (modelSiteUser.IsEmailOne && bllUser.ExistsEmail(txtEmail.Text.Trim())) D.Common.Function.UserMsg(0, "<li>该电子邮件已被使用,请另外输入</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // Reads the same field definitions that getUserModelTable uses, keyed by
        // B_FieldStyle.Prefix plus each field name.
        if (modelSiteUser.IsExpandInfo)
        {
            D.BLL.B_InsertWeb bllIWModuleStru = new D.BLL.B_InsertWeb();
            //从模型扩展代码字段
            DataTable dt = new DataTable();
            dt = bllIWModuleStru.WebUseField(modelUserModel.ExpandHtml, modelUserModel.TableName);
            //相应的Form提交
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A required field fails when its form key is missing or empty. The Alias column
                // names the field in the message.
                if (dt.Rows[j]["IsNotNull"].ToString().ToLower() == "true")
                    if (Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[j]["Name"].ToString()] == "" || Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[j]["Name"].ToString()] == null)
                        D.Common.Function.UserMsg(0, "<li>" + dt.Rows[j]["Alias"].ToString() + "不能够为空</li>" + "<li><a href='javascript:window.history.back()'>返回上一步</a></li>");

                // A RegexId other than "0" applies the stored pattern, but only when the key was
                // posted at all.
                if (dt.Rows[j]["RegexId"].ToString() != "0" && Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[j]["Name"].ToString()] != null)
                {
                    modelRegex = bllRegex.GetModel(int.Parse(dt.Rows[j]["RegexId"].ToString()));

                    // A null pattern is treated as empty, which matches any input. The match is
                    // unanchored unless the stored pattern itself is anchored.
                    if (!Regex.IsMatch(Request.Form[D.BLL.B_FieldStyle.Prefix + dt.Rows[j]["Name"].ToString()], modelRegex.Value ?? ""))
                        D.Common.Function.UserMsg(0, "<li>" + dt.Rows[j]["Alias"].ToString() + "输入错误</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
    }

    /// <summary>
    /// Applies word filtering first and then inside-link insertion, each only when its flag is set.
    /// Links are therefore added to text that has already been filtered.
    /// </summary>
    public string GetContent(string str, bool IsFilterWord, bool IsInsideLink)
    {
        if (IsFilterWord) str = bllFilterWord.GetFilterContent(str);
        if (IsInsideLink) str = bllInsideLink.GetLinkContent(str);
        return str;
    }
}
