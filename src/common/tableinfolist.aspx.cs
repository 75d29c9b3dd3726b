/*
 * Shows a searchable, paged picker of rows read by a query stored with a field. FieldId selects
 * the field whose Content holds the encoded SQL. The first load runs that SQL, optionally filters
 * the result by the search word w, pages it with P and the pager size, and binds the page to the
 * repeater. Each row calls the client Sel function with the first two columns, and the search
 * button reloads the page with the word in the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Text;
using D.Common;
using D.BLL;
using D.Model;
using D.DBUtility;

public partial class common_TableInfoList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Field bllField = new B_Field();

    M_Field modelField = new M_Field();

    private int FieldId=0;
    private int P = 1;

    protected string ControlId = string.Empty;

    string strSql = string.Empty;
    B_Model bllModel = new B_Model();
    B_Create bllCreate = new B_Create();
    string w = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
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
            try { w = Request.QueryString["w"]; }
            catch { }
        }

        modelField = bllField.GetModel(FieldId);

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/"+Function.GetCssName()+"/css.css");
            // The SQL is the part after '=' in the first comma-separated item of Content, passed
            // through Function.DesDecrypt: for Content "k=X,..." only X is used. An item without
            // '=' makes index 1 throw.
            strSql = Function.DesDecrypt(modelField.Content.Split(',')[0].Split('=')[1]);           
            DataTable Dt = bllModel.GetInfo(strSql);

            if (w.Length > 0)
            {
                DataView dv = new DataView(Dt);
                // The filter column is the first selected column: "select Name, Id from T" gives
                // "Name like '%w%'". Single quotes in w are doubled to stay inside the literal,
                // and Replace is case-sensitive, so only lower-case "select" is removed.
                dv.RowFilter = strSql.Split(',')[0].Replace("select", "").Trim() + " like '%" + w.Replace("'", "''") + "%'";
                Dt = dv.ToTable();
            }

            if (Dt != null)
            {
                DataTable Pdt = bllCreate.GetPagedTable(Dt, P, Pager.PageSize);
                RepInfoList.DataSource = Pdt;
                RepInfoList.DataBind();
                // The record count comes from the whole filtered table, not from the page, which
                // lets the pager compute the page count.
                Pager.RecordCount = Dt.Rows.Count;
                Pager.CurrentPageIndex = P;
                Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
            }
        }
    }
    protected void RepInfoList_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow drv = ((DataRowView)e.Item.DataItem).Row;
            StringBuilder strHtml = new StringBuilder();
            // Both a double-click on the row and the link below call Sel with column 0 and then
            // column 1.
            strHtml.Append("<tr class=\"tdMoveTr\" onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className='tdMoveTr'\" title=\"双击该行选择\" ondblclick=\"Sel('" + JsArg(drv[0]) + "','" + JsArg(drv[1]) + "')\" style=\"cursor:hand\">");

            // Decoding before encoding keeps stored entities from being encoded twice: "&amp;" is
            // shown as "&" rather than "&amp;amp;". Column 1 is displayed before column 0.
            strHtml.Append("<td>" + HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(drv[1].ToString())) + "</td>");
            strHtml.Append("<td>" + HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(drv[0].ToString())) + "</td>");

            strHtml.Append("<td align=\"center\"><a href=\"javascript:\" onclick=\"Sel('" + JsArg(drv[0]) + "','" + JsArg(drv[1]) + "')\">选择</a></td>");
            strHtml.Append("</tr>");
            Literal lit_item = e.Item.FindControl("lit_item") as Literal;
            lit_item.Text = strHtml.ToString();            
        }

    }
    /// <summary>
    /// Fits a value into a single-quoted JavaScript literal inside an HTML attribute. The
    /// JavaScript escape comes first and the attribute escape last, because the browser undoes the
    /// attribute encoding before it runs the handler.
    /// </summary>
    private static string JsArg(object value)
    {
        return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(value.ToString())));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // P is not carried over, so a new search starts again at page 1.
        Response.Redirect("tableinfolist.aspx?FieldId=" + FieldId + "&ControlId=" + ControlId + "&w=" + Function.UrlEncode(txtWord.Text.Trim()));
    }
}
