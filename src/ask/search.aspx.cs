/*
 * Searches audited questions by title keyword and shows them as a paged list. Page_Load reads p
 * and the filtered keyword and loads the site settings. On the first request only, not on
 * postback, SearchInfoBind builds a condition string for Pager, binds the requested page of
 * D_Ask_Question rows to ObriLinAskSearch and renders pager links into LitPager. ReplyCount,
 * InfoURL and ShowReward turn per-row values, received as strings, into display text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.BLL.Ask;
using D.Model.Ask;
using D.BLL;
using D.Common;
using D.Model;

public partial class ask_search : System.Web.UI.Page
{
    private int p = 1;
    private string keyword = string.Empty;
    private Pager page = new Pager();
    private B_Create bllCreate = new B_Create();
    private B_Answer bllAnswer = new B_Answer();
    private D.BLL.Ask.B_Site bllSite = new D.BLL.Ask.B_Site();
    private D.Model.Ask.M_Site modelSite = new D.Model.Ask.M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                p = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {
            try
            {
                // The raw keyword goes through Function.Filter before it is concatenated into the
                // condition string below.
                keyword = Function.Filter(Request.QueryString["keyword"]);
            }
            catch { }
        }
        modelSite = bllSite.GetModel();
        if (!this.Page.IsPostBack)
            SearchInfoBind();
    }

    protected void SearchInfoBind()
    {
        StringBuilder strCondition = new StringBuilder();
        //通过验证的问题才可以显示
        strCondition.Append("Auditing[int](=)1@and;");
        if (keyword.Length != 0)
            strCondition.Append("Title[Varchar](like)" + keyword);
        else
            Function.UserMsg(0, "<li>请输入查询关键词</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        DataTable sourceData = page.GetWhereTable(strCondition.ToString());
        page.tableName = "D_Ask_Question";
        page.Id = "Id";
        page.strOrder = "ReplyTime desc";
        //分页计算
        int recordCount = page.RecordCount(sourceData);
        int PageSize = 20;
        int pageCount = 0;
        // Ceiling division into pages of 20. For example, 45 records give 45/20 = 2, plus 1 for
        // the remainder, which is 3 pages, while 40 records give exactly 2.
        if (recordCount % PageSize == 0)
            pageCount = recordCount / PageSize;
        else
            pageCount = recordCount / PageSize + 1;
        page.pageSize = PageSize;
        page.pageIndex = p;
        ObriLinAskSearch.DataSource = page.GetPageCreate(sourceData);
        ObriLinAskSearch.DataBind();
        LitPager.Text = bllCreate.GetUltimateListPage(null, null, null, 10, "首页", "上一页", "下一页", "尾页", modelSite.CssName ?? "", p, pageCount, recordCount, modelSite.PageId, 10, "条");
    }

    public string ReplyCount(string Id)
    {
        // Counts the rows GetList returns for this question id with a second argument of 1.
        // int.Parse throws if Id is not an integer.
        return bllAnswer.GetList(int.Parse(Id), 1).Rows.Count.ToString();
    }

    public string InfoURL(string Id)
    {
        return bllCreate.GetAskInfoUrl(int.Parse(Id));
    }

    public string ShowReward(string reward)
    {
        // A reward of "0" renders nothing, and any other text, such as "15", becomes <b>15</b>.
        if (reward != "0")
        {
            return "<b>" + reward + "</b>";
        }
        return string.Empty;
    }
}
