/*
 * Class picker page: lists the exam classes under the ParentId query value, with a breadcrumb of
 * its ancestors, and gives each row a link that passes the class name and id to a client-side Sel
 * function. ControlId1 and ControlId2 arrive in the query string and are URL-encoded into every
 * breadcrumb link so they survive navigation to another level.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
using D.Exam.BLL;

public partial class admin_exam_selectexamClass2 : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    private int ParentId;
    protected string ControlId1 = string.Empty;
    protected string ControlId2 = string.Empty;
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();
    protected string RowStyle = "tdMoveTr";
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId1"]))
        {
            try { ControlId1 = Request.QueryString["ControlId1"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId2"]))
        {
            try { ControlId2 = Request.QueryString["ControlId2"]; }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            if (ParentId != 0)
            {
                string C = string.Empty;
                string[] s = bllClass.GetParentId(ParentId, true).Split(',');
                for (int i = 0; i < s.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(s[i].ToString()));
                    // Breadcrumb links point to selectexamClass.aspx rather than this page and
                    // carry each ancestor's id from the GetParentId chain as ParentId.
                    C += string.Format(" >> <a href=\"selectexamClass.aspx?ControlId1={0}&ControlId2={1}&ParentId={2}\">{3}</a>", HttpUtility.UrlEncode(ControlId1), HttpUtility.UrlEncode(ControlId2), modelClass.Id, modelClass.Name.Split('☂')[0]);
                }
                LitColumn.Text = C;
            }
            ClassBind();
        }
    }
    private void ClassBind()
    {
        RepClass.DataSource = bllClass.GetChild(ParentId, "exam");
        RepClass.DataBind();
    }
    protected void RepClass_OnItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemIndex + 1) % 2 == 0) RowStyle = "tdMoveTr"; else RowStyle = "tdMoveTr2";
        // Header and footer items have no data row, so the select link is built only for item and
        // alternating rows.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // The cast requires the GetChild result to bind rows as DataRowView, as a DataTable or
            // DataView does.
            DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
            Literal Literal1 = (Literal)(e.Item.FindControl("Literal1"));
            // The label passed to Sel is the name up to the first '☂'; e.g. "Math☂x" yields Math,
            // followed by the row's Id.
            Literal1.Text = "<a href=\"javascript:\" onclick=\"Sel('" + dr["Name"].ToString().Split('☂')[0] + "','" + dr["Id"].ToString() + "')\">选择</a>";
        }
    }
    public string GetName(string name)
    {
        return name.Split('☂')[0];
    }
}
