/*
 * Shows a paged list of OA flows from table D_OA_Flow, ordered by FlowId descending, with an apply
 * link for each flow. The page number comes from the p query value. The D.Common.Pager object
 * fetches the rows, and the Pager control supplies the page size and displays the counts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_oa_flow_workflow : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;
    D.OA.BLL.B_Flow bllFlow = new D.OA.BLL.B_Flow();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
            BindFlow();
        }
    }
    void BindFlow()
    {
        string query = string.Empty;
        // GetWhereTable is given an empty query, and its result t feeds both GetPage and
        // RecordCount.
        DataTable t = page.GetWhereTable(query);
        page.tableName = "D_OA_Flow";
        page.Id = "FlowId";
        page.strOrder = "FlowId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepFlow.DataSource = page.GetPage(t);
        RepFlow.DataBind();
        Pager.RecordCount = page.RecordCount(t);
        Pager.CurrentPageIndex = P;
        // The info line shows current/total page, total records and records per page, e.g. page
        // 2/5, 43 records, 10 per page.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepFlow_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)(e.Item.DataItem)).Row;
            // InsertWebId must be numeric text. The link is written only when both the insert-web
            // record and the info model for its table are found.
            int InsertWebId = int.Parse(dr["InsertWebId"].ToString());
            modelInsertWeb = bllInsertWeb.GetModel(InsertWebId);
            if (modelInsertWeb != null)
            {
                modelInfoModel = bllInfoModel.GetModel(modelInsertWeb.TableName);
                if (modelInfoModel != null)
                {
                    // System entries link to ../set_{ModelEnName}.aspx, and the others add the
                    // InsertWebId, so ModelEnName article with id 12 and FlowId 5 gives
                    // ../set_article_12.aspx?FlowId=5.
                    if (modelInsertWeb.IsSystem)
                    {
                        ((Literal)e.Item.FindControl("LitName")).Text = "<a href=\"../set_" + modelInfoModel.ModelEnName + ".aspx?FlowId=" + dr["FlowId"].ToString() + "\">申请工作</a>";
                    }
                    else
                    {
                        ((Literal)e.Item.FindControl("LitName")).Text = "<a href=\"../set_" + modelInfoModel.ModelEnName + "_" + InsertWebId + ".aspx?FlowId=" + dr["FlowId"].ToString() + "\">申请工作</a>";
                    }
                }
            }
        }
    }
}
