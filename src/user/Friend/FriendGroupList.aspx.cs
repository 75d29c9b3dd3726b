/*
 * Shows the logged-in user's friend groups in a repeater and lets them delete groups. Every
 * request loads the user model first, so postback handlers work for that user. The first load also
 * sets the stylesheet and image and binds the list. A delete command removes the group and then
 * rebinds the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.BLL;
using D.Common;
using D.Model;
using System.Web.Profile;

public partial class user_Friend_FriendGroupList : System.Web.UI.Page
{
    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();
    private B_UserFriend bllUserFriend = new B_UserFriend();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        // Reloaded on postbacks too, because ItemCommand and GetFriendNum read its UserId.
        modelUser = bllUser.GetLoginModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            FriendGroupBind();
        }
    }
    protected void RepFriendGroup_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // A non-numeric CommandArgument throws FormatException before any command runs.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllUserFriend.DelFriendGroup(modelUser.UserId, Id);
                break;
        }
        // Rebinds whatever the command name, so the list shows the deletion.
        FriendGroupBind();
    }

    protected void RepFriendGroup_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow row = ((DataRowView)e.Item.DataItem).Row;
            // Groups with Id 1 or 2 get neither edit nor delete. Others get an edit URL and a
            // confirm prompt, which cancels the postback when declined.
            if (row["Id"].ToString() == "1" || row["Id"].ToString() == "2")
            {
                ((HyperLink)e.Item.FindControl("HyperLink1")).Visible = false;
                ((LinkButton)e.Item.FindControl("lnkDelete")).Visible = false;
            }
            else
            {
                ((HyperLink)e.Item.FindControl("HyperLink1")).NavigateUrl = "SetFriendGroup.aspx?Id=" + row["Id"].ToString();
                ((LinkButton)e.Item.FindControl("lnkDelete")).Attributes.Add("onclick", "return confirm('您确定要删除该条信息吗?')");
            }
        }
    }
    private void FriendGroupBind()
    {
        RepFriendGroup.DataSource = bllUserFriend.GetTableFriendGroup(modelUser.UserId);
        RepFriendGroup.DataBind();
    }
    public string GetFriendNum(string Id)
    {
        // A non-numeric Id throws FormatException here.
        return bllUserFriend.GetFriendGroupFriendNum(modelUser.UserId, int.Parse(Id)).ToString();
    }
}
