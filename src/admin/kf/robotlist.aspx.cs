/*
 * Admin list page for entries in the D_KF_Robot table, shown newest Id first, one page at a time,
 * with a Del command on each row. Page_Load checks login, reads the page number and binds on the
 * first load. After any row command RobotBind runs again, so the repeater and pager show the table
 * as it is after the deletion.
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
using D.Model;

public partial class admin_kf_robotlist : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;
    B_KF_Robot bllKFRobot = new B_KF_Robot();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            // A non-numeric p is ignored and P stays at 1; zero or negative numbers are passed on
            // to the pager unchanged.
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
            RobotBind();
        }
    }
    private void RobotBind()
    {
        string strWhere = "";
        DataTable table = page.GetWhereTable(strWhere);
        page.tableName = "D_KF_Robot";
        page.Id = "Id";
        page.strOrder = "Id desc";
        // Rows per page come from the Pager control, so the grid and the pager split the records
        // the same way.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepRobot.DataSource = page.GetPage(table);
        RepRobot.DataBind();
        Pager.RecordCount = page.RecordCount(table);
        Pager.CurrentPageIndex = P;
        // The status line shows the current page, the page count, the total records and the rows
        // per page, all taken from the Pager after RecordCount is set.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount,Pager.RecordCount, Pager.PageSize);
    }
    protected void RepRobot_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must be an integer Id or int.Parse throws; any command name other than
        // Del only rebinds.
        int Id = int.Parse(e.CommandArgument.ToString());
        string CName = e.CommandName;
        if (CName == "Del")
            bllKFRobot.Delete(Id);
        RobotBind();
    }
}
