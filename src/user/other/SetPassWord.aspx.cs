/*
 * Completes a password reset: the user enters a verification code, a user name and the new
 * password twice, and the query string carries sid. Button3_Click checks the inputs in order. It
 * then checks sid against the first part of the user's RegConfirm value and the age of its second
 * part. Finally it resets the password and overwrites RegConfirm so the same sid no longer
 * matches.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_other_SetPassWord : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelSite = bllSite.GetModel();
        if (!this.Page.IsPostBack)
            this.Page.Title = "密码修复-" + modelSite.SiteName;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Each failed check reports through UserMsg with a back link. The typed code is trimmed,
        // lowercased and encrypted before it is compared with the session value.
        if (Session["CheckCode"] == null)
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_CS_Error_1 + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        if (Session["CheckCode"].ToString() != D.Common.Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0))
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        string UserName = txtUserName.Text;
        if (UserName.Length == 0)
            D.Common.Function.UserMsg(0, "<li>请输入用户名称</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        string PassWord = txtPassWord.Text.Trim();
        if (PassWord.Length == 0)
            D.Common.Function.UserMsg(0, "<li>请输入新密码</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        // Length is checked after trimming and must be 6 to 30 characters inclusive.
        if (PassWord.Length < 6 || PassWord.Length > 30)
            D.Common.Function.UserMsg(0, "<li>密码长度在6~30之间</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        string PassWord2 = txtPassWord2.Text.Trim();
        if (PassWord2.Length == 0)
            D.Common.Function.UserMsg(0, "<li>请输入重复新密码</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        if (PassWord != PassWord2)
            D.Common.Function.UserMsg(0, "<li>两次密码输入不一样</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        modelUser = bllUser.GetModel(UserName);
        if (modelUser == null)
            D.Common.Function.UserMsg(0, "<li>不存在此用户</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");

        // RegConfirm holds two comma-separated parts: a token compared through sid, and the time
        // it was set.
        string[] RegConfirm = modelUser.RegConfirm.Split(',');
        try
        {
            // sid must equal the encrypted token, compared case-insensitively. A missing sid
            // throws here, and the catch block reports the exception message.
            if (D.Common.Function.Encrypt(RegConfirm[0], 1).ToLower() != Request.QueryString["sid"].ToLower())
            {
                D.Common.Function.UserMsg(0, "<li>该链接已失效</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>", false);
                return;
            }
            DateTime UpdatTime = DateTime.Parse(RegConfirm[1]);
            // Days counts whole days, so a link set three days and twenty hours ago (Days = 3) is
            // still accepted, and from four days on it is refused.
            if (DateTime.Now.Subtract(UpdatTime).Days > 3)
            {
                D.Common.Function.UserMsg(0, "<li>该链接已失效</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>", false);
                return;
            }
            // The new password is stored encrypted; the user's current name and password are
            // passed along with the id.
            bllUser.ResetPassWord(D.Common.Function.Encrypt(PassWord, 1), modelUser.UserId, modelUser.UserName, modelUser.PassWord);
            // A new GUID replaces the token, so a second use of the same sid fails the token
            // check.
            bllModel.UpdateOneFieldValue("D_User", "RegConfirm", Guid.NewGuid().ToString(), "VarChar", "UserId", modelUser.UserId.ToString(), "Integer");
            D.Common.Function.UserMsg(1, "<li>成功修改密码,请登陆</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a> <a href='" + D.Common.Param.ApplicationRootPath + "/user/login.aspx'>登录网站</a></li>", false);
        }
        catch (Exception ex)
        {
            D.Common.Function.UserMsg(0, "<li>" + ex.Message + "</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回首页</a></li>");
        }
    }
}
