/*
 * Adds another user, found by user name, to the logged-in user's friend list in a chosen group. On
 * first load, the group dropdown is filled with this user's groups. Button1_Click looks up the
 * typed name and checks that the user exists and is not already a friend. It then stores a new
 * M_UserFriend record with the friend's id and name, the group and the current time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Model;

public partial class user_Friend_SetFriend : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_UserFriend bllUserFriend = new B_UserFriend();
    M_UserFriend modelUserFriend = new M_UserFriend();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            DataFriendGroup();
        }
    }
    private void DataFriendGroup()
    {
        // The list holds only the current user's groups, showing Name and submitting Id.
        DataTable dt = this.bllUserFriend.GetTableFriendGroup(modelUser.UserId);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
                DropFriendGroup.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
            // Preselects the group with value "2". ListControl needs an item with that value to
            // exist.
            DropFriendGroup.SelectedValue = "2";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        M_User modelFUser = new M_User();
        // Looks up by the trimmed name. Null means no such user.
        modelFUser = bllUser.GetModel(txtUserName.Text.Trim());
        if (modelFUser == null)
            Function.UserMsg(0, "<li>该用户不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Checks the pair of the current user and the found user, in that order.
        if (bllUserFriend.Exists(modelUser.UserId, modelFUser.UserId))
            Function.UserMsg(0, "<li>该好友已添加</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        modelUserFriend.UserId = modelUser.UserId;
        modelUserFriend.FriendName = modelFUser.UserName;
        modelUserFriend.FriendId = modelFUser.UserId;
        // Parses the chosen group id; an empty dropdown gives an empty string here.
        modelUserFriend.GroupId = int.Parse(DropFriendGroup.SelectedValue);
        modelUserFriend.AddTime = System.DateTime.Now;
        bllUserFriend.Add(modelUserFriend);
        Function.UserMsg(1, "<li>成功添加好友</li><li><a href='Friend/FriendList.aspx'>好友列表</a> <a href='Friend/SetFriend.aspx'>继续添加</a></li>");
    }
}
