/*
 * Admin form that adds or edits one customer service user chosen by the UserId query value; 0 or
 * an unparsable value means a new record. When editing, the first load fills the fields from the
 * stored record and leaves the password box empty. On save the trimmed fields are copied into the
 * model and the password is encrypted with mode 1. A new record is added; an existing one is
 * updated, and its password is replaced only when something was typed.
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

public partial class admin_kf_setuser : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_KF_User bllKFUser = new B_KF_User();
    M_KF_User modelKFUser = new M_KF_User();
    int UserId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            try
            {
                UserId = int.Parse(Request.QueryString["UserId"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (UserId != 0)
                GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelKFUser.UserName = txtUserName.Text.Trim();
        // The encrypted password is put on the model in both paths, even when the box is blank; on
        // edit, UpdatePassWord is called separately and only when the box is not empty.
        modelKFUser.PassWord = D.Common.Function.Encrypt(txtPassWord.Text.Trim(), 1);
        modelKFUser.Name = txtName.Text.Trim();
        modelKFUser.Number = txtNumber.Text.Trim();
        modelKFUser.TrueName = txtTrueName.Text.Trim();
        modelKFUser.Tel = txtTel.Text.Trim();
        modelKFUser.Email = txtEmail.Text.Trim();
        modelKFUser.Address = txtAddress.Text.Trim();
        modelKFUser.Welcome = txtWelcome.Text.Trim();
        modelKFUser.Content = txtContent.Text;
        // Every save marks the user as offline and sets both AddTime and UpdateTime to now.
        modelKFUser.IsOnline = false;
        modelKFUser.AddTime = DateTime.Now;
        modelKFUser.UpdateTime = DateTime.Now;
        if (UserId == 0)
        {
            // Add returns the new UserId, which the success message uses for its edit link.
            UserId= bllKFUser.Add(modelKFUser);
            D.Common.Function.AdminMsg(1, "<li>成功添加客服人员</li><li><a href='kf/userlist.aspx'>返回客服人员列表</a> <a href='kf/setuser.aspx?UserId="
                + UserId + "'>修改信息</a> <a href='kf/setuser.aspx'>继续添加</a></li>");
        }
        else
        {
            modelKFUser.UserId = UserId;
            bllKFUser.Update(modelKFUser);
            if (txtPassWord.Text.Trim().Length > 0)
                bllKFUser.UpdatePassWord(UserId, D.Common.Function.Encrypt(txtPassWord.Text.Trim(), 1));
            D.Common.Function.AdminMsg(1, "<li>成功修改客服人员</li><li><a href='kf/userlist.aspx'>返回客服人员列表</a> <a href='kf/setuser.aspx?UserId="
                + UserId + "'>修改信息</a> <a href='kf/setuser.aspx'>继续添加</a></li>");
        }
    }
    private void GetShow()
    {
        modelKFUser = bllKFUser.GetModel(UserId);
        // This note appears only in edit mode and tells the admin to leave the password blank to
        // keep the current one.
        Literal1.Text = "<font color=red>* 不改请为空</font>";
        txtUserName.Text = modelKFUser.UserName;
        txtName.Text = modelKFUser.Name;
        txtTrueName.Text = modelKFUser.TrueName;
        txtNumber.Text = modelKFUser.Number;
        txtTel.Text = modelKFUser.Tel;
        txtEmail.Text = modelKFUser.Email;
        txtAddress.Text = modelKFUser.Address;
        txtContent.Text = modelKFUser.Content;
        txtWelcome.Text = modelKFUser.Welcome;
    }
}
