/*
 * Shows, for one chosen content model, how many records each administrator added per calendar
 * month within a date range, one paged row per administrator. The first load fills the model list,
 * and the button click sets StartTime, EndTime and ModelId before binding the repeater. Binding
 * then raises RepTongJi_ItemDataBound for the header, each item and the footer, in that order, and
 * all three rebuild the same month sequence. Each item row records its per-month counts in
 * pagecount, and the footer sums them into page subtotals next to model-wide totals from GetCount.
 * These fields live only for the current request, so binding must happen in the same click that
 * sets them.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using ObriLin.COM;
using D.Common;
using D.Model;
using D.BLL;
using Wuqi.Webdiyer;

public partial class admin_model_tongjiadminsubmit : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.Common.Pager page = new D.Common.Pager();
    private B_InfoModel bllInfoModel = new B_InfoModel();
    private M_InfoModel modelInfoModel = new M_InfoModel();
    private B_Field bllField = new B_Field();
    private int p=1;
    private DateTime StartTime;
    private DateTime EndTime;
    private int ModelId;
    private B_Model bllModel = new B_Model();
    /// <summary>
    /// Holds "monthIndex_count" strings appended by every item row, read back by the footer to
    /// build per-month page subtotals.
    /// </summary>
    private System.Collections.ArrayList pagecount = new System.Collections.ArrayList();
    protected void Page_Load(object sender, EventArgs e)
    {
        //调用强制登录函数
        bllAdmin.CheckIsLogin();
        // A missing or non-numeric "p" leaves the page index at 1, because the parse error is
        // swallowed.
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                p = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        // Only on the first request are the skin stylesheet, the default dates of today, the
        // hidden result panel and the model list set up.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            txtStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            Panel1.Visible = false;
            Bind();
        }
    }

    /// <summary>
    /// Lists only models whose table has an AdminId field, with ModelName as the text and ModelId
    /// as the value, since the counts filter on that column.
    /// </summary>
    private void Bind()
    {
        DataTable dt = bllInfoModel.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow drSystem = bllField.GetOneField(dt.Rows[i]["TableName"].ToString(), "AdminId");
            if (drSystem != null)
            {
                DropInfoModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string StartTimes=txtStartTime.Text;
        string EndTimes=txtEndTime.Text;
        if (DateTime.Parse(StartTimes) > DateTime.Parse(EndTimes))
        {
            Function.AdminMsg(0, "<li>开始日期不能够小于结束日期</li><li><a href='model/tongjiadminsubmit.aspx'>返回上一步</a></li>");
        }
        else
        {
            StartTime=DateTime.Parse(StartTimes);
            EndTime=DateTime.Parse(EndTimes);
        }
        // A selected value of "0" is treated as no model chosen.
        if (DropInfoModel.SelectedValue == "0")
        {
            Function.AdminMsg(0, "<li>请选择查询模型</li><li><a href='model/tongjiadminsubmit.aspx'>返回上一步</a></li>"); 
        }
        else
        {
            ModelId=int.Parse(DropInfoModel.SelectedValue);
        }
        Panel1.Visible = true;
        string strSearch = "";
        // An empty search string is passed, and the resulting table is used both for the page of
        // rows and for the total record count.
        DataTable dtAdd = page.GetWhereTable(strSearch);
        page.tableName = "D_Admin";
        page.Id = "AdminId";
        page.strOrder = "AdminId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = p;
        // DataBind fires RepTongJi_ItemDataBound, so StartTime, EndTime and ModelId must already
        // be set at this point.
        RepTongJi.DataSource = page.GetPage(dtAdd);
        RepTongJi.DataBind();
        Pager.RecordCount = page.RecordCount(dtAdd);
        Pager.CurrentPageIndex = p;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepTongJi_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            StringBuilder sb = new StringBuilder();
            // 10000 is only an upper bound; the loop actually ends at the break once a month's
            // first day passes EndTime.
            int CanWhile = 10000;
            for (int i = 0; i < CanWhile; i++)
            {
                // The "yyyy-MM-01" format moves month i to its first day, so a start on the 15th
                // of one month and an end on the 10th two months later gives three columns, and
                // the fourth month's 1st breaks the loop.
                if (DateTime.Parse(StartTime.AddMonths(i).ToString("yyyy-MM-01"), null) <= EndTime)
                {
                    sb.Append("<td>" + StartTime.AddMonths(i).ToString("yyyy-MM") + "</td>");
                }
                else
                {
                    break;
                }
            }
            ((Literal)e.Item.FindControl("lit_head")).Text = sb.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // The model is reloaded for every row, and the footer later uses whatever this last
            // assigned.
            modelInfoModel = bllInfoModel.GetModel(ModelId);
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            StringBuilder sb = new StringBuilder();
            int CanWhile = 10000;
            for (int i = 0; i < CanWhile; i++)
            {
                if (DateTime.Parse(StartTime.AddMonths(i).ToString("yyyy-MM-01")) <= EndTime)
                {
                    int re = 0;
                    // The first month starts at StartTime itself, including its time part, and not
                    // at the 1st, so days before the chosen start are not counted; later months
                    // run from their 1st to the next month's 1st.
                    if (i == 0)
                    {
                        re = GetUserCount(modelInfoModel, int.Parse(dr["AdminId"].ToString()), StartTime.ToString(), StartTime.AddMonths(1).ToString("yyyy-MM-01"));
                    }
                    else
                    {
                        re = GetUserCount(modelInfoModel, int.Parse(dr["AdminId"].ToString()), StartTime.AddMonths(i).ToString("yyyy-MM-01"), StartTime.AddMonths(i + 1).ToString("yyyy-MM-01"));
                    }
                    // The month index prefix lets the footer add this count to the right column.
                    pagecount.Add(i + "_" + re);
                    sb.Append("<td>" + re + "</td>");
                }
                else
                {
                    break;
                }
            }
            ((Literal)e.Item.FindControl("lit_item")).Text = sb.ToString();
        }
        if (e.Item.ItemType == ListItemType.Footer)
        {
            StringBuilder sb_num = new StringBuilder();
            StringBuilder sb_count = new StringBuilder();
            int CanWhile = 10000;
            for (int i = 0; i < CanWhile; i++)
            {
                if (DateTime.Parse(StartTime.AddMonths(i).ToString("yyyy-MM-01")) <= EndTime)
                {
                    int re = 0;//计算当月量
                    int rs = 0;//计算当月合计量
                    for (int j = 0; j < pagecount.Count; j++)
                    {
                        // The trailing underscore keeps month 1 from also matching entries for
                        // months 10 to 19.
                        if (pagecount[j].ToString().StartsWith(i + "_"))
                        {
                            re = re + int.Parse(pagecount[j].ToString().Split('_')[1]);
                        }
                    }
                    sb_num.Append("<td>" + re + "</td>");
                    //计算合计量
                    if (i == 0)
                    {
                        // rs counts every record of the model in the month, whatever the
                        // administrator, while re only sums the rows shown on this page.
                        rs = GetCount(modelInfoModel, StartTime.ToString(), StartTime.AddMonths(1).ToString("yyyy-MM-01"));
                    }
                    else
                    {
                        rs = GetCount(modelInfoModel, StartTime.AddMonths(i).ToString("yyyy-MM-01"), StartTime.AddMonths(i + 1).ToString("yyyy-MM-01"));
                    }
                    sb_count.Append("<td>" + rs + "</td>");
                }
                else
                {
                    break;
                }
            }
            ((Literal)e.Item.FindControl("lit_pagecount")).Text = sb_num.ToString();
            ((Literal)e.Item.FindControl("lit_count")).Text = sb_count.ToString();
        }
    }

    //获取当前管理员的录入量
    private int GetUserCount(M_InfoModel modelInfoModel, int AdminId, string StartTime, string EndTime)
    {
        // The Auditing threshold comes from the model's Charge setting and is applied below only
        // if the table has an Auditing field.
        int SplitState = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
        string sql = string.Empty;
        // An end bound past the chosen end date is clamped to the day after it, so with the
        // exclusive upper bound the end date's records are still included.
        if (DateTime.Parse(EndTime) > this.EndTime.AddDays(1)) EndTime = this.EndTime.AddDays(1).ToString("yyyy-MM-dd"); //到所选结束日期为止
        // The SQL text depends on the data layer: the Access branch uses #date# literals with an
        // inclusive BETWEEN, while the SQL Server branch uses quoted dates and a half-open range.
        switch (Param.Path.ToLower())
        {
            case "d.accdal":
                sql = "select count(Id) as t from " + modelInfoModel.TableName + " where AdminId=" + AdminId + " and AddTime between #" + StartTime + "# and #" + EndTime + "#";
                break;
            case "d.sqldal":
                sql = "select count(Id) as t from " + modelInfoModel.TableName + " where AdminId=" + AdminId + " and AddTime>='" + StartTime + "' and AddTime<'" + EndTime + "'";
                break;
        }
        DataRow drSystem = bllField.GetOneField(modelInfoModel.TableName, "Auditing");
        if (drSystem != null)
        {
            sql = sql + " and Auditing>=" + SplitState;
        }
        DataTable dt = bllModel.GetInfo(sql);
        // A null result or no rows counts as 0; otherwise the first cell holds the count.
        if (dt == null)
            return 0;
        if (dt.Rows.Count == 0)
            return 0;
        return int.Parse(dt.Rows[0][0].ToString());
    }

    //获取系统当月录入量
    private int GetCount(M_InfoModel modelInfoModel, string StartTime, string EndTime)
    {
        int SplitState = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
        string sql = string.Empty;
        // Same clamping, filtering and dialect choice as GetUserCount, but without the AdminId
        // filter, so it gives the model-wide monthly total.
        if (DateTime.Parse(EndTime) > this.EndTime.AddDays(1)) EndTime = this.EndTime.AddDays(1).ToString("yyyy-MM-dd"); //到所选结束日期为止
        switch (Param.Path.ToLower())
        {
            case "d.accdal":
                sql = "select count(Id) as t from " + modelInfoModel.TableName + " where AddTime between #" + StartTime + "# and #" + EndTime + "#";
                break;
            case "d.sqldal":
                sql = "select count(Id) as t from " + modelInfoModel.TableName + " where AddTime>='" + StartTime + "' and AddTime<'" + EndTime + "'";
                break;
        }
        DataRow drSystem = bllField.GetOneField(modelInfoModel.TableName, "Auditing");
        if (drSystem != null)
        {
            sql = sql + " and Auditing>=" + SplitState;
        }
        DataTable dt = bllModel.GetInfo(sql);
        if (dt == null)
            return 0;
        if (dt.Rows.Count == 0)
            return 0;
        return int.Parse(dt.Rows[0][0].ToString());
    }
}
