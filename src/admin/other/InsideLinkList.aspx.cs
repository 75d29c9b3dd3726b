/*
 * Shows a paged list of inside links, optionally filtered by keyword, and supports deleting them.
 * The page number and keyword are read from the query string on every request. The search button
 * only redirects with a new keyword, so the filter state lives in the URL. InsideLinkBind builds a
 * condition, has the paging helper fetch the matching table and slice out page P, then copies the
 * totals into the pager control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_other_InsideLinkList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    Pager page = new Pager();
    /// <summary>
    /// Current page index. It stays 1 when "p" is missing or is not an integer.
    /// </summary>
    protected int P = 1;
    B_InsideLink bllInsideLink = new B_InsideLink();

    string keyword = string.Empty;

    #region 读取数据
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("InsideLink");
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {
            try
            {
                // The raw keyword goes through Filter before it is placed in the condition string.
                keyword = D.Common.Function.Filter(Request.QueryString["keyword"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            InsideLinkBind();
        }
    }
    #endregion

    #region 绑定数据
    private void InsideLinkBind()
    {
        string strWhere = string.Empty;
        // The condition uses the helper's field[type](operator)value form, so the keyword "abc"
        // becomes SourceWord[nvarchar](like)abc. An empty keyword leaves the condition empty.
        if (keyword.Length > 0) strWhere = "SourceWord[nvarchar](like)" + keyword;

        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_InsideLink";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepInsideLink.DataSource = page.GetPage(dt);
        RepInsideLink.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // For page 2 of 5 with 43 records and 10 per page, this reads 当前第2/5页 共43条记录 每页10条.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    #region 删除链接
    protected void RepInsideLink_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllInsideLink.Delete(Id);
                break;
        }
        InsideLinkBind();
    }
    #endregion

    #region 查询
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("InsideLinkList.aspx?keyword="+txtKeyWord.Text.Trim());
    }
    #endregion
}
