/*
 * Shows the D_UserLog table page by page for administrators. Log entries can be deleted one at a
 * time, by ticked rows, or by age in days. The page index is read from the query string on every
 * load, so the rebind after a delete stays on the same page.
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
using D.Export;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.SqlClient;




public partial class admin_user_LogList : System.Web.UI.Page
{
    #region 初始化
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// One-based page index from the "p" query value; it stays 1 when the value is missing or not
    /// an integer.
    /// </summary>
    protected int P = 1;

    D.BLL.B_UserLog bllUserLog = new D.BLL.B_UserLog();
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("UserLog");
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
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LogListBind();
        }
    }
    private void LogListBind()
    {
        // No condition is given, so every log row is counted and paged; no strOrder is assigned
        // here.
        string strWhere = "";
        DataTable table = page.GetWhereTable(strWhere);
        page.tableName = "D_UserLog";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLogList.DataSource = page.GetPage(table);
        RepLogList.DataBind();

        Pager.RecordCount = page.RecordCount(table);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);

  
    }
    protected void RepLogList_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument holds the log Id; int.Parse throws on a non-numeric value.
        int ID = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllUserLog.Delete(ID);
                break;
        }
        LogListBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The success message is shown only when the repeater has rows, even if none were ticked.
        if (RepLogList.Items.Count > 0)
        {
            for (int i = 0; i < RepLogList.Items.Count; i++)
            {
                if (((CheckBox)(RepLogList.Items[i].FindControl("CheckBox1"))).Checked)
                {
                    // Each ticked row is deleted by the Id held in its TextBox1. A non-integer
                    // text throws and ends the loop, with the earlier rows already deleted.
                    bllUserLog.Delete(int.Parse(((TextBox)(RepLogList.Items[i].FindControl("TextBox1"))).Text));
                }
            }
            Function.AdminMsg(1, "<li>成功删除选中内容</li><li><a href='user/LogList.aspx'>返回日志列表</a></li>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // TextBox2 holds a count of days that is handed to DeleteDay, and it is tested with
        // Function.CheckNumber first.
        if (!Function.CheckNumber(TextBox2.Text.Trim()))
            Function.AdminMsg(0, "<li>请输入一个有效天数</li><li><a href='user/AdminLogList.aspx'>返回日志列表</a></li>");
        bllUserLog.DeleteDay(int.Parse(TextBox2.Text.Trim()));

        Function.AdminMsg(1, "<li>成功删除指定日期数据</li><li><a href='user/AdminLogList.aspx'>返回日志列表</a></li>");
    }

}
