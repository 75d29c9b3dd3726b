/*
 * Lets an administrator register a site user under the user model given by the ModelId query
 * value. Page_Load loads the site settings, the user-site settings and the model on every request,
 * because the click handler needs them as well. On first load it fills the group list with that
 * model's groups and registers the page with AjaxPro for the user-name check. When the site is not
 * in BBS login mode, it also injects script that replaces both password boxes with their MD5
 * before the form is posted. Button1_Click validates the form through Exists, builds and adds the
 * user, then adds a row to the model's table, a friend group and a BBS registration. It ends with
 * either a confirmation email or a success message.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
public partial class admin_user_Reg : System.Web.UI.Page
{
    #region 初始化
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    D.Model.M_UserModel modelUserModel = new D.Model.M_UserModel();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Mail bllMail = new D.BLL.B_Mail();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_UserFriend bllUserFriend = new D.BLL.B_UserFriend();
    D.BLL.B_Bbs bllBbs = new D.BLL.B_Bbs();
    /// <summary>
    /// Set from the query string; 0 means the value was missing or not an integer, and that case is
    /// reported as a model parameter error.
    /// </summary>
    private int ModelId = 0;


    #endregion


    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("User");
        // Loaded on every request, postbacks included, because Button1_Click and Exists read
        // modelSite and modelSiteUser.
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        if (ModelId == 0)
        {
            Function.AdminMsg(0, "<li>模型参数有错</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        // A null result means no model has this Id, and that is reported to the administrator.
        modelUserModel = bllUserModel.GetModel(ModelId);
        if (modelUserModel == null)
        {
            Function.AdminMsg(0, "<li>该注册模型不存在或已被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }



        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Registers this page type with AjaxPro so client script can call ExistsUserName
            // without a postback.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(admin_user_Reg)); 
            Literal1.Text = modelUserModel.ModelName;
            BindUserGroup();
            // When IsBbsLogin is false, the script hashes both password boxes with $.md5 when
            // Button1 is clicked, so the server receives digests and Button1_Click stores the text
            // as it arrives. When it is true, plain text arrives and is encrypted on the server
            // instead.
            if (!modelSite.IsBbsLogin)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<script type=\"text/javascript\">");
                sb.AppendLine("$(function () {");
                sb.AppendLine("$(\"#Button1\").click(function () {");
                sb.AppendLine("$(\"#txtPassWord\").val($.md5($('#txtPassWord').val()));");
                sb.AppendLine("$(\"#txtPassWord2\").val($.md5($('#txtPassWord2').val()));");
                sb.AppendLine("});");
                sb.AppendLine("})");
                sb.AppendLine("</script>");
                LitMd5Pwd.Text = sb.ToString();
            }
        }
    }
    /// <summary>
    /// Fetches all user groups and keeps only those of the current model through a DataView filter;
    /// for ModelId 3 the filter is "ModelId=3". Each group is added with GroupName as its text and
    /// UserGroupId as its value, appended to whatever the list already holds.
    /// </summary>
    private void BindUserGroup()
    {

        DataTable dt = new DataTable();
        dt = bllUserGroup.GetAll();
        DataView dv = new DataView(dt);
        dv.RowFilter = "ModelId=" + ModelId;

        for (int i = 0; i < dv.Count; i++)
        {
            DropUserGroup.Items.Add(new ListItem(dv[i]["GroupName"].ToString(), dv[i]["UserGroupId"].ToString()));

        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Each failed rule in Exists is reported through Function.AdminMsg with status 0.
        Exists();

        modelUser.UserName = txtUserName.Text.Trim();
        if (!modelSite.IsBbsLogin)
            modelUser.PassWord = txtPassWord.Text.Trim();
        else
            modelUser.PassWord = Function.Encrypt(txtPassWord.Text.Trim(), 1);
        modelUser.Question = txtQuestion.Text.Trim();
        // The answer to the password question is encrypted in both login modes, unlike the
        // password.
        modelUser.Answer = Function.Encrypt(txtAnswer.Text.Trim(), 1);
        modelUser.NickName = txtNickName.Text.Trim();
        modelUser.Email = txtEmail.Text.Trim();

        // SelectedValue is the UserGroupId set by BindUserGroup; int.Parse throws if the list is
        // empty and nothing is selected.
        modelUserGroup = bllUserGroup.GetModel(int.Parse(DropUserGroup.SelectedValue));
        // GroupPower looks up a named setting in the group's GroupPower text; the results here are
        // parsed as int or decimal, so a non-numeric setting throws before the user is added.
        int Integral = int.Parse(bllUserGroup.GroupPower("RegIntegral", 0, modelUserGroup.GroupPower)); ;
        modelUser.Integral = Integral;
        decimal Point = decimal.Parse(bllUserGroup.GroupPower("RegPoint", 0, modelUserGroup.GroupPower));
        modelUser.Point = Point;
        int Expire = int.Parse(bllUserGroup.GroupPower("RegExpire", 0, modelUserGroup.GroupPower));
        // RegExpire counts days from now: a setting of 30 makes the account expire 30 days after
        // registration, and 0 makes it expire at once.
        modelUser.Expire = DateTime.Now.AddDays(Expire);

        modelUser.Money = 0;
        modelUser.UserFace = "1.gif";
        modelUser.LoginNum = 0;
        modelUser.IsLock = false;
        modelUser.LastLoginIP = Request.UserHostAddress;
        modelUser.LastLoginTime = System.DateTime.Now;
        modelUser.RegTime = System.DateTime.Now;
        modelUser.ErrorNum = 0;
        modelUser.ErrorTime = System.DateTime.Now;
        // The same GUID text is stored on the user and, encrypted, placed in the confirmation link
        // built below.
        Guid RegConfirm = System.Guid.NewGuid();
        string str = RegConfirm.ToString();
        modelUser.RegConfirm = str;

        // The group's Status setting decides the ending below: 0 leads to the email confirmation
        // branch, and any other value to a plain success message.
        int Status = int.Parse(bllUserGroup.GroupPower("Status", 0, modelUserGroup.GroupPower));
        modelUser.Status = Status;
        modelUser.OpenLogin = string.Empty;
        modelUser.LoginType = 0;
 
        modelUser.UserGroupId = modelUserGroup.UserGroupId;

        modelUser.ModelId = ModelId;
        modelUser.Mobile = txtMobile.Text;
        modelUser.IsEmail = 0;
        modelUser.IsMobile = 0;
        modelUser.Session = string.Empty;
        // Add returns the new user's Id, which is used for the model row, the friend group and the
        // confirmation link.
        int UserId = bllUser.Add(modelUser);

        // Builds the field list that AddInfoModel takes, with FieldName, FieldValue and FieldData
        // columns. Only UserId, typed "Integer", is set, so a row in the model's own table
        // (modelUserModel.TableName) is tied to the new user.
        DataTable dt = new DataTable();

        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));

        DataRow dr = dt.NewRow();

        dr = dt.NewRow();
        dr[0] = "UserId";
        dr[1] = UserId;
        dr[2] = "Integer";
        dt.Rows.Add(dr);

        bllModel.AddInfoModel(modelUserModel.TableName, dt);
        bllUserFriend.AddFriendGroup(UserId);
        // The BBS account gets the password box text as posted, which is the MD5 digest when the
        // script above was injected.
        bllBbs.Register(txtUserName.Text.Trim(), txtPassWord.Text.Trim(), txtEmail.Text.Trim(), false);

        // With Status 0 a message is shown here only when email verification is on; any other
        // Status shows the plain success message.
        if (Status == 0)
        {
            if (modelSiteUser.IsEmailVer)
            {
                try
                {
                    // The link points to /user/RegConfirm.aspx under the site domain and carries
                    // the user Id, the encrypted user name and the encrypted GUID.
                    string Url = modelSite.Domain + "/user/RegConfirm.aspx?UserId=" + UserId + "&UserName=" + Function.Encrypt(txtUserName.Text.Trim(), 1) + "&RegConfirm=" + Function.Encrypt(str, 1);
                    string Content = modelSiteUser.EmailVerContent;
                    // The placeholders in the mail template are replaced without regard to case,
                    // so {username} is matched as well as {UserName}.
                    Content = Regex.Replace(Content, @"{UserName}", txtUserName.Text.Trim(), RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, @"{SiteName}", modelSite.SiteName, RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, @"{Domain}", modelSite.Domain, RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, @"{Logo}", modelSite.Domain + modelSite.LogoURL, RegexOptions.IgnoreCase);
                    Content = Regex.Replace(Content, @"{Url}", Url, RegexOptions.IgnoreCase);
                    bllMail.Body = Content;
                    bllMail.Subject = "您在" + modelSite.SiteName + "注册的邮件确认信";
                    bllMail.ToMail = txtEmail.Text.Trim();
                    bllMail.Send();
                    Function.AdminMsg(1, "<li>成功注册：" + txtUserName.Text.Trim() + "</li><li>我们给您发送了激活邮件：" + txtEmail.Text.Trim() + "</li><li>点击激活邮件中的链接,即可激活您的帐号</li><li><a href='user/UserList.aspx?ModelId=" + ModelId + "'>返回用户列表</a></li>", false);
                }
                catch
                {
                    // Any failure while building or sending the mail still reports the
                    // registration, since the user was already added, together with a note that
                    // the confirmation mail failed.
                    Function.AdminMsg(1, "<li>成功注册：" + txtUserName.Text.Trim() + "</li><li>确认邮件发送失败，请联系" + modelSite.SiteName + "客服中心</li><li><a href='user/UserList.aspx?ModelId=" + ModelId + "'>返回用户列表</a></li>");

                }
            }
        }
        else
        {
            try
            {
                Function.AdminMsg(1, "<li>成功注册：" + txtUserName.Text.Trim() + "</li><li><a href='user/UserList.aspx?ModelId=" + ModelId + "'>返回用户列表</a></li>", false);
            }
            catch (Exception ex)
            {
                Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='user/UserList.aspx?ModelId=" + ModelId + "'>返回用户列表</a></li>");
            }

        }



    }
    /// <summary>
    /// Runs the form rules in order: user name, passwords, question and answer, nickname, then
    /// email. Lengths are counted in bytes of Encoding.Default, so one character can count as more
    /// than one; in a single-byte encoding "abcd" is 4 and passes the 4 to 20 user name rule.
    /// </summary>
    private void Exists()
    {
        if (txtUserName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入用户名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (System.Text.Encoding.Default.GetByteCount(txtUserName.Text.Trim()) < 4 || System.Text.Encoding.Default.GetByteCount(txtUserName.Text.Trim()) > 20)
            Function.AdminMsg(0, "<li>用户名长度为4～20个字符</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!Function.CheckUserName(txtUserName.Text.Trim()))
            Function.AdminMsg(0, "<li>用户名只含有汉字、数字、字母、下划线，不能以下划线开头和结尾</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The same lookup also backs ExistsUserName, so the live check and the final check agree.
        if (bllUser.Exists(txtUserName.Text.Trim()))
            Function.AdminMsg(0, "<li>很遗憾，该帐号已经被注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请填写密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord2.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请填写确认密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPassWord.Text.Trim() != txtPassWord2.Text.Trim())
            Function.AdminMsg(0, "<li>两次输入的密码不一样</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The 6 to 30 password rule applies only in BBS mode; otherwise the box already holds a
        // 32-character hex MD5 digest, which this range would reject.
        if (modelSite.IsBbsLogin)
            if (System.Text.Encoding.Default.GetByteCount(txtPassWord.Text.Trim()) < 6 || System.Text.Encoding.Default.GetByteCount(txtPassWord.Text.Trim()) > 30)
                Function.AdminMsg(0, "<li>密码长度6～30位，字母区分大小写</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtQuestion.Text.Length == 0)
            Function.AdminMsg(0, "<li>请输入密码提示问题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtAnswer.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入密码提示答案</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (System.Text.Encoding.Default.GetByteCount(txtAnswer.Text.Trim()) < 6 || System.Text.Encoding.Default.GetByteCount(txtAnswer.Text.Trim()) > 30)
            Function.AdminMsg(0, "<li>密码提示答案长度6～30位，字母区分大小写</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtNickName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入用户昵称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtEmail.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入电子邮件地址</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!Function.CheckEmail(txtEmail.Text.Trim()))
            Function.AdminMsg(0, "<li>电子邮件格式不正确</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // The email is required to be unique only when the IsEmailOne setting is on.
        if (modelSiteUser.IsEmailOne == true && bllUser.ExistsEmail(txtEmail.Text.Trim()) == true)
            Function.AdminMsg(0, "<li>该电子邮件已被使用,请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

    }
    /// <summary>
    /// Called from client script through AjaxPro; it returns an HTML fragment, red when the name is
    /// taken and blue when it is free.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public string ExistsUserName(string UserName)
    {
        if (bllUser.Exists(UserName))
        {
            return "<font color=red>很遗憾，该帐号已经被注册</font>";
        }
        else
        {
            return "<font color=blue>恭喜，该用户名可以使用</font>";
        }
    }
}
