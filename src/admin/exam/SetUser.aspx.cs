/*
 * Admin page that loads one user record by the UserId query value, fills an edit form with it and
 * with the user groups of the ModelId query value, and saves the edited fields back on Button1.
 * Page_Load runs on every request, postbacks included, so modelUser holds the stored record before
 * Button1_Click reads its password, answer and name. A blank password or answer box keeps the
 * stored value, and a filled one is passed through Function.Encrypt first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_exam_SetUser : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_User modelUser = new M_User();
    B_User bllUser = new B_User();
    /// <summary>
    /// Stays 0 when the query value is missing or not a number, because the parse error is
    /// swallowed.
    /// </summary>
    private int UserId;
    private int ModelId;

    B_UserGroup bllUserGroup = new B_UserGroup();
    B_Bbs bllBbs = new B_Bbs();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamUser", "exam");
        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            try
            {
                UserId = int.Parse(Request.QueryString["UserId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        // Reloaded on postbacks too, so Button1_Click compares against the record as stored, not
        // as edited.
        modelUser = bllUser.GetModel(UserId);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            txtUserName.Text = modelUser.UserName;
            txtQuestion.Text = modelUser.Question;
            txtNickName.Text = modelUser.NickName;
            txtEmail.Text = modelUser.Email;
            txtMobile.Text = modelUser.Mobile;
            BindUserGroup();
            // Set after BindUserGroup so the list already holds the options that the stored group
            // id is matched against.
            DropUserGroup.SelectedValue = modelUser.UserGroupId.ToString();
        }
    }
    private void BindUserGroup()
    {
        DataTable dt = new DataTable();
        dt = bllUserGroup.GetAll();
        DataView dv = new DataView(dt);
        // Keeps only groups whose ModelId column equals the query ModelId, which is ModelId=0 when
        // the query value is absent.
        dv.RowFilter = "ModelId=" + ModelId;
        for (int i = 0; i < dv.Count; i++)
        {
            DropUserGroup.Items.Add(new ListItem(dv[i]["GroupName"].ToString(), dv[i]["UserGroupId"].ToString()));
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string p = string.Empty;
        if (txtPassWord.Text.Trim().Length == 0)
            p = modelUser.PassWord;
        else
        {
            p = Function.Encrypt(txtPassWord.Text.Trim(), 1);
            // The new value goes to bllBbs.ChangePassword with the user name and the stored value,
            // before bllUser.Update writes it.
            bllBbs.ChangePassword(modelUser.UserName, modelUser.PassWord, p);
        }
        string q = txtQuestion.Text;
        string a = string.Empty;
        if (txtAnswer.Text.Trim().Length == 0)
            a = modelUser.Answer;
        else
            a = Function.Encrypt(txtAnswer.Text.Trim(), 1);
        int GroupID = int.Parse(DropUserGroup.SelectedValue);

        bllUser.Update(p, q, a, txtNickName.Text.Trim(), txtEmail.Text.Trim(), txtMobile.Text.Trim(), GroupID, UserId, modelUser.PassWord, modelUser.UserName);
        Function.AdminExamMsg(1, "<li>成功修改用户资料</li><li><a href='userlist.aspx?ModelId=" + ModelId + "'>返回用户列表</a> <a href='setuser.aspx?ModelId=" + ModelId + "&UserId=" + UserId + "'>重新修改用户资料</a></li>");
    }
}
