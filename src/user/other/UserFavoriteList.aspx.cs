/*
 * Shows the logged-in user's favorites one page at a time and lets them delete entries one by one
 * or in a batch. Page_Load checks the login and loads the user, then reads the page number. It
 * binds the list only on the first request. Both delete handlers remove rows and then call
 * FavoriteBind, so the list is rebuilt with the same user and page number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_other_UserFavoriteList : System.Web.UI.Page
{
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Defaults to page 1. A "p" value that is not an integer is ignored because the parse
    /// exception is swallowed.
    /// </summary>
    int P = 1;
    private D.BLL.B_UserFavorite bllUserFavorite = new D.BLL.B_UserFavorite();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            } catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            FavoriteBind();
        }
    }
    private void FavoriteBind()
    {
        // Limits rows to the current user; for user 7 the filter reads "UserId[Integer](=)7".
        string strWhere = "UserId[Integer](=)" + modelUser.UserId;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_UserFavorite";
        page.Id = "Id";
        // Takes its page size from the pager control, so the rows shown and the pager's page count
        // agree.
        page.pageSize =Pager.PageSize;
        page.pageIndex = P;
        RepFavorite.DataSource=page.GetPage(dt);
        RepFavorite.DataBind();
        Pager.RecordCount=page.RecordCount(dt);
        Pager.CurrentPageIndex=P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepFavorite_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // Each CommandArgument must be an integer id, or int.Parse throws before any action runs.
        int Id = int.Parse(e.CommandArgument.ToString());
        string Action = e.CommandName;
        switch (Action)
        {
            case "Del":
                bllUserFavorite.Delete(Id);
                break;
        }
        FavoriteBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepFavorite.Items.Count > 0)
        {
            for (int i = 0; i < RepFavorite.Items.Count; i++)
            {
                // For each checked row, passes the id text from TextBox1 along with the current
                // user's id.
                if (((CheckBox)RepFavorite.Items[i].FindControl("CheckBox1")).Checked)
                    bllUserFavorite.Delete(int.Parse(((TextBox)RepFavorite.Items[i].FindControl("TextBox1")).Text), modelUser.UserId);
            }
            // Rebinds only when the list had rows, so clicking with an empty list does nothing.
            FavoriteBind();
        }     
    }
}
