/*
 * Lets a logged-in member change the password security question and answer. Page_Load checks the
 * login and shows the user name and the current question. Button1_Click runs Exists to check the
 * inputs and the verification code, and compares the entered password with the stored one. It then
 * saves the new question and the encrypted answer through ResetQuestion.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Model;
using D.Common;

public partial class user_ResetQuestion : System.Web.UI.Page
{
    B_User bllUser = new B_User();//会员

    /// <summary>
    /// Loaded on every request in Page_Load, so Button1_Click can compare against its PassWord and
    /// pass its UserId and UserName.
    /// </summary>
    M_User modelUser = new M_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        //登录检测
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (modelUser == null)
            D.Common.Function.UserMsg(0, "<li>登录失效，请重新登录</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");

        //如果不是回发
        if (!this.Page.IsPostBack)
        {
            //更换用户样式
            CssName.Attributes.Add("href", D.BLL.B_User.GetCssName(modelUser) ?? "");
            P_Go.ImageUrl = "images/control_fastforward_blue.gif";
            LitUserName.Text = modelUser.UserName;
            txtQuestion.Text = modelUser.Question;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        // The entered password is encrypted with mode 1 and compared with the stored PassWord
        // value; the answer goes through the same call before it is saved.
        string PassWordStr = D.Common.Function.Encrypt(txtPassWord.Text.Trim(), 1);
        if (PassWordStr != modelUser.PassWord) D.Common.Function.UserMsg(0, "<li>用户密码错误</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string QuestionStr = txtQuestion.Text.Trim();
        string AnswerStr = D.Common.Function.Encrypt(txtAnswer.Text.Trim(), 1);
        bllUser.ResetQuestion(QuestionStr, AnswerStr, modelUser.UserId, modelUser.UserName, PassWordStr);
        D.Common.Function.UserMsg(1, "<li>成功修改密保问题和答案</li><li><a href='ResetQuestion.aspx'>返回上一页</a></li>");

    }

    /// <summary>
    /// 存在判断，如果重复弹出提示，终止程序继续执行
    /// </summary>
    private void Exists()
    {
        if (txtQuestion.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>密码提示问题不能够为空</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        if (txtAnswer.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>密码提示答案不能够为空</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        if (txtPassWord.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>用户密码不能够为空</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        if (txtVerCode.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(0, "<li>验证码不能够为空</li>" + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        //Session过期或没有开启
        if (Session["CheckCode"] == null)
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_CS_Error_1 + "</li>" + "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
        //验证码不相等
        string checkCode = Session["CheckCode"].ToString();
        // The session code is removed as soon as it is read, so each code serves one check and a
        // resubmission needs a new code.
        Session.Remove("CheckCode");
        // Input is lowercased before encryption with mode 0, so the letter case of the typed code
        // does not change the result.
        if (checkCode != D.Common.Function.Encrypt(txtVerCode.Text.Trim().ToLower(), 0))
            D.Common.Function.UserMsg(0, "<li>" + Resources.Lang.Login_VerCode_Error + "</li>" + "<li><a href='javascript:history.back()'>" + Resources.Lang.Common_Back + "</a></li>");
    }

}
