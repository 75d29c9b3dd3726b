/*
 * Creates a friend group for the logged-in user, or renames one when the query string gives a
 * non-zero Id. Group names pass through Function.Encode before saving and Function.Decode when
 * shown. Button1_Click and GetShow must keep that pair in step.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Model;

public partial class user_Friend_SetFriendGroup : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    private string UserName = string.Empty;
    private int Id = 0;
    B_UserFriend bllUserFriend = new B_UserFriend();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or non-numeric Id leaves 0, which selects create mode in
                // Button1_Click.
                this.Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));

            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            if (Id != 0)
                GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string GroupName = Function.Encode(txtName.Text.Trim());
        if (Id == 0)
        {
            // Id 0 creates a new group.
            this.bllUserFriend.AddFriendGroup(modelUser.UserId, GroupName);
            Function.UserMsg(1, "<li>成功创建新组</li><li><a href='Friend/FriendGroupList.aspx'>进入分组管理</a></li>");
        }
        else
        {
            // Rename is scoped by both user id and group id.
            this.bllUserFriend.UpdateFriendGroup(modelUser.UserId, Id, GroupName);
            Function.UserMsg(1, "<li>成功修改新组</li><li><a href='Friend/FriendGroupList.aspx'>进入分组管理</a></li>");
        }
    }

    private void GetShow()
    {
        // Decode reverses the Encode from Button1_Click so the text box shows the name as typed.
        txtName.Text = Function.Decode(this.bllUserFriend.GetFriendGroupName(modelUser.UserId, Id));
    }
}
