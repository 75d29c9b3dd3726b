/*
 * Lets a logged-in user change the nickname after re-entering the password and a verification
 * code. Page_Load loads the login model into modelUser on each request. The click handler runs
 * Exists for the input and code checks, then hashes the entered password to compare it with the
 * stored one. It passes the encoded new nickname, the user id and that hash to ResetNickName and
 * reports success through UserMsg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_ResetNickName : System.Web.UI.Page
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
            LitoldNickName.Text = modelUser.NickName;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        string passwordStr = D.Common.Function.Encrypt(txtPassWord.Text.Trim(), (int)D.Common.Enums.EncryptType.Md5By32);
        // A 16-character stored password is matched against part of the digest, starting at index
        // 8 and 16 characters long: for a digest d, passwordStr becomes d.Substring(8, 16).
        if (modelUser.PassWord.Length == 16)
        {
            passwordStr = passwordStr.Substring(8, 16);
        }
        if (passwordStr != modelUser.PassWord)
            D.Common.Function.UserMsg(0, "<li>用户密码错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The nickname goes through Encode before it is stored, and the computed password hash is
        // passed along with it to ResetNickName.
        string newNickName = D.Common.Function.Encode(txtnewNickName.Text.Trim());
        bllUser.ResetNickName(newNickName, modelUser.UserId, passwordStr);
        D.Common.Function.UserMsg(1, "<li>成功修改昵称</li><li><a href='ResetNickName.aspx'>返回上一页</a></li>");
    }
    /// <summary>
    /// 数据合法性检查
    /// </summary>
    private void Exists()
    {
        if (txtPassWord.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>用户密码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtnewNickName.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>新昵称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtVerCode.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>验证码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (Session["CheckCode"] == null)
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_CS_Error_1 + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        // The session code is compared with the encrypted, lowercased input, so the typed code
        // ignores case; the entry stays in the session after this check.
        if (Session["CheckCode"].ToString() != D.Common.Function.Encrypt(txtVerCode.Text.Trim().ToLower()))
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li><li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
    }
}
