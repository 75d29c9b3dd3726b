/*
 * Shows the logged-in user's friends one page at a time and lets them delete entries. Page_Load
 * reads the page number P (default 1; non-numeric values are ignored) and binds on first load.
 * FriendBind filters D_UserFriend by the user's id, fetches page P into RepFriend and updates the
 * pager's counts and info text. A delete command removes the row and rebinds the current page.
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
using Wuqi.Webdiyer;

public partial class user_Friend_FriendList : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    B_UserFriend bllUserFriend = new B_UserFriend();
    M_User modelUser = new M_User();
    Pager page = new Pager();
    int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                this.P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));

            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            this.FriendBind();
        }
    }
    private void FriendBind()
    {
        // Limits the rows to this user's friends. For UserId 7 the string is UserId[Integer](=)7.
        string whereString = "UserId[Integer](=)" + modelUser.UserId;
        DataTable dt = page.GetWhereTable(whereString);
        page.tableName = "D_UserFriend";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        this.RepFriend.DataSource = page.GetPage(dt);
        this.RepFriend.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // For example, 25 records at 10 per page on page 2 shows 当前第2/3页 共25条记录 每页10条.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepFriend_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument is parsed before CommandName is checked, so every command must carry a
        // numeric id.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllUserFriend.Delete(Id);
                break;
        }
        // Rebinds after any command, so the list shows the row removed.
        FriendBind();
    }
    public string GetFriendGroupName(string GroupId)
    {
        // Group ids are scoped to the logged-in user, and the string passed in must be numeric.
        return bllUserFriend.GetFriendGroupName(modelUser.UserId, int.Parse(GroupId));
    }
}
