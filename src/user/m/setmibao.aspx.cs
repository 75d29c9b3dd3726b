/*
 * Mobile page where a member changes the password question and answer. The current password is
 * encrypted and compared with the stored one. The question is saved as typed, while the answer is
 * encrypted the same way as the password before both go to ResetQuestion.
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

public partial class user_m_setmibao : System.Web.UI.Page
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
            this.Page.Title = "修改密保-" + modelSite.SiteName;

            LitUserName.Text = modelUser.UserName;
            this.txtQuestion.Text = modelUser.Question;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists checks that the question, answer and password are all non-empty.
        Exists();
        string password = D.Common.Function.Encrypt(txtPassWord.Text.Trim(), 1);
        // The comparison uses Encrypt(…, 1) on the trimmed input against the stored value
        // unchanged.
        if (password != modelUser.PassWord)
        {
            Function.UserMsg(0, "<li>用户密码错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        string question = txtQuestion.Text.Trim();
        string anwser = D.Common.Function.Encrypt(txtAnswer.Text.Trim(), 1);
        // The encrypted password is passed along with the user id and user name.
        bllUser.ResetQuestion(question, anwser, modelUser.UserId, modelUser.UserName, password);
        Function.MobileMsg(1, "<li>成功修改密保问题和答案</li><li><a href='setmibao.aspx'>返回上一页</a></li>");
    }
    private void Exists()
    {
        if (txtQuestion.Text.Trim().Length == 0)
        {
            Function.MobileMsg(0, "<li>密码提示问题不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtAnswer.Text.Trim().Length == 0)
        {
            Function.MobileMsg(0, "<li>密码提示答案不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (this.txtPassWord.Text.Trim().Length == 0)
        {
            Function.MobileMsg(0, "<li>用户密码不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
