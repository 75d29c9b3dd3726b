/*
 * Shows the signed-in user's exam results one page at a time. Page_Load checks the login and reads
 * the page number. On the first request it sets the user's stylesheet and calls OrdersBind, which
 * fetches one page of the user's D_Exam_Result rows with Status 1 and fills the repeater and the
 * pager caption.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.Exam.BLL;
using D.Exam.Model;


public partial class user_exam_resultlist : System.Web.UI.Page
{
    #region 构造函数
    private Pager page = new Pager();
    protected int P = 1;
    #endregion

    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // A p value that does not parse is ignored, so P keeps its default of 1.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }

        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            OrdersBind();
        }
    }

    private void OrdersBind()
    {
        // For user 5 this gives UserId[Integer](=)5@and;Status[Integer](=)1, which is two
        // conditions joined by @and;.
        string sqlWhere = "UserId[Integer](=)" + modelUser.UserId + "@and;Status[Integer](=)1";
        DataTable dt = page.GetWhereTable(sqlWhere);
        page.tableName = "D_Exam_Result";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepResult.DataSource = page.GetPage(dt);
        RepResult.DataBind();

        // The count and the current page both come from the same filtered table that supplied the
        // repeater rows.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
}
