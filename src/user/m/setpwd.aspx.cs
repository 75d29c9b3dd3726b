/*
 * Lets a logged-in mobile member change their password. Exists checks the inputs first.
 * Button1_Click then compares the encrypted old password with the stored one and saves the
 * encrypted new password through ResetPassWord.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_m_setpwd : System.Web.UI.Page
{
    #region 用户属性
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLoginToMobile();
        //取得用户信息
        modelUser = bllUser.GetLoginModel();
        if (!Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();
            this.Page.Title = "修改密码-" + modelSite.SiteName;
            LitUserName.Text = modelUser.UserName;
        }
    }
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        Exists();
        // Encrypt mode 1 is applied to the typed old password. The result is compared with the
        // stored PassWord, so both must be in that same form.
        string PreUserPwd = D.Common.Function.Encrypt(txtOldPassWord.Text.Trim(), 1);
        if (PreUserPwd != modelUser.PassWord)
            D.Common.Function.MobileMsg(0, "<li>原始密码错误</li><li><a href='setpwd.aspx'>返回上一页</a></li>");

        // Encrypted the same way as the old password, so a later comparison in this page would
        // match it.
        string UserPwd = D.Common.Function.Encrypt(txtNewPassWord.Text.Trim(), 1);
        //存在就更新
        bllUser.ResetPassWord(UserPwd, modelUser.UserId, modelUser.UserName, PreUserPwd);
        D.Common.Function.MobileMsg(1, "<li>成功修改密码,请重新登陆</li><li><a href='setpwd.aspx'>返回上一页</a></li>");
    }

    #region 验证
    /// <summary>
    /// Each check uses trimmed text. For example, "abc12" fails the length test because 5 &lt; 6.
    /// </summary>
    private void Exists()
    {
        //原始密码
        if (txtOldPassWord.Text.Trim().Length == 0)
            D.Common.Function.MobileMsg(0, "<li>原始密码不能够为空</li><li><a href='setpwd.aspx'>返回上一页</a></li>");

        //新密码
        if (txtNewPassWord.Text.Trim().Length == 0)
            D.Common.Function.MobileMsg(0, "<li>新密码不能够为空</li><li><a href='setpwd.aspx'>返回上一页</a></li>");
        //新密码
        if (txtNewPassWord.Text.Trim().Length < 6)
            D.Common.Function.MobileMsg(0, "<li>新密码长度不能够小于6位</li><li><a href='setpwd.aspx'>返回上一页</a></li>");
        //新密码验证
        if (txtNewPassWord2.Text.Trim().Length == 0)
            D.Common.Function.MobileMsg(0, "<li>确认新密码不能够为空</li><li><a href='setpwd.aspx'>返回上一页</a></li>");

        // Both values are compared after trimming, so " abc123" and "abc123" count as equal.
        if (txtNewPassWord.Text.Trim() != txtNewPassWord2.Text.Trim())
            D.Common.Function.MobileMsg(0, "<li>两次密码不一样</li><li><a href='setpwd.aspx'>返回上一页</a></li>");
    }
    #endregion
}
