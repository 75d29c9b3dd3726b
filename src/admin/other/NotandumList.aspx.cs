/*
 * Shows memo records from D_Notandum one page at a time, newest id first, and lets each row be
 * deleted. The page number comes from the "p" query string. D.Common.Pager fetches the rows for
 * that page, and the AspNetPager control draws the page links and a summary line. After a delete
 * the same page is bound again.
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
using D.Common;

public partial class admin_other_NotandumList : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected ScriptManager ScriptManager1;
    protected Repeater RepNotandumMaturity;
    protected Wuqi.Webdiyer.AspNetPager Pager;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;
    private B_Admin bllAdmin = new B_Admin();
    private B_Notandum bllNotandum = new B_Notandum();
    private D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current page number. It stays 1 when "p" is missing or can't be parsed.
    /// </summary>
    protected int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            // A value in "p" that isn't a number is ignored rather than failing the request.
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            NotandumMaturityBind();
        }
    }

    private void NotandumMaturityBind()
    {
        // An empty condition means every row in the table counts toward the total.
        string strWhere = "";
        System.Data.DataTable totaltable = page.GetWhereTable(strWhere);
        // All paging fields are set before GetPage reads them: table, key column, page size from
        // the pager control, sort order and page index.
        page.tableName = "D_Notandum";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.strOrder = "Id desc";
        page.pageIndex = P;
        RepNotandumMaturity.DataSource = page.GetPage(totaltable);
        RepNotandumMaturity.DataBind();

        // RecordCount is set before the summary is built because the pager computes PageCount from
        // it and PageSize. With 45 records and 20 per page, that gives 3 pages.
        Pager.RecordCount = page.RecordCount(totaltable);
        Pager.CurrentPageIndex = P;
        // The summary reads: page current/total, N records in total, M per page.
        Pager.CustomInfoHTML = String.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepNotandumMaturity_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The command argument must be an integer id, or int.Parse throws.
        int did = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllNotandum.Delete(did);
                break;
            default:
                break;
        }
        // Rebinds with the same P, so the admin stays on the page they were viewing.
        NotandumMaturityBind();
    }
}
