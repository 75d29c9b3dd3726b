/*
 * Admin page for changing the logged-in admin's own password. Page_Load loads the current admin
 * record on every request, because Button1_Click compares the entered original password with it.
 * The click handler runs its checks in order, reports each failure through Function.AdminMsg, then
 * updates the password, writes an admin log entry and suggests logging in again. PasswordStrength
 * rates a password by its mix of character classes and its length.
 */
using System;
using System.Web;
using System.Web.Security;
using D.Common;
using D.Model;
using D.BLL;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_user_UpdateAdminPass : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();//实例化管理员类
    M_Admin modelAdmin = new M_Admin();//实例化管理员实体类
    B_AdminLog bllAdminLog = new B_AdminLog();//实例化管理日志类

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Label1.Text = modelAdmin.UserName;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (txtStartPassWord.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入原始密码</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
        // The trimmed entry is compared with the PassWord value loaded into modelAdmin during
        // Page_Load.
        if (txtStartPassWord.Text.Trim() != modelAdmin.PassWord)
        {
            Function.AdminMsg(0, "<li>原始密码不正确</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
        if (txtPassWord.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入新密码</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
        // Lengths below 6 are rejected, so a password of exactly 6 characters passes this check.
        if (txtPassWord.Text.Trim().Length < 6)
        {
            Function.AdminMsg(0, "<li>新密码长度必须大于6位</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
        if (txtPassWord2.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入确认新密码</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
        if (txtPassWord.Text.Trim() != txtPassWord2.Text.Trim())
        {
            Function.AdminMsg(0, "<li>两次密码必须一样</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }

        // The new password is passed untrimmed while the original is trimmed, so spaces around the
        // new password are kept.
        bllAdmin.UpdatePassWord(txtPassWord.Text, txtStartPassWord.Text.Trim(), modelAdmin.UserName);//更新密码
        bllAdminLog.Add("update", "成功修改密码");//添加管理员日志
        Function.AdminMsg(1, "<li>成功修改密码</li><li>为了您帐户的安全，请退出后重新用新密码登录</li><li><a href='javascript:window.history.back()'>返回上一步</a> <a href='logout.aspx' target='_top'>退出重新登录</a></li>");
    }

    /// <summary>
    /// 获取密码强度
    /// </summary>
    /// <param name="password">需要检测的密码</param>
    /// <returns>密码强度</returns>
    private static Strength PasswordStrength(string password)
    {
        if (password == "")
        {
            return Strength.Invalid;
        }
        int number = 0;
        int letter = 0;
        int other = 0;
        // Each character counts as a digit, an ASCII letter or other; letters outside A to Z fall
        // into other.
        foreach (char c in password)
        {
            if (c >= '0' && c <= '9')
            {
                number++;
                continue;
            }
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
            {
                letter++;
                continue;
            }
            other++;
        }
        // A password that uses a single class is Weak at any length, for example "12345678901".
        if (letter == 0 && other == 0)
        {
            return Strength.Weak;
        }
        if (number == 0 && letter == 0)
        {
            return Strength.Weak;
        }
        if (number == 0 && other == 0)
        {
            return Strength.Weak;
        }
        // From here at least two classes are present, but 6 characters or fewer is still Weak.
        if (password.Length <= 6)
        {
            return Strength.Weak;
        }
        // Exactly two classes with more than 6 characters gives Normal, for example "abc12345".
        if (letter == 0)
        {
            return Strength.Normal;
        }
        if (other == 0)
        {
            return Strength.Normal;
        }
        if (number == 0)
        {
            return Strength.Normal;
        }
        // All three classes with at most 10 characters is Normal; "abc123!@#xy" has 11 characters
        // and reaches Strong.
        if (password.Length <= 10)
        {
            return Strength.Normal;
        }
        return Strength.Strong;
    }

    /// <summary>
    /// 密码强度
    /// </summary>
    private enum Strength
    {
        /// <summary>
        /// 非法
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// 弱
        /// </summary>
        Weak = 1,
        /// <summary>
        /// 中等
        /// </summary>
        Normal = 2,
        /// <summary>
        /// 强
        /// </summary>
        Strong = 3,
    }
}
