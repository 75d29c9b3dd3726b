/*
 * Lists the logged-in admin's department folders and department files under one parent folder,
 * with a breadcrumb title and paging. Page_Load checks the login and reads the page number and
 * parent folder id from the query string. On first load it builds the title and calls BindFolder,
 * which binds the folder repeater and then BindPersonal for the paged file list. Both item-command
 * handlers may delete and then rebind through BindFolder, so folders and files always refresh
 * together. The item-data-bound handlers enable edit links, and delete for folders, only on rows
 * whose AdminId matches the logged-in admin.
 */
using System;
using System.Data;
using System.Web.UI;

using D.OA.BLL;
using D.OA.Model;
using D.Common;

namespace D.UI
{
    public partial class admin_oa_file_department : System.Web.UI.Page
    {
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
        D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
        /// <summary>
        /// Pager helper used by BindPersonal; its table, key, order and paging fields are set there
        /// before GetPage and RecordCount read them.
        /// </summary>
        Common.Pager page = new Common.Pager();

        /// <summary>
        /// Current page number from the "p" query value; it stays 1 when the value is missing or
        /// not an integer.
        /// </summary>
        protected int P = 1;
        /// <summary>
        /// Folder whose contents are shown; 0 means the department's top level, and a non-numeric
        /// value also leaves it 0.
        /// </summary>
        protected int ParentId = 0;

        B_File bllFile = new B_File();
        B_Folder bllFolder = new B_Folder();
        M_Folder modelFolder = new M_Folder();

        protected new System.Web.Profile.DefaultProfile Profile{get{ return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));}}
        protected new System.Web.HttpApplication ApplicationInstance{get { return (this.Context.ApplicationInstance); }}

        protected void Page_Load(object sender, EventArgs e)
        {
            // Login is checked before modelAdmin is read, because its DepartmentId and AdminId
            // scope every query and ownership check below.
            bllAdmin.CheckIsLogin();
            modelAdmin = bllAdmin.GetLoginModel();

            if (!String.IsNullOrEmpty(Request.QueryString["p"]))
            {
                try
                {
                    // int.Parse throws on text like "abc" or on overflow, and the empty catch then
                    // keeps the default of 1.
                    P = int.Parse(Request.QueryString["p"]);
                }
                catch { }
            }
            if (!String.IsNullOrEmpty(Request.QueryString["ParentId"]))
            {
                try
                {
                    ParentId = int.Parse(Request.QueryString["ParentId"]);
                }
                catch { }
            }
            if (!this.Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
                this.P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
                // The top level gets a plain title, while a nested folder gets a chain of links
                // from the list root down through each folder id returned for ParentId.
                if (ParentId == 0)
                {
                    LitTitle.Text = "部门文件列表";
                }
                else
                {
                    System.Text.StringBuilder stb = new System.Text.StringBuilder();
                    stb.Append(" >> <a href=\"department.aspx\">部门文件列表</a>");
                    // GetParentId returns a comma-separated id string that is split and parsed
                    // piece by piece, and ids with no folder model are skipped.
                    string s = bllFolder.GetParentId(ParentId, true);
                    string[] arr = s.Split(',');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        modelFolder = bllFolder.GetModel(int.Parse(arr[i]));
                        if (modelFolder != null)
                        {
                            // Folder names are HTML-encoded because they are user-entered text
                            // written into the title literal.
                            stb.Append(" >> <a href=\"department.aspx?ParentId=" + modelFolder.Id + "\">" + System.Web.HttpUtility.HtmlEncode(modelFolder.Name) + "</a>");
                        }
                    }
                    LitTitle.Text = stb.ToString();
                }
                // Binding here runs only on first load; on postbacks the item-command handlers
                // rebind instead.
                BindFolder();
            }
        }

        private void BindFolder()
        {
            RepFolder.DataSource = bllFolder.GetDepartmentList(modelAdmin.DepartmentId, ParentId);
            RepFolder.DataBind();

            // The file list is bound after the folders each time, so any caller of BindFolder
            // refreshes both repeaters.
            BindPersonal();
        }

        private void BindPersonal()
        {
            // Filter in the pager's own syntax, with a field, a bracketed type, an operator in
            // parentheses and "@and;" joining clauses. For example, ParentId 5 and DepartmentId 3
            // select department files in folder 5 of department 3.
            string strWhere = "IsDepartment[bit](=)true@and;DepFolderId[int](=)" + this.ParentId + "@and;DepartmentId[int](=)" + modelAdmin.DepartmentId + "";

            // The same where-table is passed to both GetPage and RecordCount, so the bound rows
            // and the total come from one filter.
            System.Data.DataTable dt = page.GetWhereTable(strWhere);
            page.tableName = "D_OA_File";
            page.Id = "Id";
            page.strOrder = "Id desc";
            // Page size is taken from the pager control so the rows bound match the pages it
            // displays.
            page.pageSize = this.Pager.PageSize;
            page.pageIndex = this.P;

            this.RepPersonal.DataSource = page.GetPage(dt);
            this.RepPersonal.DataBind();

            this.Pager.RecordCount = page.RecordCount(dt);
            this.Pager.CurrentPageIndex = P;
            // The info line shows the current page, page count, record count and page size, read
            // from the pager after RecordCount is assigned.
            this.Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", this.Pager.CurrentPageIndex, this.Pager.PageCount, this.Pager.RecordCount, this.Pager.PageSize);
        }

        protected void RepPersonal_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                int Id = Convert.ToInt32(e.CommandArgument);
                M_File owned = bllFile.GetModel(Id);
                // A file is deleted only when it exists and belongs to the logged-in admin;
                // otherwise the click just rebinds.
                if (owned != null && owned.AdminId == modelAdmin.AdminId)
                {
                    bllFile.Delete(Id);
                }
            }
            BindFolder();
        }

        protected void RepFolder_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                int Id = Convert.ToInt32(e.CommandArgument);
                // Folder deletion passes the admin's department id together with the folder id.
                bllFolder.DeleteDepartment(modelAdmin.DepartmentId, Id);
            }
            BindFolder();
        }

        /// <summary>
        /// Public so the page markup can call it when rendering a file row.
        /// </summary>
        public string GetFileExtension(string path)
        {
            return bllFile.GetFileExtension(path);
        }

        protected void RepFolder_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem))
            {
                DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
                // Ids are compared as strings. Rows owned by someone else get a disabled edit
                // label and a disabled delete button. Owned rows get an edit link that opens
                // setfolder.aspx in a dialog with TypeId=2 and the current ParentId, plus a
                // confirmation prompt on delete.
                if (dr["AdminId"].ToString() != modelAdmin.AdminId.ToString())
                {
                    ((System.Web.UI.WebControls.Literal)e.Item.FindControl("LitUpdate")).Text = "<span disabled>修改</span>";
                    ((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lnkDelete")).Enabled = false;
                }
                else
                {
                    ((System.Web.UI.WebControls.Literal)e.Item.FindControl("LitUpdate")).Text = "<a href=\"javascript:\" onclick=\"WinOpenLhgDialog('修改部门文件夹','../../" + Function.GetAdminFolder() + "/oa/file/setfolder.aspx?Id=" + dr["Id"].ToString() + "&TypeId=2&ParentId=" + ParentId + "',625,260,'" + Function.GetCssName() + "')\">修改</a>";
                    ((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lnkDelete")).Enabled = true;
                    ((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lnkDelete")).Attributes.Add("onclick", "return confirm('删除下级所有文件以及文件夹?')");
                }
            }
        }
        /// <summary>
        /// Uses the same ownership test for file rows, but only the edit link changes here; the
        /// delete button keeps whatever state the markup gives it.
        /// </summary>
        protected void RepPersonal_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem))
            {
                DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
                if (dr["AdminId"].ToString() != modelAdmin.AdminId.ToString())
                {
                    ((System.Web.UI.WebControls.Literal)e.Item.FindControl("LitUpdate")).Text = "<span disabled>修改</span>";
                }
                else
                {
                    ((System.Web.UI.WebControls.Literal)e.Item.FindControl("LitUpdate")).Text = "<a href=\"setfile.aspx?Id=" + dr["Id"].ToString() + "\">修改</a>";
                }
            }
        }
    }
}
