/*
 * Admin page listing the results of one exam paper, with a user name search, paging, single delete
 * and delete of checked rows. Page_Load reads the paper Id, page number, search text and sort
 * order from the query string. It loads the paper name on every request and binds the list only on
 * first load. Search works by redirecting back with the text in the URL, so filter and order stay
 * in place across pages. ResultListBind turns them into the Pager condition format, fetches one
 * page and updates the pager display.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;
using D.Exam.DAL;
using D.Exam.Model;
using D.Exam.BLL;

public partial class admin_exam_resultlist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();

    private int Id;
    /// <summary>
    /// One-based page number; it stays 1 when p is absent or not a number.
    /// </summary>
    protected int P = 1;
    private string strWhere = string.Empty;
    private string strOrder = "Id desc";

    B_ExamPaper bllExamPaper = new B_ExamPaper();
    M_ExamPaper modelExamPaper = new M_ExamPaper();
    B_Result bllResult = new B_Result();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamPingFen", "exam");


        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }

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

        if (!string.IsNullOrEmpty(Request.QueryString["strWhere"]))
        {
            try
            {
                strWhere = Request.QueryString["strWhere"];
            }
            catch
            {
            }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["strOrder"]))
        {
            try
            {
                strOrder = Request.QueryString["strOrder"];
                // Only comma-separated word column names, each with an optional asc or desc, pass.
                // For example, "Score desc, Id" is kept, while "Id + 1" is replaced by "Id desc".
                if (!Regex.IsMatch(strOrder, @"^\s*\w+(\s+(asc|desc))?\s*(,\s*\w+(\s+(asc|desc))?\s*)*$", RegexOptions.IgnoreCase))
                    strOrder = "Id desc";
            }
            catch
            {
            }
        }

        // Runs on every request, postbacks included, so the paper name is always set.
        modelExamPaper = bllExamPaper.GetModel(Id);
        LitItemName.Text = modelExamPaper.Name;

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            ResultListBind();
        }
    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    void ResultListBind()
    {
        string condition = string.Empty;
        // The paper Id filter is always present; a search text adds a like clause on UserName,
        // joined with @and;.
        condition = "ItemId[Integer](=)" + Id;
        if (strWhere.Length > 0)
            condition = condition + "@and;UserName[Varchar](like)" + strWhere;

        // Removes a trailing five-character @and; separator, which here can only come from search
        // text that itself ends with it.
        if (condition.ToString().EndsWith("@and;"))
            condition = condition.Remove(condition.Length - 5, 5);

        DataTable dt = new DataTable();
        //获得查询后的结果
        dt = page.GetWhereTable(condition);

        page.tableName = "D_Exam_Result";
        page.Id = "Id";
        page.strOrder = strOrder;
        // Page size and index are copied from the pager control and P before GetPageCreate fetches
        // the rows.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepResultList.DataSource = page.GetPageCreate(dt);
        RepResultList.DataBind();

        // The pager gets the total and current page, and its info text shows the current page,
        // page count, record total and page size.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    /// <summary>
    /// 搜索
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The local variable hides the strWhere field. The trimmed text, even when empty, is
        // URL-encoded into the redirect. No p is passed, so the results start again at page 1.
        string strWhere = txtUserName.Text.Trim();
        // strOrder has already passed the pattern check in Page_Load or been reset to Id desc.
        Response.Redirect("resultlist.aspx?Id=" + Id + "&strWhere=" + Function.UrlEncode(strWhere) + "&strOrder=" + strOrder + "");
        return;
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    protected void RepResultList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Only the delete command removes a row, but every command rebinds the list.
        if (e.CommandName == "delete")
        {
            int Id = System.Convert.ToInt32(e.CommandArgument);
            bllResult.Delete(Id);
        }
        ResultListBind();
    }

    /// <summary>
    /// 批量删除
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Each checked row's id is read from its LitId literal. The success message is shown
        // whenever the list has rows, even if none were checked.
        if (RepResultList.Items.Count > 0)
        {
            for (int i = 0; i < RepResultList.Items.Count; i++)
            {
                //操作datalist里的checkbox
                if (((CheckBox)RepResultList.Items[i].FindControl("CheckBox1")).Checked)
                {
                    //实例化datalist里的隐藏控件,Id
                    bllResult.Delete(int.Parse(((Literal)RepResultList.Items[i].FindControl("LitId")).Text));
                }
            }
            Function.AdminExamMsg(1, "<li>成功删除选中记录</li><li><a href='resultlist.aspx?Id=" + Id + "'>返回成绩列表</a></li>");
        }
    }

    /// <summary>
    /// 列表Tr颜色
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected string RowStyle = "tdMoveTr";
    /// <summary>
    /// Same alternation as the other lists: the first row gets tdMoveTr2, the second tdMoveTr.
    /// </summary>
    protected void RepResultList_OnItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemIndex + 1) % 2 == 0)
        {
            RowStyle = "tdMoveTr";
        }
        else
        {
            RowStyle = "tdMoveTr2";
        }
    }
}
