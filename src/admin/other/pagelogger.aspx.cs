/*
 * Pages through the D_PageLogger table in a repeater and offers three text exports and a full
 * purge. Each export filters on AddTime (last month, last three months, or no AddTime condition).
 * Each one also sets a page size of at least one hundred million, so page 1 carries the matching
 * rows in one batch, and hands that table to B_PageLogger.CreateText. The name CreateText returns
 * is shown as a .txt path. The purge calls DelAll and reports through Function.AdminMsg.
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
using Wuqi.Webdiyer;
using D.HttpPipeLine.BLL;

public partial class admin_other_pagelogger : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    protected int P = 1;
    private B_PageLogger bllPageLogger = new B_PageLogger();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            this.Bind();
        }
    }

    private void Bind()
    {
        string str = "";

        DataTable dt = page.GetWhereTable(str);

        page.tableName = "D_PageLogger";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepPageLogger.DataSource = page.GetPage(dt);
        RepPageLogger.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The cutoff date is appended in the server's current culture format. AddMonths clamps the
        // day, so on March 31 the cutoff is the last day of February at the same time.
        DataTable dt = page.GetWhereTable("AddTime" + "[datetime](>=)" + DateTime.Now.AddMonths(-1));

        page.tableName = "D_PageLogger";
        page.Id = "Id";
        // With page index 1, any rows beyond this page size are not on page 1 and are not
        // exported.
        page.pageSize = 100000000;
        page.pageIndex = 1;
        string fileName = bllPageLogger.CreateText(page.GetPage(dt));
        Function.AdminMsg(1, "<li>成功导出用户日志</li><li>/common/excel/" + fileName + ".txt</li><li><a href='other/pagelogger.aspx'>返回日志列表</a></li>");
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // This is the same export as Button1_Click, with a three-month cutoff.
        DataTable dt = page.GetWhereTable("AddTime" + "[datetime](>=)" + DateTime.Now.AddMonths(-3));

        page.tableName = "D_PageLogger";
        page.Id = "Id";
        page.pageSize = 100000000;
        page.pageIndex = 1;
        string fileName = bllPageLogger.CreateText(page.GetPage(dt));
        Function.AdminMsg(1, "<li>成功导出用户日志</li><li>/common/excel/" + fileName + ".txt</li><li><a href='other/pagelogger.aspx'>返回日志列表</a></li>");
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        // No AddTime condition is added here, unlike the two dated exports.
        DataTable dt = page.GetWhereTable("");

        page.tableName = "D_PageLogger";
        page.Id = "Id";
        page.pageSize = 1000000000;
        page.pageIndex = 1;
        string fileName = bllPageLogger.CreateText(page.GetPage(dt));
        Function.AdminMsg(1, "<li>成功导出用户日志</li><li>/common/excel/" + fileName + ".txt</li><li><a href='other/pagelogger.aspx'>返回日志列表</a></li>");
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        // DelAll clears the log, so run an export first to keep a copy.
        bllPageLogger.DelAll();
        Function.AdminMsg(1, "<li>成功清空日志</li><li><a href='other/pagelogger.aspx'>返回日志列表</a></li>");
    }
}
