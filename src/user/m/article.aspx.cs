/*
 * Shows the logged-in mobile user their own undeleted rows from the D_U_Article table in a
 * repeater, 100 per page, and lets them recycle a row through a "Del" command. Page_Load loads the
 * user on every request, including postbacks, so the command handler can compare row owners
 * against it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.BLL;
using D.Model;




public partial class user_m_article : System.Web.UI.Page
{
    #region Call
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    #endregion

    D.Common.Pager page = new D.Common.Pager();
    private int P = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before reading the login model, so later code can rely on a logged-in user.
        bllUser.CheckIsLoginToMobile();
        modelUser = bllUser.GetLoginModel();


        if (!Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();
            Page.Title = "我的收件箱-" + modelSite.SiteName;

            BindFav();
        }
    }

    private void BindFav()
    {
        // Conditions are chained with "@and;"; for UserId 7 this yields
        // "UserId[Integer](=)7@and;IsDelete[Boolean](=)false".
        string where = "UserId[Integer](=)" + modelUser.UserId + "@and;IsDelete[Boolean](=)false";
        DataTable dt = page.GetWhereTable(where);

        page.tableName = "D_U_Article";
        page.Id = "Id";
        page.pageSize = 100; // 每页记录数
        page.pageIndex = P;
        RepFavorite.DataSource = page.GetPage(dt);
        RepFavorite.DataBind();
    }

    protected void RepFavorite_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // int.Parse throws if the argument is not an integer.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                // The row is only recycled when its stored UserId matches the current user's.
                if (IsOwnFavorite(id))
                    bllInfo.RecycleInfo("D_U_Article", id, true);
                break;
        }
        // Rebinds after any command, unknown names included, so the list reflects the change.
        BindFav();
    }

    private bool IsOwnFavorite(int id)
    {
        DataRow row = bllInfo.GetInfo("D_U_Article", "Id", id);
        return row != null && row["UserId"].ToString() == modelUser.UserId.ToString();
    }

    private B_UserFavorite bllUserFavorite = new B_UserFavorite();
    private B_Info bllInfo = new B_Info();
}
