/*
 * Pages through the D_OA_Flow table for admins with the "Flow" OA permission, newest FlowId first.
 * Row buttons delete or copy a flow through B_Flow, and the list is rebound afterwards. The `page`
 * field builds the query, and the Pager control shows paging state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;
using D.Model;
using D.OA.BLL;
using D.OA.Model;

public partial class admin_oa_flow_flowlist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    Pager page = new Pager();
    /// <summary>
    /// This is the 1-based page index from the "p" query value. It stays 1 if that value is missing
    /// or not an integer.
    /// </summary>
    protected int P = 1;

    B_Flow bllFlow = new B_Flow();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("Flow");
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
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            BindFlow();
        }
    }
    private void BindFlow()
    {
        string strWhere = string.Empty;
        // An empty condition string is passed, so no filter is applied here.
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_OA_Flow";
        page.Id = "FlowId";
        page.strOrder = "FlowId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepFlow.DataSource = page.GetPage(dt);
        RepFlow.DataBind();
        // RecordCount is set before the info text is built, so PageCount in that text matches the
        // current total.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepFlow_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int FlowId = Convert.ToInt32(e.CommandArgument);
        // The name is lower-cased, so "Delete" and "delete" both match. Any other command only
        // rebinds the list.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllFlow.Delete(FlowId);
                break;
            case "copy":
                bllFlow.CopyFlow(FlowId);
                break;
        }
        // Rebinding after the action makes the repeater show the deleted or copied row at once.
        BindFlow();
    }
}
