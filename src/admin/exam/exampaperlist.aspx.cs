/*
 * Paged, searchable admin list of exam papers, with bulk and per-row deletion and a per-row create
 * action. The p and key query values pick the page and a name search, and ExamPaperBind turns them
 * into a condition string for D.Common.Pager, binds one page of D_Exam_Paper ordered by ItemId
 * descending and passes the totals to the Pager control. Deletion checks the ExamDeletePaper
 * permission on top of the general exam login check run on every load.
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
using D.Exam.BLL;
using D.Common;
using D.Model;
using Wuqi.Webdiyer;

public partial class admin_exam_exampaperlist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Page index from the p query value; stays 1 when it is missing or not a number.
    /// </summary>
    protected int P = 1;
    private string key = string.Empty;
    B_ExamPaper bllExamPaper = new B_ExamPaper();
    B_Garvanex bllGarvanex = new B_Garvanex();
    protected string RowStyle = "tdMoveTr";
    B_Create bllCreate = new B_Create();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["key"]))
        {
            try { key = Request.QueryString["key"]; }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            ExamPaperBind(key);
        }
    }
    private void ExamPaperBind(string where)
    {
        string w = string.Empty;
        // A non-empty key becomes a single condition such as Name[Varchar](like)abc; with no key
        // the condition string stays empty.
        if (where.Length > 0)
            w += "Name[Varchar](like)" + where;
        if (w.ToString().EndsWith("@and;"))
            w = w.Remove(w.Length - 5, 5);
        // The same table from GetWhereTable feeds both GetPage and RecordCount, so the rows shown
        // and the count use one filter.
        DataTable dt = page.GetWhereTable(w);
        page.tableName = "D_Exam_Paper";
        page.Id = "ItemId";
        page.strOrder = "ItemId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepExampaper.DataSource = page.GetPage(dt);
        RepExampaper.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamDeletePaper", "exam");
        if (RepExampaper.Items.Count > 0)
        {
            for (int i = 0; i < RepExampaper.Items.Count; i++)
            {
                // Each repeater row must hold CheckBox1 and a LitId literal carrying the paper id;
                // only checked rows are deleted.
                CheckBox CheckBox1 = (CheckBox)RepExampaper.Items[i].FindControl("CheckBox1");
                if (CheckBox1.Checked)
                {
                    bllExamPaper.Delete(int.Parse(((Literal)RepExampaper.Items[i].FindControl("LitId")).Text));
                }
            }
            // Shown once after the loop, however many rows were checked, including none.
            Function.AdminExamMsg(1, "<li>成功删除选中试卷</li><li><a href='exampaperlist.aspx'>返回试卷列表</a></li>");
        }
        else
        {
            Function.AdminExamMsg(0, "<li>无任何试卷</li><li><a href='exampaperlist.aspx'>返回试卷列表</a></li>");
        }
    }
    protected void RepExampaper_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Parsed before the switch, so every command, including unknown ones, needs a numeric
        // argument.
        int id = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllAdmin.CheckIsLogin("ExamDeletePaper", "exam");
                bllExamPaper.Delete(id);
                break;
            case "create":
                try
                {
                    // Any exception from creation is caught and its message is shown in the
                    // failure message instead of propagating.
                    bllGarvanex.Create(id);
                    Function.AdminExamMsg(1, "<li>成功生成试卷</li><li><a href='exampaperlist.aspx'>返回试卷列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminExamMsg(0, "<li>" + ex.Message + "</li><li><a href='exampaperlist.aspx'>返回试卷列表</a></li>");
                }
                break;
        }
    }
    /// <summary>
    /// Maps paper type 0 and 1 to their labels; any other value shows nothing.
    /// </summary>
    public string GetType(string s)
    {
        switch (s)
        {
            case "0":
                return "练习使用";
            case "1":
                return "正式考试";
        }
        return string.Empty;
    }
    protected void RepExampaper_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemIndex + 1) % 2 == 0) RowStyle = "tdMoveTr"; else RowStyle = "tdMoveTr2";
    }
    public string GetUrl(string id)
    {
        // Loads the paper row by id so B_Create.GetExamUrl can build its URL; a non-numeric id
        // throws from int.Parse.
        DataRow dr = bllExamPaper.GetPaperRow(int.Parse(id));
        return this.bllCreate.GetExamUrl(dr, false);
    }
}
