/*
 * Shows, for a chosen info model and date range, how many records each user added in each calendar
 * month. On first load it checks login, sets both date boxes to today and fills the model list.
 * The button handler stores the dates and model id in fields and pages the D_User table into the
 * repeater. For the header, each row and the footer, the repeater's ItemDataBound builds one
 * column per month from those fields. Per-row counts are kept in the pagecount list so the footer
 * can total the current page next to table-wide totals from GetCount.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
public partial class admin_model_tongjiusersubmit : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    
    D.Common.Pager page = new D.Common.Pager();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    /// <summary>
    /// Page index taken from the "p" query value; it stays 1 when the value is missing or does not
    /// parse.
    /// </summary>
    private int p = 1;
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();
    /// <summary>
    /// Holds one "monthIndex_count" string per month for every bound row, such as "0_3" and "0_5";
    /// for month 0 the footer sums these to 8.
    /// </summary>
    System.Collections.ArrayList pagecount = new System.Collections.ArrayList();
    /// <summary>
    /// StartTime, EndTime and ModelId are set only in Button1_Click and read during binding, so the
    /// click must run first in the same request.
    /// </summary>
    private DateTime StartTime;
    private DateTime EndTime;
    private int ModelId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!String.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                p = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        // Defaults and the model list are set only on the first request, not on postbacks.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            txtStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            Panel1.Visible = false;
            Bind();
        }
    }
    private void Bind()
    {
        System.Data.DataTable dt = bllInfoModel.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // A model is listed only when GetOneField returns a row for a UserId field in its
            // table; the item value is the ModelId.
            DataRow dr = bllField.GetOneField(dt.Rows[i]["TableName"].ToString(), "UserId");
            if (dr != null)
            {
                DropInfoModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string StartTime = txtStartTime.Text;
        string EndTime = txtEndTime.Text;
        // A start later than the end shows the admin message; otherwise both parsed dates are
        // stored for the binding handlers.
        if (DateTime.Parse(StartTime) > DateTime.Parse(EndTime))
        {
            D.Common.Function.AdminMsg(0, "<li>开始日期不能够小于结束日期</li><li><a href='model/tongjiusersubmit.aspx'>返回上一步</a></li>");
        }
        else
        {
            this.StartTime = DateTime.Parse(StartTime);
            this.EndTime = DateTime.Parse(EndTime);
        }
        // A selected value of "0" is treated as no model chosen.
        if (DropInfoModel.SelectedValue=="0")
        {
            D.Common.Function.AdminMsg(0, "<li>请选择查询模型</li><li><a href='model/tongjiusersubmit.aspx'>返回上一步</a></li>");
        }
        else
        {
            ModelId = int.Parse(DropInfoModel.SelectedValue);
        }
        Panel1.Visible = true;
        string CheckSql = "";
        // An empty condition is passed, so every D_User row is a candidate, and the pager settings
        // below shape the page.
        System.Data.DataTable dt = page.GetWhereTable(CheckSql);
        page.tableName = "D_User";
        page.Id = "UserId";
        page.strOrder = "UserId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = p;
        // DataBind raises ItemDataBound for the header, then each row, then the footer, so the
        // footer sees every row's entries in pagecount.
        RepTongJi.DataSource = page.GetPage(dt);
        RepTongJi.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = p;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepTongJi_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            StringBuilder sb = new StringBuilder();
            // Adds one column per month until the first day of StartTime plus i months falls after
            // EndTime. Example: starting on the 15th and ending on the 10th two months later gives
            // i = 0, 1 and 2, then stops at 3.
            for (int i = 0; i < 10000; i++)
            {
                // Formatting with "yyyy-MM-01" and parsing again gives the first day of that
                // month.
                if (DateTime.Parse(StartTime.AddMonths(i).ToString("yyyy-MM-01")) > this.EndTime)
                {
                    break;
                }
                else
                {
                    sb.Append("<td>" + StartTime.AddMonths(i).ToString("yyyy-MM") + "</td>");
                }
            }
            (e.Item.FindControl("lit_head") as Literal).Text = sb.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // Loads the model's settings again for each row, using the ModelId stored by the
            // click.
            modelInfoModel = bllInfoModel.GetModel(ModelId);
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 10000; i++)
            {
                if (DateTime.Parse(StartTime.AddMonths(i).ToString("yyyy-MM-01")) > this.EndTime)
                {
                    break;
                }
                else
                {
                    int iCount = 0;//获取数量
                    // The first column starts at the exact StartTime, and later ones start on the
                    // first of their month. Each column ends on the first of the following month,
                    // so the last column covers that whole month.
                    if (i == 0)
                    {
                        iCount = GetUserCount(modelInfoModel, int.Parse(dr["UserId"].ToString()), StartTime.ToString(), StartTime.AddMonths(1).ToString("yyyy-MM-01"));
                    }
                    else
                    {
                        iCount = GetUserCount(modelInfoModel, int.Parse(dr["UserId"].ToString()), StartTime.AddMonths(i).ToString("yyyy-MM-01"), StartTime.AddMonths(i + 1).ToString("yyyy-MM-01"));
                    }
                    pagecount.Add(i + "_" + iCount);
                    sb.Append("<td>" + iCount + "</td>");
                }
            }
            (e.Item.FindControl("lit_item") as Literal).Text = sb.ToString();
        }
        if (e.Item.ItemType == ListItemType.Footer)
        {
            StringBuilder spagecount = new StringBuilder();
            StringBuilder scount = new StringBuilder();
            for (int i = 0; i < 10000; i++)
            {
                if (DateTime.Parse(StartTime.AddMonths(i).ToString("yyyy-MM-01")) > this.EndTime)
                {
                    break;
                }
                else
                {
                    int pageCount = 0;//获取数量
                    int iCount = 0;
                    // Adds up the counts that the rows on this page stored for month i.
                    for (int x = 0; x < pagecount.Count; x++)
                    {
                        if (pagecount[x].ToString().StartsWith(i + "_"))
                        {
                            pageCount = pageCount + int.Parse(pagecount[x].ToString().Split('_')[1]);
                        }
                    }
                    spagecount.Append("<td>" + pageCount + "</td>");
                    // GetCount has no UserId filter, so this footer row counts records from all
                    // users, not just those on this page.
                    if (i == 0)
                    {
                        iCount = GetCount(modelInfoModel, StartTime.ToString(), StartTime.AddMonths(1).ToString("yyyy-MM-01"));
                    }
                    else
                    {
                        iCount = GetCount(modelInfoModel, StartTime.AddMonths(i).ToString("yyyy-MM-01"), StartTime.AddMonths(i + 1).ToString("yyyy-MM-01"));
                    }
                    scount.Append("<td>" + iCount + "</td>");
                }
            }
            (e.Item.FindControl("lit_pagecount") as Literal).Text = spagecount.ToString();
            (e.Item.FindControl("lit_count") as Literal).Text = scount.ToString();
        }
    }
    /// <summary>
    /// 获取数量
    /// </summary>
    private int GetUserCount(D.Model.M_InfoModel modelInfoModel, int UserId, string StartTime, string EndTime)
    {
        // The Charge setting yields a number that becomes the lowest Auditing value counted.
        int iCharge = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
        string strSql = string.Empty;
        // The SQL text depends on the data layer named in Param.Path. The Access form uses #
        // delimiters and BETWEEN, which includes both ends. The SQL Server form excludes EndTime.
        // Any other value leaves strSql empty.
        switch (D.Common.Param.Path.ToLower())
        {
            case "d.accdal":
                strSql = "select count(Id) as t from " + modelInfoModel.TableName + " where UserId=" + UserId + " and AddTime between #" + StartTime + "# and #" + EndTime + "#";
                break;
            case "d.sqldal":
                strSql = "select count(Id) as t from " + modelInfoModel.TableName + " where UserId=" + UserId + " and AddTime>='" + StartTime + "' and AddTime<'" + EndTime + "'";
                break;
        }
        DataRow dr=bllField.GetOneField(modelInfoModel.TableName, "Auditing");//判断是否已经审核
        // The Auditing filter is added only when the table has that field.
        if(dr!=null)strSql += " and Auditing>=" + iCharge;
        System.Data.DataTable dt = bllModel.GetInfo(strSql);
        // A null or empty result counts as 0; otherwise the first cell of the first row is parsed.
        if (dt == null)
            return 0;
        if (dt.Rows.Count == 0)
            return 0;
        return int.Parse(dt.Rows[0][0].ToString());
    }

    /// <summary>
    /// Same query as GetUserCount but counting records from every user in the span.
    /// </summary>
    private int GetCount(D.Model.M_InfoModel modelInfoModel, string StartTime, string EndTime)
    {
        int iCharge = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));//取得审核字符串第几个为确认发布
        string strSql = string.Empty;
        switch (D.Common.Param.Path.ToLower())
        {
            case "d.accdal":
                strSql = "select count(Id) as t from " + modelInfoModel.TableName + " where AddTime between #" + StartTime + "# and #" + EndTime + "#";
                break;
            case "d.sqldal":
                strSql = "select count(Id) as t from " + modelInfoModel.TableName + " where AddTime>='" + StartTime + "' and AddTime<'" + EndTime + "'";
                break;
        }
        DataRow dr = bllField.GetOneField(modelInfoModel.TableName, "Auditing");//判断是否已经审核
        if (dr != null) strSql += " and Auditing>=" + iCharge;
        System.Data.DataTable dt=bllModel.GetInfo(strSql);
        if (dt == null)
            return 0;
        if (dt.Rows.Count == 0)
            return 0;
        return int.Parse(dt.Rows[0][0].ToString());
    }
}
