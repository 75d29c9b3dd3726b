/*
 * Shows the logged-in mobile user's inbox and lets them delete messages from it. Every request
 * first requires a login and loads the current user into modelUser. On the first load, the page
 * title is set from the site name and the message list is bound to RepFavorite. Postbacks come
 * from the repeater's Del command, which changes a message only when the current user is its
 * receiver, and then rebinds the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_m_message : System.Web.UI.Page
{
    #region 用户属性
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.Common.Pager page = new D.Common.Pager();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on postbacks too, so modelUser is loaded before RepFavorite_ItemCommand
        // compares it with the message's receiver.
        bllUser.CheckIsLoginToMobile();
        //取得用户信息
        modelUser = bllUser.GetLoginModel();
        if (!Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();
            this.Page.Title = "我的收件箱-" + modelSite.SiteName;
            BindFav();
        }
    }

    #region 页码
    private int P = 1;
    #endregion

    #region 绑定消息数据
    private void BindFav()
    {
        // The filter is for messages sent to all users that the receiver has not deleted, in the
        // string format that Pager.GetWhereTable parses.
        string whereSql = "IsAllUser[Boolean](=)true@and;ReceiveDel[Boolean](=)false@and;ReceiveDel[Boolean](=)false";
        System.Data.DataTable dt = page.GetWhereTable(whereSql);
        //设置PAGE属性
        page.tableName = "D_Message";
        page.Id = "Id";
        page.pageSize = 100;
        // P starts at 1, so the first page of up to 100 rows is requested.
        page.pageIndex = P;
        RepFavorite.DataSource = page.GetPage(dt);
        RepFavorite.DataBind();
    }
    #endregion
    #region 删除
    D.BLL.B_UserFavorite bllUserFavorite = new D.BLL.B_UserFavorite();
    D.BLL.B_Message bllMessage = new D.BLL.B_Message();
    protected void RepFavorite_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must be an integer message id, or int.Parse throws.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                #region 删除
                D.Model.M_Message modelMessage = bllMessage.GetModel(id);
                // If the message is missing or belongs to another receiver, nothing changes, but
                // the list is still rebound.
                if (modelMessage != null && modelMessage.ReceiveId == modelUser.UserId)
                    bllMessage.MoveMessage(id, "ReceiveDel");
                break;
                #endregion
            default:
                break;
        }
        // Page_Load skips BindFav on postbacks, so the list is refreshed here after every command.
        BindFav();
    }
    #endregion


}
