/*
 * Lists the logged-in user's friends one page at a time, optionally filtered by a keyword.
 * Page_Load reads the page number P and the filtered keyword from the query string. FriendBind
 * then builds a where string, pages D_UserFriend through the Pager helper, and fills both the
 * repeater and the pager control. A search redirects back to this page with the keyword in the
 * query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using Wuqi.Webdiyer;
using D.Chat.BLL;

public partial class user_chat_showFriend : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_UserFriend bllUserFriend = new B_UserFriend();
    Pager page = new Pager();
    /// <summary>
    /// P stays 1 when the query value is missing or is not a number.
    /// </summary>
    int P = 1;
    string keyword = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();//检查是否登录
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {

            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {

            try
            {
                keyword = Function.Filter(Request.QueryString["keyword"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../skin/blue/main.css");//更换样式

            #region AjaxPro.NET
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Chat));//注册AjaxPro.NET
            #endregion
            FriendBind();//绑定好友
        }
    }
    /// <summary>
    /// 绑定好友
    /// </summary>
    private void FriendBind()
    {
        // For user 7 and keyword tom, the string becomes
        // UserId[Integer](=)7@and;FriendName[nvarchar](like)tom; without a keyword, only the user
        // condition applies.
        string strObjWhere = "UserId[Integer](=)" + modelUser.UserId;
        if (keyword.Length > 0) strObjWhere += "@and;FriendName[nvarchar](like)" + keyword;
        DataTable objTable = page.GetWhereTable(strObjWhere);
        page.tableName = "D_UserFriend";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepFriend.DataSource = page.GetPage(objTable);
        RepFriend.DataBind();
        // The record count and current index are set after binding, so CustomInfoHTML reports the
        // current page, the page count, the total and the page size.
        Pager.RecordCount = page.RecordCount(objTable);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    /// <summary>
    /// 获取组名
    /// </summary>
    public string GetFriendGroupName(string GroupId)
    {
        // GroupId arrives as a string and must parse as an integer.
        return bllUserFriend.GetFriendGroupName(modelUser.UserId, int.Parse(GroupId));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("showfriend.aspx?keyword=" + Function.UrlEncode(TextBox1.Text.Trim()));
    }
}
