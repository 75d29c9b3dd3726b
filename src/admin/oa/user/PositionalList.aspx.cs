/*
 * Shows a paged list of admin accounts, optionally filtered by one column, after checking the OA
 * "Admin" power. Page_Load reads the page number, the column (fileName) and the keyword from the
 * query string, fills the department and post drop-downs on the first request, and binds the list.
 * The search button never filters in place: it redirects back to this page with new query-string
 * values, so each filter is applied on a fresh GET.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

using D.Common;
using D.OA.BLL;
using D.OA.Model;
using D.Conn;



public partial class admin_oa_user_PositionalList : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin(); private D.Model.M_Admin modelAdmin = new D.Model.M_Admin(); private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    private B_Department bllDepartment = new B_Department(); private M_Department modelDepartment = new M_Department();
    private B_Post bllPost = new B_Post(); private M_Post modelPost = new M_Post();

    /// <summary>
    /// Stays 1 when "p" is missing or not an integer, because the empty catch swallows the parse
    /// error.
    /// </summary>
    private int p = 1;
    private String fileName = String.Empty;
    private String keyword = String.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any query-string value is used.
        bllAdmin.CheckIsLoginForOAPower("Admin");
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
            try { p = int.Parse(Request.QueryString["p"]); }
            catch { }
        if (!string.IsNullOrEmpty(Request.QueryString["fileName"]))
            try { fileName = Request.QueryString["fileName"]; }
            catch { }
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
            try { keyword = Request.QueryString["keyword"]; }
            catch { }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            // Rows are added in the order GetDepartmentTree returns them, with Name as text and Id
            // as value; the same applies to posts below.
            DataTable dt = bllDepartment.GetDepartmentTree(0);
            for (int i = 0; i < dt.Rows.Count; i++) { DropDepartment.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString())); }
            DataTable dt2 = bllPost.GetAll();
            for (int ii = 0; ii < dt2.Rows.Count; ii++) { DropPost.Items.Add(new ListItem(dt2.Rows[ii]["Name"].ToString(), dt2.Rows[ii]["Id"].ToString())); }
            RepAdminListBind();
        }
    }

    private void RepAdminListBind()
    {

        String _keyword = string.Empty;
        // A column is used only if it is one of DropTitle's values; otherwise _keyword stays
        // empty, the keyword is ignored and the list is unfiltered.
        if (fileName.Length > 0 && DropTitle.Items.FindByValue(fileName) != null)
        {
            switch (fileName)
            {
                // Id columns are compared as numbers, and only the matching drop-down is shown.
                case "PostId":
                    _keyword = "where " + fileName + " = " + ToIdValue(keyword);
                    DropPost.Style.Value = "display:";
                    DropDepartment.Style.Value = "display:none";
                    txtKeyword.Style.Value = "display:none";
                    DropPost.SelectedValue = keyword;
                    break;
                case "DepartmentId":
                    _keyword = "where " + fileName + " = " + ToIdValue(keyword);
                    DropPost.Style.Value = "display:none";
                    DropDepartment.Style.Value = "display:";
                    txtKeyword.Style.Value = "display:none";
                    DropDepartment.SelectedValue = keyword;
                    break;
                default:
                    // Other columns use a substring match with single quotes doubled, e.g. O'Neil
                    // becomes like '%O''Neil%'.
                    _keyword = "where " + fileName + " like '%" + (Function.UrlDecode(keyword) ?? string.Empty).Replace("'", "''") + "%'";
                    txtKeyword.Text = Function.UrlDecode(keyword);
                    DropDepartment.Style.Value = "display:none";
                    DropPost.Style.Value = "display:none";
                    txtKeyword.Style.Value = "display:";
                    break;
            }
            DropTitle.SelectedValue = fileName;
        }

        // GetList returns two tables: the rows for page p, and the total record count in the first
        // cell of the second table.
        DataSet ds = bllAdmin.GetList(p, Pager.PageSize, _keyword);
        RepAdminList.DataSource = ds.Tables[0];
        RepAdminList.DataBind();
        Pager.RecordCount = int.Parse(ds.Tables[1].Rows[0][0].ToString());
        Pager.CurrentPageIndex = p;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    /// <summary>
    /// "12" gives "12"; "abc", empty or null gives "0".
    /// </summary>
    private static string ToIdValue(string value)
    {
        int id;
        return int.TryParse(value, out id) ? id.ToString() : "0";
    }

    /// <summary>
    /// Builds the query string for the chosen filter and leaves out p, so a new search starts on
    /// page 1; free text is URL-encoded, and drop-down values are passed as they are.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        switch (DropTitle.SelectedValue)
        {
            case "DepartmentId":
                Response.Redirect("PositionalList.aspx?fileName=" + DropTitle.SelectedValue + "&keyword=" + DropDepartment.SelectedValue);
                break;
            case "PostId":
                Response.Redirect("PositionalList.aspx?fileName=" + DropTitle.SelectedValue + "&keyword=" + DropPost.SelectedValue);
                break;
            default:
                Response.Redirect("PositionalList.aspx?fileName=" + DropTitle.SelectedValue + "&keyword=" + Function.UrlEncode(txtKeyword.Text.Trim()));
                break;
        }
    }
}
