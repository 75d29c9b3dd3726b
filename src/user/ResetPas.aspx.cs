/*
 * Lets a logged-in user change the password. Page_Load loads the login model into modelUser on
 * every request and shows the user name on first load. The click handler runs Exists to check the
 * fields and the verification code, then compares the typed old password with the stored value. It
 * hands the new password, user id, user name and old password to ResetPassWord and reports success
 * through UserMsg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_ResetPas : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (modelUser == null)
            D.Common.Function.UserMsg(0, "<li>登录失效，请重新登录</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "images/control_fastforward_blue.gif";
            LitUserName.Text = modelUser.UserName;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        string oldPassWord = txtOldPassWord.Text.Trim();
        // The trimmed input is compared directly with the stored PassWord string.
        if (oldPassWord != modelUser.PassWord)
            D.Common.Function.UserMsg(0, "<li>原始密码错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string newPassWord = txtNewPassWord.Text.Trim();
        bllUser.ResetPassWord(newPassWord, modelUser.UserId, modelUser.UserName, oldPassWord);
        D.Common.Function.UserMsg(1, "<li>成功修改密码,请重新登陆</li><li><a href='ResetPas.aspx'>返回上一页</a></li>");
    }
    /// <summary>
    /// 数据合法性检查
    /// </summary>
    private void Exists()
    {
        if (txtOldPassWord.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>原始密码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtNewPassWord.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>新密码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Length is measured after trimming, so "  abc12 " counts as 5 characters and is rejected.
        if (txtNewPassWord.Text.Trim().Length < 6)
            D.Common.Function.UserMsg(0, "<li>新密码长度不能够小于6位</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtNewPassWord2.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>确认新密码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Both fields are trimmed before they are compared, so trailing spaces in only one of them
        // do not cause a mismatch.
        if (txtNewPassWord.Text.Trim() != txtNewPassWord2.Text.Trim())
            D.Common.Function.UserMsg(0, "<li>两次密码不一样</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtVerCode.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>验证码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (Session["CheckCode"] == null)
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_CS_Error_1 + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        // The code is copied out and removed before the comparison, so each session code can be
        // checked only once, whether or not the input matches; a retry finds no CheckCode until
        // one is set again.
        string checkCode = Session["CheckCode"].ToString();
        Session.Remove("CheckCode");
        if (checkCode != D.Common.Function.Encrypt(txtVerCode.Text.Trim().ToLower()))
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
    }
}
