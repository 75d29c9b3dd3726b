/*
 * Shows the logged-in member's friend count and unread message count in the account header.
 * Page_Load requires a login, loads the member, and on first load sets the member's stylesheet and
 * then runs FriendBind and MessageBind. Both share the one Pager field, and each sets its table,
 * key, size and page before calling GetPage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.BLL;
using D.Common;
using AjaxPro;

/// <summary>
/// 功能：会员帐户顶部。
/// </summary>
public partial class user_top : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Notandum bllNotandum = new B_Notandum();
    M_Notandum modelNotandum = new M_Notandum();
    B_Common bllCommon = new B_Common();
    Pager page = new Pager();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllUser.CheckIsLogin();//是否登录
        modelUser = bllUser.GetLoginModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Notandum));
            FriendBind();
            MessageBind();
        }
    }
    /// <summary>
    /// 消息数
    /// </summary>
    private void MessageBind()
    {
        // Conditions take the form "Field[Type](op)value" and are joined by "@and;". They select
        // messages received by this member that the receiver has not deleted, that are not drafts
        // and that are unread.
        string Query = "ReceiveId[Integer](=)" + modelUser.UserId + "@and;ReceiveDel[Integer](=)0@and;IsDraft[Boolean](=)false@and;IsRead[Boolean](=)false";
        System.Data.DataTable queryDt = page.GetWhereTable(Query);
        page.tableName = "D_Message";
        page.Id = "Id";
        // A page size of 100000000 with page 1 puts every match on one page, so Rows.Count is the
        // total.
        page.pageSize = 100000000;
        page.pageIndex = 1;
        LitMessage.Text = page.GetPage(queryDt).Rows.Count.ToString();
    }
    /// <summary>
    /// 好友数
    /// </summary>
    private void FriendBind()
    {
        string Query = "UserId[Integer](=)" + modelUser.UserId;
        System.Data.DataTable queryDt = page.GetWhereTable(Query);
        page.tableName = "D_UserFriend";
        page.Id = "Id";
        page.pageSize = 100000000;
        page.pageIndex = 1;
        LitFriend.Text = page.GetPage(queryDt).Rows.Count.ToString();
    }
}
