/*
 * Admin list of specification records with paging and deletion. Page_Load checks login, takes the
 * page number from ?p, and binds the repeater on first load. Single-row delete commands and the
 * bulk delete button both go through B_Specifications.Delete. Only the single-row path rebinds the
 * list afterwards.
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

public partial class admin_shop_specificationslist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    Pager page = new Pager();
    /// <summary>
    /// Defaults to page 1. A non-numeric p leaves it at 1 because the parse exception is ignored.
    /// </summary>
    protected int P = 1;
    B_Specifications bllUserLog = new B_Specifications();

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
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LogListBind();
        }
    }

    #region 绑定列表

    /// <summary>
    /// 绑定列表
    /// </summary>
    private void LogListBind()
    {
        string strWhere = "";

        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Specifications";//要查询的表或视图名
        page.Id = "Id";//主健
        page.pageSize = Pager.PageSize;//每页数量
        // Records with a higher orderid come first, and ties are ordered by higher Id.
        page.strOrder = "orderid desc,id desc";//排序
        page.pageIndex = P;//当前页
        RepLogList.DataSource = page.GetPage(dt);
        RepLogList.DataBind();
        // The total and current index go to the Pager after binding and feed the summary text:
        // current page, page count, record total and page size.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    #region 按行删除
    protected void RepLogList_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // Parsed before the switch, so every command's argument must be an integer. The name is
        // lower-cased, so "Delete" and "delete" both match.
        int LogID = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllUserLog.Delete(LogID);
                break;
        }
        LogListBind();
    }
    #endregion

    #region 删除选中的行
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepLogList.Items.Count > 0)
        {
            // Only rows with CheckBox1 ticked are deleted, using the Id held in TextBox1 of the
            // same row. This handler does not rebind the list.
            for (int i = 0; i < RepLogList.Items.Count; i++)
                if (((CheckBox)RepLogList.Items[i].FindControl("CheckBox1")).Checked)
                    bllUserLog.Delete(int.Parse(((TextBox)RepLogList.Items[i].FindControl("TextBox1")).Text));

            Function.AdminMsg(D.Common.Msg.Type.Ok, "<li>成功删除选中内容</li><li><a href='user/LogList.aspx'>返回日志列表</a></li>");
        }
    }
    #endregion
}
