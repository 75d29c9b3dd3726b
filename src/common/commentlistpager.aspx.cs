/*
 * Shows one page of the audited comments of an info item, with pager links. The query string
 * supplies ModelId, ColId and InfoId, the page size InfoNum, the page number P, the pager style
 * name and PagerId. Pager fetches page P of the matching rows. B_Create.GetCommonPager builds the
 * links from the row total and the page count. GetIp, GetPosition and GetStar format the IP,
 * stance and score of each comment row.
 */
using System;
using System.Text;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class common_commentlistpager : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Page size; stays 5 when InfoNum is missing or not a number.
    /// </summary>
    int InfoNum = 5;
    private int ModelId;
    private int ColId;
    private int InfoId;
    private int PagerId;
    D.Common.Pager page = new D.Common.Pager();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    /// <summary>
    /// Page number; stays 1 when P is missing or not a number.
    /// </summary>
    private int P = 1;
    /// <summary>
    /// Pager style name, also used as the stylesheet file name under /images/css.
    /// </summary>
    private string pager = "viciao";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                this.ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                this.ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try
            {
                this.InfoId = int.Parse(Request.QueryString["InfoId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoNum"]))
        {
            try
            {
                this.InfoNum = int.Parse(Request.QueryString["InfoNum"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                this.P = int.Parse(Request.QueryString["P"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["pager"]))
        {
            try
            {
                // Passed through D.Common.Function.Filter before it is used in the stylesheet path
                // and the pager call.
                this.pager = D.Common.Function.Filter(Request.QueryString["pager"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["PagerId"]))
        {
            try
            {
                this.PagerId = int.Parse(Request.QueryString["PagerId"]);
            }
            catch
            {
            }
        }

        CssName.Attributes.Add("href", D.Common.Param.ApplicationRootPath + "/common/css/comment.css");
        // Example: pager 'blue' links ApplicationRootPath + '/images/css/blue.css'.
        PagerCssName.Attributes.Add("href", D.Common.Param.ApplicationRootPath + "/images/css/" + this.pager + ".css");

        // Each clause is column[type](operator)value, joined by '@and;'; only comments with
        // Auditing true match.
        string where = "ModelId[Integer](=)" + ModelId + "@and;ColId[Integer](=)" + ColId + "@and;InfoId[Integer](=)" + InfoId + "@and;Auditing[boolean](=)true";
        DataTable table1 = page.GetWhereTable(where);

        page.tableName = "D_Comment";
        page.Id = "Id";
        page.strOrder = "Id desc";
        page.pageIndex = this.P;
        page.pageSize = this.InfoNum;
        // Total matching rows, counted over the same where table that GetPage uses.
        int rows = page.RecordCount(table1);
        int pagecount = 1;
        // Ceiling division: 23 rows at 5 per page gives 4 pages, 20 rows gives 4, and 0 rows gives
        // 0; an InfoNum of 0 raises DivideByZeroException here.
        if (rows % this.InfoNum == 0)
            pagecount = rows / this.InfoNum;
        else
            pagecount = rows / this.InfoNum + 1;

        RepCommentList.DataSource = page.GetPage(table1);
        RepCommentList.DataBind();
        // The element id joins ModelId, ColId and InfoId, e.g. 'ObriLin_CommentList_2_5_9'. The
        // labels passed are first, previous, next and last page, and the row unit.
        ObriLin_LitPage.Text = bllCreate.GetCommonPager(0, 5, "首页", "上一页", "下一页", "尾页", this.pager, this.P, pagecount, rows, "ObriLin_CommentList_" + ModelId + "_" + ColId + "_" + InfoId, this.PagerId, this.InfoNum, "条");
    }
    /// <summary>
    /// 隐藏IP
    /// </summary>
    /// <param name="ip"></param>
    /// <returns></returns>
    public string GetIp(string ip)
    {
        StringBuilder ipBuilder = new StringBuilder();
        string[] strArray = ip.Split('.');
        for (int j = 0; j < strArray.Length; j++)
        {
            if (j < 2)
                ipBuilder.Append(strArray[j] + ".");
            else
                ipBuilder.Append("*.");
        }
        if (ipBuilder.ToString().EndsWith("."))
            ipBuilder.Remove(ipBuilder.Length - 1, 1);
        return ipBuilder.ToString();
    }

    /// <summary>
    /// 立场
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    public string GetPosition(string p)
    {
        string str = string.Empty;
        // Maps stance code 1, 2 or 3 to support, neutral or oppose text; anything else gives an
        // empty string.
        switch (p)
        {
            case "1":
                str = "我支持";
                break;
            case "2":
                str = "我中立";
                break;
            case "3":
                str = "我反对";
                break;
        }
        return str;
    }

    /// <summary>
    /// 评分
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public string GetStar(string s)
    {
        // A non-number leaves num at 0, so zero, negative or unparsable scores yield an empty
        // string.
        int num = 0;
        try
        {
            num = int.Parse(s);
        }
        catch
        {
        }
        
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < num; i++)
        {
            // One empty div per point, e.g. '4' gives four divs.
            str.Append("<div></div>");
        }
        return str.ToString();
    }
}
