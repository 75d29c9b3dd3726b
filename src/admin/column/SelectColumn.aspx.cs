/*
 * Lets a logged-in admin browse columns level by level: it reads ParentId and ControlId from the
 * query string, builds a breadcrumb of links for the ancestors of ParentId, and binds the child
 * columns of ParentId to a repeater. Every breadcrumb link reloads this page with the same
 * ControlId and a new ParentId.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_column_SelectColumn : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    protected string ControlId = string.Empty;
    int ParentId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            // A missing or non-numeric ParentId leaves it 0, which skips the breadcrumb and lists
            // the columns stored under parent 0.
            try { ParentId = int.Parse(Request.QueryString["ParentId"]); } catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; } catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (ParentId != 0)
            {
                string ShowColumn = string.Empty;
                // The ids arrive as one comma-separated string, so for "3,8" two links are
                // appended in the order listed, each starting with " >> ".
                string[] ParentColumn = bllColumn.GetParentColId(ParentId, true).Split(',');
                for (int i = 0; i < ParentColumn.Length; i++)
                {
                    modelColumn = bllColumn.GetModel(int.Parse(ParentColumn[i].ToString()));
                    ShowColumn = ShowColumn + " >> <a href=\"SelectColumn.aspx?ControlId=" + HttpUtility.UrlEncode(ControlId) + "&ParentId=" + modelColumn.ColId + "\">" + modelColumn.CnName + "</a>";
                }
                LitColumn.Text = ShowColumn;
            }
            ColumnBind();
        }
    }
    void ColumnBind()
    {
        RepColumn.DataSource = bllColumn.GetList(ParentId, false);
        RepColumn.DataBind();
    }
}
