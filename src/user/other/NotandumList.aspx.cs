/*
 * Lists the logged-in user's memo entries page by page and lets each row be deleted. Page_Load
 * reads the page number from the "p" query value, then binds the list on first load. The Del
 * command deletes by row id and rebinds with the same page number. BindNotandumList filters rows
 * by the user's id and by date, cuts out the current page through the shared Pager helper, and
 * passes the counts to the pager control.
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
using Wuqi.Webdiyer;

public partial class user_other_NotandumList : System.Web.UI.Page
{
    B_Notandum bllNotandum = new B_Notandum();

    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    D.Common.Pager page = new D.Common.Pager();

    /// <summary>
    /// Current page index, 1 by default. It stays 1 when "p" is not an integer, because the parse
    /// error is swallowed.
    /// </summary>
    protected int P = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            { }
        }

        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            BindNotandumList();
        }
    }

    private void BindNotandumList()
    {
        // The filter uses a Field[Type](op)value syntax joined by commas, as read by
        // GetWhereTable. The date bound is now plus one day, so entries dated up to tomorrow at
        // this time are included.
        string strWhere = "UserId[Integer](=)" + modelUser.UserId + ",Date[DateTime](<=)" + DateTime.Now.AddDays(1);
        DataTable dtAll = page.GetWhereTable(strWhere);
        page.tableName = "D_Notandum";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        DataTable dt = page.GetPage(dtAll);

        RepNotandumList.DataSource = dt;
        RepNotandumList.DataBind();

        // The info line shows the current page over the page count, the total record count and the
        // page size.
        Pager.RecordCount = page.RecordCount(dtAll);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    #region 操作
    protected void RepNotandumList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument carries the row id. A command name other than Del falls through to a
        // plain rebind.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllNotandum.Delete(Id);
                break;
        }

        BindNotandumList();
    }
    #endregion
}
