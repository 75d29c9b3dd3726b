/*
 * Lists admin users with paging and one filter chosen from DropTitle. The filter field and the
 * keyword travel in the query string: the search button redirects with them. A fresh load then
 * fills the department and post lists, builds a where clause from the field and keyword, and asks
 * B_Admin for one page of rows plus a total count. Only the post and department filters compare
 * ids; every other field is matched as text.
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
public partial class admin_oa_user_telList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    D.OA.BLL.B_Department bllDepartment = new D.OA.BLL.B_Department();
    D.OA.Model.M_Department modelDepartment = new D.OA.Model.M_Department();
    D.OA.BLL.B_Post bllPost = new D.OA.BLL.B_Post();
    D.OA.Model.M_Post modelPost = new D.OA.Model.M_Post();
    /// <summary>
    /// The page number, field name and keyword come from the query string. p stays at 1 when it is
    /// absent or not a number.
    /// </summary>
    private int p = 1;

    private string fileName = string.Empty;
    private string keyword = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("Admin");

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                p = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["fileName"]))
        {
            try
            {
                fileName = Request.QueryString["fileName"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {
            try
            {
                keyword = Request.QueryString["keyword"];
            }
            catch { }
        }


        if (Page.IsPostBack == false)
        {

            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            //部门 职务
            DataTable table = bllDepartment.GetDepartmentTree(0);
            // The drop-downs are filled before RepAdminListBind runs, because that method selects
            // the keyword's value in them.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DropDepartment.Items.Add(new ListItem(table.Rows[i]["Name"].ToString(), table.Rows[i]["Id"].ToString()));
            }
            DataTable posttable = bllPost.GetAll();
            for (int i = 0; i < posttable.Rows.Count; i++)
            {
                DropPost.Items.Add(new ListItem(posttable.Rows[i]["Name"].ToString(), posttable.Rows[i]["Id"].ToString()));
            }
            RepAdminListBind();
        }
    }

    private void RepAdminListBind()
    {
        string where = string.Empty;
        // A field name that is not one of the DropTitle values is cleared. This means only listed
        // fields reach the where clause, and an unknown field applies no filter.
        if (fileName.Length > 0 && DropTitle.Items.FindByValue(fileName) == null)
            fileName = string.Empty;
        int keyId;
        switch (fileName)
        {
            case "":
                break;
            case "PostId":
                //职务id
                int.TryParse(keyword, out keyId);
                where = "where " + fileName + " = " + keyId;
                DropPost.Style.Value = "display:";
                DropDepartment.Style.Value = "display:none";
                txtKeyword.Style.Value = "display:none";

                DropPost.SelectedValue = keyword;
                break;
            case "DepartmentId":
                //部门id
                int.TryParse(keyword, out keyId);
                where = "where " + fileName + " = " + keyId;
                DropPost.Style.Value = "display:none";
                DropDepartment.Style.Value = "display:";
                txtKeyword.Style.Value = "display:none";

                DropDepartment.SelectedValue = keyword;
                break;
            default:
                where = "where " + fileName + " like '%" + Function.UrlDecode(keyword).Replace("'", "''") + "%'";
                txtKeyword.Text = Function.UrlDecode(keyword);
                DropDepartment.Style.Value = "display:none";
                DropPost.Style.Value = "display:none";
                txtKeyword.Style.Value = "display:";
                break;
        }
        if (fileName.Length > 0)
            DropTitle.SelectedValue = fileName;
        // GetList returns the page rows in its first table and the total count in the first cell
        // of its second table. The pager uses that count to work out the page count.
        DataSet da = bllAdmin.GetList(p, Pager.PageSize, where);
        RepAdminList.DataSource = da.Tables[0];
        RepAdminList.DataBind();
        Pager.RecordCount = int.Parse(da.Tables[1].Rows[0][0].ToString());
        Pager.CurrentPageIndex = p;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
            Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Redirecting instead of rebinding keeps the filter in the URL. The keyword comes from
        // whichever input matches the chosen field, and free text is URL-encoded here and decoded
        // again when the list is bound.
        switch (DropTitle.SelectedValue)
        {
            case "DepartmentId":
                Response.Redirect("telList.aspx?fileName=" + DropTitle.SelectedValue + "&keyword=" + DropDepartment.SelectedValue);
                break;
            case "PostId":
                Response.Redirect("telList.aspx?fileName=" + DropTitle.SelectedValue + "&keyword=" + DropPost.SelectedValue);
                break;
            default:
                Response.Redirect("telList.aspx?fileName=" + DropTitle.SelectedValue + "&keyword=" + Function.UrlEncode(txtKeyword.Text.Trim()));
                break;
        }
    }
}
