/*
 * Serves a popup page that lists two-column rows from a query stored with a field, and lets the
 * user pick one by double-click or by a link that hands both values to the page's Sel script. The
 * field's settings string, found by FieldId, holds the encrypted query at index 0 and optional
 * column captions at index 5. Page_Load runs the query, filters the rows by the search word w on
 * the first selected column, and binds one page of rows. The search button reloads the page with
 * the word in the query string.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Wuqi.Webdiyer;
using System.Text;
using D.Common;
using D.BLL;
using D.Model;


public partial class user_common_TableInfoList : System.Web.UI.Page
{
    #region  变量
    private B_Field bllField = new B_Field();
    private M_Field modelField = new M_Field();
    private int FieldId;
    /// <summary>
    /// Page number from the P query value; it stays 1 when P is missing or not an integer.
    /// </summary>
    private int P = 1;
    protected string ControlId = string.Empty;
    string strSql = string.Empty;
    B_Model bllModel = new B_Model();
    B_Create bllCreate = new B_Create();

    /// <summary>
    /// Search word from the w query value; when it is empty, no filtering is done.
    /// </summary>
    string w = string.Empty;
    #endregion

    #region 页面加载代码
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["w"]))
        {
            try
            {
                w = Request.QueryString["w"];
            }
            catch { }
        }
        modelField = bllField.GetModel(FieldId);
        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/css.css");
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            // Index 0 of the settings is a key=value pair whose value is decrypted with
            // Function.DesDecrypt into the query text. This step needs the field to exist and the
            // pair to contain '='.
            strSql = Function.DesDecrypt(modelField.Content.Split(',')[0].Split('=')[1]);
            DataTable dt = bllModel.GetInfo(strSql);
            if (w.Length > 0)
            {
                DataView dv = new DataView(dt);
                // The filter column is the text between 'select' and the first comma of the query,
                // matched with like '%word%'. For example, 'select Id,Name from T' gives Id.
                // Single quotes in the word are doubled to suit the filter syntax.
                dv.RowFilter = strSql.Split(',')[0].Replace("select", "").Trim() + " like '%" + w.Replace("'", "''") + "%'";
                dt = dv.ToTable();
            }
            if (dt != null)
            {
                // Only the rows of page P are bound, while the record count comes from the whole
                // filtered table, so the pager shows the full total.
                DataTable dtsource = bllCreate.GetPagedTable(dt, P, Pager.PageSize);
                RepInfoList.DataSource = dtsource;
                RepInfoList.DataBind();
                Pager.RecordCount = dt.Rows.Count;
                Pager.CurrentPageIndex = P;
                // The caption shows the current page and page count, the total number of records
                // and the rows per page.
                Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
            }
        }
    }

    protected void RepInfoList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            string head = "<td>Value值</td><td>Text值</td>";
            try
            {
                // Captions come from index 5 in the form key=first|second; if that entry is absent
                // or too short, the default header remains.
                string[] values = modelField.Content.Split(',')[5].Split('=')[1].Split('|');
                head = "<td>" + values[0] + "</td><td>" + values[1] + "</td>";
            }
            catch { }
            (e.Item.FindControl("lit_head") as Literal).Text = head;
        }

        if (e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow row = ((DataRowView)e.Item.DataItem).Row;
            System.Text.StringBuilder build = new StringBuilder();
            // Column 0 is the value and column 1 the text; Sel receives them in that order, while
            // the cells show the text first.
            build.Append("<tr class=\"tdMoveTr\" onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className='tdMoveTr'\" title=\"双击该行选择\" ondblclick=\"Sel('" + JsArg(row[0]) + "','" + JsArg(row[1]) + "')\" style=\"cursor:hand\">");
            build.Append("<td>" + HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(row[1].ToString())) + "</td>");
            build.Append("<td>" + HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(row[0].ToString())) + "</td>");

            build.Append("<td align=\"center\"><a href=\"javascript:\" onclick=\"Sel('" + JsArg(row[0]) + "','" + JsArg(row[1]) + "')\">选择</a></td>");
            build.Append("</tr>");
            (e.Item.FindControl("lit_item") as Literal).Text = build.ToString();
        }
    }

    private static string JsArg(object value)
    {
        // Decodes first so that stored entities are not encoded twice, then encodes for the
        // JavaScript string and finally for the HTML attribute that contains it.
        return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(value.ToString())));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // P is not carried over, so each search opens at page 1; the word is URL-encoded for the
        // query string.
        Response.Redirect("tableinfolist.aspx?FieldId=" + FieldId + "&ControlId=" + ControlId + "&w=" + Function.UrlEncode(txtWord.Text.Trim()));
    }
    #endregion
}
