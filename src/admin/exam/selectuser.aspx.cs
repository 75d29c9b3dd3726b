/*
 * Lists site users a page at a time for selection in the exam admin area. Page_Load checks the
 * exam login, reads the page number from "p", and on first load binds the repeater through the
 * shared Pager helper. BindUser builds a where string from keyword, gets a where table from it,
 * configures the pager for the D_User table sorted by UserId descending, and feeds the pager
 * control its record count and summary text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObriLin.COM;
using D.BLL;
using D.Model;
using System.Data;


public partial class admin_exam_selectuser : System.Web.UI.Page
{
    #region 初始化变量
    private B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// Exposed to the page markup as a row CSS class name.
    /// </summary>
    protected string RowStyle = "tdMoveTr";

    private string keyword = string.Empty;
    private D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Pages are 1-based; a missing or non-numeric "p" leaves it at 1.
    /// </summary>
    protected int P = 1;
    #endregion

    #region Load
    protected void Page_Load(object sender, EventArgs e)
    {
        this.bllAdmin.CheckExamIsLogin();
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
            CssName.Attributes.Add("href", "../css/exam/css.css");
            BindUser();
        }
    }
    #endregion

    #region 绑定列表

    private void BindUser()
    {
        string strWhere = string.Empty;
        // With an empty keyword the filter stays empty, so every row of D_User is eligible.
        if (keyword.Length > 0)
            strWhere = "UserName[Varchar](like)" + keyword;

        // Strips a trailing five-character "@and;" joiner so the filter does not end with a
        // dangling condition.
        if (strWhere.ToString().EndsWith("@and;"))
            strWhere = strWhere.Remove(strWhere.Length - 5, 5);

        DataTable obj_Rd = page.GetWhereTable(strWhere);
        page.tableName = "D_User";
        page.Id = "UserId";
        page.strOrder = "UserId desc";
        // The page size is taken from the pager control, so the query and the control stay in
        // step.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        this.RepUser.DataSource = page.GetPageCreate(obj_Rd);
        this.RepUser.DataBind();
        this.Pager.RecordCount = page.RecordCount(obj_Rd);
        Pager.CurrentPageIndex = P;
        // For example page 2 of 5 with 48 records at 10 per page renders "当前第2/5页 共48条记录 每页10条".
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    #region 查询
    protected void Button1_Click(object sender, EventArgs e)
    {

    }
    #endregion
}
