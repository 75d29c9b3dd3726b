/*
 * Lists admin log entries page by page in a repeater and deletes them one at a time, by ticked
 * rows, or by age in days. Each request first checks the login for the PowerLog right and reads
 * the page number from the query string. LogListBind then fills both the repeater and the pager
 * control from the same table, and it runs again after a single-row delete.
 */
using System;
using System.Web.UI.WebControls;

public partial class admin_user_AdminLogList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current page number, starting at 1. It stays 1 when the query value is missing or is not an
    /// integer, so ?p=abc leaves it at 1.
    /// </summary>
    protected int P = 1;
    D.BLL.B_AdminLog bllAdminLog = new D.BLL.B_AdminLog();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any data access, on postbacks as well as first loads.
        bllAdmin.CheckIsLogin("PowerLog");
        if (!String.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The list is bound only on the first load; RepLogList_ItemCommand rebinds it after a
            // delete.
            LogListBind();
        }
    }
    private void LogListBind()
    {
        string TableName = "";
        System.Data.DataTable dt = page.GetWhereTable(TableName);

        // The pager settings are assigned after the table is fetched and before GetPage reads
        // them. Page size comes from the Pager control, so the shown rows and the pager agree.
        page.tableName = "D_AdminLog";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLogList.DataSource = page.GetPage(dt);
        RepLogList.DataBind();

        // The total count and current index are pushed to the control before the info text is
        // built, because that text reads the page count the control derives from them.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);

    }
    protected void RepLogList_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must parse as an integer id. Only delete is handled, matched
        // case-insensitively, but the list is rebound for any command.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllAdminLog.Delete(Id);
                break;
        }
        LogListBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepLogList.Items.Count > 0)
        {
            for (int i = 0; i < RepLogList.Items.Count; i++)
            {

                // Each row carries CheckBox1 for selection and TextBox1 holding that row's record
                // id.
                if (((CheckBox)RepLogList.Items[i].FindControl("CheckBox1")).Checked)
                {
                    bllAdminLog.Delete(int.Parse(((TextBox)RepLogList.Items[i].FindControl("TextBox1")).Text));
                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功删除选中内容</li><li><a href='user/AdminLogList.aspx'>返回日志列表</a></li>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (!D.Common.Function.CheckNumber(TextBox2.Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>请输入一个有效天数</li><li><a href='user/AdminLogList.aspx'>返回日志列表</a></li>");
        // The trimmed text is parsed, and DeleteDay receives the day count as entered.
        bllAdminLog.DeleteDay(int.Parse(TextBox2.Text.Trim()));
        D.Common.Function.AdminMsg(1, "<li>成功删除指定日期数据</li><li><a href='user/AdminLogList.aspx'>返回日志列表</a></li>");
    }
}
