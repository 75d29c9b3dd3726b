/*
 * Admin page for editing one user's profile. Page_Load reads UserId and ModelId and loads the user
 * on every request, so Button1_Click can reuse the stored password, answer and username. On first
 * load it fills the form and a group dropdown limited to the model's groups. On save, a blank
 * password or answer keeps the stored value; a new one is encrypted, and a new password is also
 * sent to B_Bbs.ChangePassword.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_user_SetUser : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    private D.BLL.B_Bbs bllBbs = new D.BLL.B_Bbs();
    private int UserId;
    private int ModelId;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.bllAdmin.CheckIsLogin("User");
        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            try
            {
                this.UserId = int.Parse(Request.QueryString["UserId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                this.ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        // Loaded outside the IsPostBack block because Button1_Click needs the old password, answer
        // and username on postback.
        this.modelUser = this.bllUser.GetModel(this.UserId);
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            txtUserName.Text = this.modelUser.UserName;
            txtQuestion.Text = this.modelUser.Question;
            // The nickname is shown through Function.Decode, while Button1_Click saves the trimmed
            // text box value without passing it through Encrypt.
            txtNickName.Text = D.Common.Function.Decode(this.modelUser.NickName);
            txtEmail.Text = this.modelUser.Email;
            txtMobile.Text = this.modelUser.Mobile;
            BindUserGroup();
            // The list must be bound first, and the user's group has to be among ModelId's groups,
            // because setting SelectedValue to a value that is not listed throws.
            DropUserGroup.SelectedValue = this.modelUser.UserGroupId.ToString();
        }
    }

    private void BindUserGroup()
    {
        DataTable dt = new DataTable();
        dt = this.bllUserGroup.GetAll();
        DataView dv = new DataView(dt);
        // Keeps only groups whose ModelId equals the query value; with ModelId 0, only groups with
        // ModelId 0 remain.
        dv.RowFilter = "ModelId=" + this.ModelId;
        for (int i = 0; i < dv.Count; i++)
            this.DropUserGroup.Items.Add(new ListItem(dv[i]["GroupName"].ToString(), dv[i]["UserGroupId"].ToString()));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string _password = string.Empty;
        // An empty password box means the password is kept unchanged.
        if (this.txtPassWord.Text.Trim().Length == 0)
        {
            _password = this.modelUser.PassWord;
        }
        else
        {
            _password = D.Common.Function.Encrypt(this.txtPassWord.Text.Trim(), 1);
            // The forum password change receives the old stored value and the new encrypted one,
            // and runs before the user record is updated.
            this.bllBbs.ChangePassword(this.modelUser.UserName, this.modelUser.PassWord, _password);
        }
        string _question = this.txtQuestion.Text;
        string _answer = string.Empty;
        if (this.txtAnswer.Text.Trim().Length == 0)
            _answer = this.modelUser.Answer;
        else
            _answer = D.Common.Function.Encrypt(this.txtAnswer.Text.Trim(), 1);

        int _groupid = int.Parse(this.DropUserGroup.SelectedValue);

        // Besides the new values, the stored password and username are passed along with UserId.
        this.bllUser.Update(_password, _question, _answer, txtNickName.Text.Trim(), txtEmail.Text.Trim(), txtMobile.Text.Trim(), _groupid, this.UserId, this.modelUser.PassWord, this.modelUser.UserName);
        D.Common.Function.AdminMsg(1, "<li>成功修改用户资料</li><li><a href='user/userlist.aspx?ModelId=" + this.ModelId + "'>返回用户列表</a> <a href='user/setuser.aspx?ModelId=" + this.ModelId + "&UserId=" + this.UserId + "'>重新修改用户资料</a></li>");
    }
}
