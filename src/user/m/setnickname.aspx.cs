/*
 * Mobile page where a member changes the nickname after confirming the current password. The
 * encrypted input is compared with the stored password. The nickname is encoded before
 * ResetNickName receives it together with the encrypted password.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.OAuth;
using D.Common;

public partial class user_m_setnickname : System.Web.UI.Page
{
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();

    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLoginToMobile(); modelUser = bllUser.GetLoginModel();

        if (!this.Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();
            this.Page.Title = "修改昵称-" + modelSite.SiteName;

            LitUserName.Text = modelUser.UserName;
            LitoldNickName.Text = modelUser.NickName;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        string passwordOld = D.Common.Function.Encrypt(txtPassWord.Text.Trim(), 1);
        // When the stored password has 16 characters, the comparison uses the 16 characters
        // starting at offset 8 of the encrypted input. A 32-character result is therefore cut to
        // its characters 8 to 23.
        if (modelUser.PassWord.Length == 16)
        {
            passwordOld = passwordOld.Substring(8, 16);
        }
        if (passwordOld != modelUser.PassWord)
        {
            Function.MobileMsg(0, "<li>用户密码错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // The new nickname is trimmed and passed through Function.Encode before saving.
        string nickName = D.Common.Function.Encode(txtnewNickName.Text.Trim());
        bllUser.ResetNickName(nickName, modelUser.UserId, passwordOld);
        Function.MobileMsg(1, "<li>成功修改昵称</li><li><a href='setnickname.aspx'>返回上一页</a></li>");
    }
    /// <summary>
    /// Rejects an empty password or an empty new nickname.
    /// </summary>
    private void Exists()
    {
        if (this.txtPassWord.Text.Trim().Length == 0)
        {
            Function.MobileMsg(0, "<li>用户密码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (this.txtnewNickName.Text.Trim().Length == 0)
        {
            Function.MobileMsg(0, "<li>新昵称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
