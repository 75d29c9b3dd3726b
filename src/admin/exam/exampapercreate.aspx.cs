/*
 * Lists exam papers in a paged repeater, optionally filtered by a name key from the query string,
 * and lets an admin delete a paper or generate one or all checked papers. Page_Load checks the
 * login, reads the page index and key, and on the first request only calls ExamPaperBind, which
 * builds a filter for the D.Common.Pager and fills both the repeater and the Pager control. Row
 * commands go to RepExampaper_ItemCommand, while Button1_Click1 walks the repeater items and
 * generates each checked paper. GetType, GetUrl and RowStyle supply per-row values while the
 * repeater binds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using D.BLL;
using D.Model;
using D.Exam.Model;
using D.Exam.BLL;

public partial class admin_exam_exampapercreate : System.Web.UI.Page
{
    #region 初始化变量
    private B_Admin bllAdmin = new B_Admin();
    private D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current page index taken from the "p" query value; it stays 1 when that value is missing or
    /// not an integer.
    /// </summary>
    protected int P = 1;
    private string key = string.Empty;
    D.Exam.BLL.B_ExamPaper bllExamPaper = new D.Exam.BLL.B_ExamPaper();

    D.Exam.BLL.B_Garvanex bllGarvanex = new D.Exam.BLL.B_Garvanex();
    protected string RowStyle = "tdMoveTr";

    private B_Create bllCreate = new B_Create();
    #endregion

    #region Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, before any query parsing or data binding.
        bllAdmin.CheckIsLogin("ExamCreate", "exam");

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // A non-numeric "p" throws here, the catch swallows it, and P keeps its default of
                // 1.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["key"]))
        {
            try
            {
                key = Request.QueryString["key"];
            }
            catch
            {
            }
        }

        // Binding happens on the first request only, so on postback the repeater items come back
        // from view state, which Button1_Click1 depends on.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            ExamPaperBind(key);
        }
    }
    #endregion

    #region 试卷绑定

    private void ExamPaperBind(string where)
    {
        string strWhere = string.Empty;
        // For example, key "math" gives the filter "Name[Varchar](like)math", and an empty key
        // gives an empty filter.
        if (where.Length > 0)
            strWhere = strWhere + "Name[Varchar](like)" + where;

        // Strips a trailing five-character "@and;" separator so the filter does not end with a
        // dangling join.
        if (strWhere.ToString().EndsWith("@and;"))
            strWhere = strWhere.Remove(strWhere.Length - 5, 5);

        DataTable obj_Rd = page.GetWhereTable(strWhere);
        page.tableName = "D_Exam_Paper";
        page.Id = "ItemId";
        page.strOrder = "ItemId desc";
        // Page size comes from the Pager control, so the repeater and the pager agree on rows per
        // page.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        this.RepExampaper.DataSource = page.GetPage(obj_Rd);

        this.RepExampaper.DataBind();
        // Record count uses the same filter table; with 48 records and 10 per page, page 2 shows
        // "当前第2/5页 共48条记录 每页10条".
        this.Pager.RecordCount = page.RecordCount(obj_Rd);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    #region 按钮事件

    protected void Button3_Click(object sender, EventArgs e)
    {

    }
    #endregion

    protected void RepExampaper_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold an integer paper id, or Convert throws before either command
        // runs.
        int examPaperId = System.Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case ("delete"):
                // Deleting checks the separate ExamDeletePaper right first.
                bllAdmin.CheckIsLogin("ExamDeletePaper", "exam");
                bllExamPaper.Delete(examPaperId);
                break;
            case ("create"):
                // Errors from generation are shown as a message with a link back to this list.
                try
                {
                    bllGarvanex.Create(examPaperId);
                    D.Common.Function.AdminExamMsg(1, "<li>成功生成试卷</li><li><a href='exampapercreate.aspx'>返回生成试卷列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    D.Common.Function.AdminExamMsg(0, "<li>" + ex.Message + "</li><li><a href='exampapercreate.aspx'>返回生成试卷列表</a></li>");
                }
                break;
        }
    }
    /// <summary>
    /// Maps "0" to the practice label and "1" to the formal-exam label; any other value yields an
    /// empty string.
    /// </summary>
    public string GetType(string s)
    {
        switch (s)
        {
            case ("0"):
                return "练习使用";
            case ("1"):
                return "正式考试";
        }
        return string.Empty;
    }
    protected void RepExampaper_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // ItemIndex 0 gives (0+1)%2 = 1, so the first row gets tdMoveTr2, the second tdMoveTr, and
        // so on alternately.
        if ((e.Item.ItemIndex + 1) % 2 == 0)
        {
            RowStyle = "tdMoveTr";
        }
        else
        {
            RowStyle = "tdMoveTr2";
        }
    }


    protected void Button1_Click1(object sender, EventArgs e)
    {
        if (this.RepExampaper.Items.Count > 0)
        {
            for (int i = 0; i < this.RepExampaper.Items.Count; i++)
            {
                CheckBox chk = ((CheckBox)this.RepExampaper.Items[i].FindControl("CheckBox1"));
                if (chk.Checked)
                {
                    // The paper id is parsed from the LitId literal; an exception from Create is
                    // not caught here and stops the remaining rows.
                    bllGarvanex.Create(int.Parse(((Literal)this.RepExampaper.Items[i].FindControl("LitId")).Text));
                }
            }
            D.Common.Function.AdminExamMsg(1, "<li>成功生成选中试卷</li><li><a href='exampapercreate.aspx'>返回生成试卷列表</a></li>");
        }
        else
        {
            D.Common.Function.AdminExamMsg(0, "<li>无任何试卷</li><li><a href='exampapercreate.aspx'>返回生成试卷列表</a></li>");
        }
    }

    public string GetUrl(string id)
    {
        // The id is parsed to an int, the paper row is loaded, and its URL is built with false as
        // the second argument.
        DataRow dr = bllExamPaper.GetPaperRow(int.Parse(id));
        return bllCreate.GetExamUrl(dr, false);
    }
}
