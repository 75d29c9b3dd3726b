/*
 * Shows a paged, searchable list of rows from a query stored with a field, and lets the admin pick
 * the first two columns of one row. Page_Load reads FieldId, ControlId, page P and search word w,
 * loads the field and takes the column titles from its Content. On first load it decrypts and runs
 * the stored query, filters the result by w and binds one page to RepInfoList.
 * RepInfoList_ItemDataBound writes the header from the titles and one row per record with Sel
 * calls. Button1_Click reloads the page with the new search word.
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
using D.Model;
using D.BLL;

public partial class admin_common_TableInfoList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    /// <summary>
    /// Page number; 1 unless a valid P is given.
    /// </summary>
    private int P = 1;
    protected string ControlId = string.Empty;
    private string strSql = string.Empty;
    B_Model bllModel = new B_Model();
    B_Create bllCreate = new B_Create();
    private int FieldId;
    /// <summary>
    /// Column titles, set on every request including postbacks because item binding reads them.
    /// </summary>
    private string[] title;
    private string w = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try { FieldId = int.Parse(Request.QueryString["FieldId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try { P = int.Parse(Request.QueryString["P"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["w"]))
        {
            try { w = Function.Filter(Request.QueryString["w"]); }
            catch { }
        }
        modelField = bllField.GetModel(FieldId);
        try
        {
            // Titles are the '|'-separated list after the '=' in the sixth comma piece of Content;
            // if any piece is missing, the two default titles are used.
            title = modelField.Content.Split(',')[5].Split('=')[1].Split('|');
        }
        catch { title = "Value值|Text值".Split('|'); }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The query text is the value of the first comma piece, decrypted with
            // Function.DesDecrypt before it runs.
            strSql = Function.DesDecrypt(modelField.Content.Split(',')[0].Split('=')[1]);
            DataTable dt = bllModel.GetInfo(strSql);
            if (w.Length != 0)
            {
                DataView dv = new DataView(dt);
                string sqlw = "";
                // Builds a RowFilter that ORs a LIKE test over each string column; for example,
                // columns Name and Code with w=ab give "Name like '%ab%' or Code like '%ab%'".
                // With no string columns the filter stays empty and all rows remain.
                for (int i = 0; i < dt.Columns.Count; i++)
                    if (dt.Columns[i].DataType.ToString() == "System.String")
                    {
                        sqlw += dt.Columns[i].ColumnName + " like '%" + w + "%' or ";
                    }
                // Removes the trailing " or ", which is four characters including the leading
                // space.
                if (sqlw.EndsWith("or ")) sqlw = sqlw.Substring(0, sqlw.Length - 4);
                dv.RowFilter = sqlw;
                dt = dv.ToTable();
            }
            if (dt != null)
            {
                // GetPagedTable receives the whole result and the page number, so paging happens
                // in memory after the full query has run.
                DataTable dtstagePage = bllCreate.GetPagedTable(dt, P, Pager.PageSize);
                RepInfoList.DataSource = dtstagePage;
                RepInfoList.DataBind();
                Pager.RecordCount = dt.Rows.Count;
                Pager.CurrentPageIndex = P;
                Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", new object[] { Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize });
            }
        }
    }

    protected void RepInfoList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            string head = "";
            try
            {
                for (int i = 0; i < title.Length; i++)
                    head += "<td>" + title[i] + "</td>";
            }
            catch { }
            (e.Item.FindControl("lit_head") as Literal).Text = head;
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // Columns are read by position. As many columns as titles are shown, and columns 0 and
            // 1 are the ones passed to Sel, so the result needs at least two columns and at least
            // as many as there are titles.
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Values for Sel are JavaScript-string encoded first and then HTML encoded, because
            // they sit inside an HTML attribute.
            sb.Append("<tr class=\"tdMoveTr\" onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className='tdMoveTr'\" title=\"双击该行选择\" ondblclick=\"Sel('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dr[0].ToString())) + "','" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dr[1].ToString())) + "')\" style=\"cursor:pointer\">");
            for (int i = 0; i < title.Length; i++)
                sb.Append("<td>" + HttpUtility.HtmlEncode(dr[i].ToString()) + "</td>");
            sb.Append("<td align=\"center\"><a href=\"javascript:\" onclick=\"Sel('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dr[0].ToString())) + "','" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dr[1].ToString())) + "')\">选择</a></td>");
            sb.Append("</tr>");
            (e.Item.FindControl("lit_item") as Literal).Text = sb.ToString();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Redirecting with the word makes the search a fresh GET; it starts from page 1 again
        // because P is not passed.
        Response.Redirect("tableinfolist.aspx?FieldId=" + FieldId + "&ControlId=" + ControlId + "&w=" + Function.UrlEncode(txtWord.Text.Trim()));
    }
}
