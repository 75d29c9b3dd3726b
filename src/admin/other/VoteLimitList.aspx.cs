/*
 * Shows a paged list of rows from table D_VoteLimit, newest id first, to admins who pass the
 * VoteLimit check, and deletes a row when its Del command fires. Page_Load takes the page number
 * from the p query value. VoteLimitBind then asks the shared Pager helper for that page and passes
 * the counts to the pager control.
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
using D.Common;
using D.Model;
using Wuqi.Webdiyer;

public partial class admin_other_VoteLimitList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current page, counted from 1. It keeps 1 when p is missing or is not an integer.
    /// </summary>
    protected int P = 1;
    B_VoteLimit bllVoteLimit = new B_VoteLimit();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VoteLimit");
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
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            VoteLimitBind();
        }
    }
    private void VoteLimitBind()
    {
        string where = "";
        // The where table is built from an empty condition and passed both to GetPage and to
        // RecordCount, so the rows and the total come from the same source.
        DataTable dt = page.GetWhereTable(where);
        page.tableName = "D_VoteLimit";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.strOrder = "Id desc";
        page.pageIndex = P;
        RepVoteLimit.DataSource = page.GetPage(dt);
        RepVoteLimit.DataBind();
        // The count and index go to the pager control after binding. It uses them to derive the
        // page count for the info line, e.g. 23 rows at 10 per page shows 1/3.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepVoteLimit_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllVoteLimit.Delete(id);
                break;
            default:
                break;
        }
        // Rebinds after any command, so a deleted row drops out while the same page number stays
        // in view.
        VoteLimitBind();
    }
}
