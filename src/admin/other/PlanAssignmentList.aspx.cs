/*
 * Lists the rows of the D_PlanAssignment table one page at a time in a repeater, and lets an
 * administrator delete a row or run its plan from that list. Page_Load checks the login and reads
 * the page number, and it binds only on the first request. PlanBind does the paging and fills the
 * pager text, and RepPlanAssignment_ItemCommand rebinds after each command. GetPlanType and
 * GetExecPlan turn stored numeric code strings into display labels.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;

public partial class admin_other_PlanAssignmentList : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    /// <summary>
    /// The page index to show starts at 1 and is replaced by the p query-string value when that
    /// value parses.
    /// </summary>
    protected int P = 1;
    private B_PlanAssignment bllPlan = new B_PlanAssignment();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            // A parse failure is swallowed, so ?p=abc shows page 1 instead of an error.
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        // On postbacks the list is rebound only by RepPlanAssignment_ItemCommand.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            PlanBind();
        }
    }

    private void PlanBind()
    {
        string str = "";
        // The same DataTable goes to both GetPage and RecordCount, so the rows shown and the total
        // count come from one setup.
        DataTable dt = page.GetWhereTable(str);

        page.tableName = "D_PlanAssignment";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepPlanAssignment.DataSource = page.GetPage(dt);
        RepPlanAssignment.DataBind();

        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;

        // Example: on page 2 of 5, with 48 records and 10 per page, the text reads 当前第2/5页 共48条记录
        // 每页10条.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
                Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepPlanAssignment_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // A CommandArgument that is not an integer throws here, before any command runs.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllPlan.Delete(id);
                break;
            case "plan":
                bllPlan.HandPlanType(id);
                break;
        }
        // Rebinding on the current page P makes a deleted row disappear at once; an unknown
        // command name only rebinds.
        PlanBind();
    }

    public string GetPlanType(string plantype)
    {
        // Codes 1 to 13 and 20 have labels; any other string, including null or 14 to 19, falls to
        // 未知 (unknown).
        switch (plantype)
        {
            case "1":
                return "生成首页";
            case "2":
                return "生成模型页";
            case "3":
                return "生成栏目页";
            case "4":
                return "采集";
            case "5":
                return "备份数据库";
            case "6":
                return "生成单页";
            case "7":
                return "标签生成文件";
            case "8":
                return "生成查询文件";
            case "9":
                return "按模型生成内容页";
            case "10":
                return "按栏目生成内容页";
            case "11":
                return "删除备份文件";
            case "12":
                return "URL地址";
            case "13":
                return "列表采集";
            case "20":
                return "自定义";
            default:
                return "未知";
        }
    }

    public string GetExecPlan(string execplan)
    {
        // Codes 1 to 6 map to daily, weekly, monthly, one-time, hourly and every-minute; anything
        // else returns 未知.
        switch (execplan)
        {
            case "1":
                return "每天";
            case "2":
                return "每周";
            case "3":
                return "每月";
            case "4":
                return "一次性";
            case "5":
                return "每小时";
            case "6":
                return "每分钟";
            default:
                return "未知";
        }
    }
}
