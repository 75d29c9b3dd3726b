/*
 * Admin list page for the records of one custom form. Page_Load checks the login and the admin
 * group's right to view the form given by the FormId query value, then shows that form's table one
 * page at a time in a repeater. Query parameters other than P and ModelId become a filter string
 * for the pager, so the search box and the links built into cells both feed back into the same
 * URL-driven filtering. Cells are rendered by field type from the field definitions in dtIsList.
 * The page also deletes single or checked records and exports the current page, or up to a million
 * rows, to an Excel file.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.Common;
using D.Model;

public partial class admin_form_InfoList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Form bllForm = new D.BLL.B_Form();
    protected D.Model.M_Form modelForm = new D.Model.M_Form();

    Pager page = new Pager();
    int P = 1;

    /// <summary>
    /// Permission id for every form-right check; Page_Load replaces this default with the admin's
    /// group id, or with the admin's own PowerId when custom power is set.
    /// </summary>
    int PowerId = 1;
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    /// <summary>
    /// Field definitions from GetIsList for the form's table, with Name, Alias, FieldData and
    /// Content columns; their row order is the column order of both the header and every data row.
    /// </summary>
    DataTable dtIsList = new DataTable();

    /// <summary>
    /// Stays 0 when the FormId query value is missing or not an integer, and the permission check
    /// and GetModel then run with 0.
    /// </summary>
    int FormId;

    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    D.BLL.B_Model bllModel = new D.BLL.B_Model();

    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();

    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();

    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_User bllUser = new D.BLL.B_User();

    D.BLL.B_Excel bllExcel = new D.BLL.B_Excel();

    #region 初始化
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        // A custom per-admin power overrides the group's power, so one admin can have rights that
        // differ from the group's.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower)
            PowerId = modelAdmin.PowerId;

        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
        {
            try
            {
                // A non-numeric FormId is ignored instead of reported, leaving FormId at its
                // default.
                FormId = int.Parse(Request.QueryString["FormId"]);
            }
            catch
            { }
        }

        // Only the view right is checked here; the delete handlers check the delete right
        // themselves on postback.
        if (!bllPowerGroup.GetFormPower(FormId, PowerId, GetModelPowerType.Check))
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                // A bad page number is ignored and paging starts from page 1.
                P = int.Parse(Request.QueryString["P"]);
            }
            catch
            { }
        }

        modelForm = bllForm.GetModel(FormId);
        if (modelForm == null)
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>该表单不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // Loaded on every request, not only the first, because postback handlers call FormDataBind
        // again and ItemDataBound needs these definitions to render cells.
        dtIsList = bllField.GetIsList(modelForm.TableName);

        if (!this.Page.IsPostBack)
        {
            // Skin, image, AJAX registration, title, list and search choices are set up only on
            // the first request; later postbacks rely on view state.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // Exposes the AJAX methods of B_InfoModel to the page's client script, which the
            // clickable bit cells call through setBitField.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_InfoModel));

            LitModelName.Text = modelForm.Name;
            FormDataBind();

            BindListSearch();
        }
    }
    #endregion
    #region 栏目列表

    private void FormDataBind()
    {
        StringBuilder where = new StringBuilder();
        string[] strPams = null;
        string[] strPam = null;
        string infoUrl = Request.Url.ToString();
        // The filter comes from the raw URL text after the first '?', so any name=value pair in
        // the address can become a condition.
        string infoArrys = infoUrl.Split('?')[1];
        if (infoArrys.Length > 0)
        {
            DataTable dt = new DataTable();
            DataView dv = new DataView();
            // Form field definitions, used to choose the comparison type for each parameter.
            DataTable dtProperty = bllField.GetList(modelForm.TableName);
            DataView dvProperty = new DataView(dtProperty);
            strPams = infoArrys.Split('&');
            foreach (string strtmp in strPams)
            {
                strPam = strtmp.Split('=');
                // ModelId and P are navigation values, not filters. Any other name, FormId
                // included, is tried as a defined field first and then as a real table column, and
                // is dropped if it matches neither.
                if (strPam[0].ToLower() != "modelid" && strPam[0].ToLower() != "p")
                {
                    // Single quotes are doubled so the name stays inside the RowFilter string
                    // literal.
                    dvProperty.RowFilter = "Name='" + strPam[0].Replace("'", "''") + "'";
                    if (dvProperty.Count > 0)
                    {
                        // Color and bit fields use exact match, other defined fields use like; for
                        // example Title=abc on a field with DataType nvarchar adds
                        // "Title[nvarchar](like)abc@and,".
                        switch (dvProperty[0]["FieldData"].ToString().ToLower())
                        {
                            case "color": case "bit":
                                where.Append(strPam[0] + "[" + dvProperty[0]["DataType"] + "](=)" + (strPam[1].ToString()) + "@and,");
                                break;
                            default:
                                where.Append(strPam[0] + "[" + dvProperty[0]["DataType"] + "](like)" + (strPam[1].ToString()) + "@and,");
                                break;
                        }
                    }
                    else
                    {
                        // Parameters that are not defined fields but are table columns, such as Id
                        // from the search box, are matched exactly with the column's DATA_TYPE;
                        // Id=5 on an int column adds "Id[int](=)5@and,".
                        dt = bllModel.GetTableField(modelForm.TableName);
                        dv = new DataView(dt);
                        dv.RowFilter = "COLUMN_NAME='" + strPam[0].Replace("'", "''") + "'";
                        if (dv.Count > 0)
                        {
                            where.Append(strPam[0] + "[" + dv[0]["DATA_TYPE"].ToString() + "](=)" + (strPam[1].ToString()) + "@and,");
                        }
                    }
                }
            }
            dt.Clear();
            dt.Dispose();
            dv.Dispose();
            dtProperty.Clear();
            dtProperty.Dispose();
            dvProperty.Dispose();
        }
        // Drops the separator left after the last condition, turning "Id[int](=)5@and," into
        // "Id[int](=)5".
        if (where.ToString().EndsWith("@and,"))
            where.Remove(where.Length - 5, 5);

        // GetWhereTable turns the joined condition string into the table that both GetPage and
        // RecordCount filter on; strWhere is left empty so tbWhere holds all of the filtering.
        DataTable tbWhere = page.GetWhereTable(where.ToString());

        page.tableName = modelForm.TableName;
        page.Id = "Id";
        page.strWhere = "";
        // Page size comes from the Pager control, which is how Button4 makes one page hold the
        // whole export.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        // The bound rows are kept in dtExcelInfo so the export handlers can write exactly what was
        // just listed.
        dtExcelInfo = page.GetPage(tbWhere);
        RepModelList.DataSource = dtExcelInfo;
        RepModelList.DataBind();

        // Counted with the same filter table so the page count and totals match the rows shown.
        Pager.RecordCount = page.RecordCount(tbWhere);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);

    }
    #endregion
    protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header cells are the aliases of the listed fields, in the same order as the row cells
        // below.
        if (e.Item.ItemType == ListItemType.Header)
        {

            StringBuilder fields = new StringBuilder();
            for (int j = 0; j < dtIsList.Rows.Count; j++)
            {
                fields.Append("<td>" + dtIsList.Rows[j]["Alias"] + "</td>");
            }

            Literal liHead = e.Item.FindControl("lit_head") as Literal;
            liHead.Text = fields.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // Record id from the row's InfoId label, used to address the record from the bit
            // cell's client script.
            int dataid = int.Parse(((Label)e.Item.FindControl("InfoId")).Text);

            DataRow dr = ((DataRowView)e.Item.DataItem).Row;

            StringBuilder fields = new StringBuilder();
            for (int j = 0; j < dtIsList.Rows.Count; j++)
            {
                switch (dtIsList.Rows[j]["FieldData"].ToString().ToLower())
                {
                    case "date":
                        // Empty dates stay blank; otherwise the format is the text after '=' in
                        // the second comma-separated entry of Content, so Content
                        // "k0=v0,k1=yyyy-MM-dd" shows dates as yyyy-MM-dd.
                        fields.Append("<td>" + (string.IsNullOrEmpty(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()) ? "" : DateTime.Parse(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()).ToString(dtIsList.Rows[j]["Content"].ToString().Split(',')[1].Split('=')[1])) + "</td>");
                        break;
                    case "bit":
                        try
                        {
                            // Clicking the cell calls setBitField with table, record id and field
                            // name; the span id bitfield_{field}_{id} lets the script find and
                            // redraw this one value.
                            fields.Append("<td onclick=\"setBitField('" + modelForm.TableName + "','" + dataid + "','" + dtIsList.Rows[j]["Name"].ToString() + "')\" style=\"cursor:pointer\" title=\"点击设置\"><span id=\"bitfield_" + dtIsList.Rows[j]["Name"].ToString() + "_" + dataid + "\">" + D.Common.Function.GetStyleTrue(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</span></td>");
                        }
                        catch
                        {
                            fields.Append("<td onclick=\"setBitField('" + modelForm.TableName + "','" + dataid + "','" + dtIsList.Rows[j]["Name"].ToString() + "')\" style=\"cursor:pointer\" title=\"点击设置\"><span id=\"bitfield_" + dtIsList.Rows[j]["Name"].ToString() + "_" + dataid + "\">" + D.Common.Function.GetStyleTrue(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</span></td>");
                        }
                        break;
                    case "text":
                        switch (dtIsList.Rows[j]["Name"].ToString().ToLower())
                        {
                            case "userid":
                                try
                                {
                                    // UserId cells link to the user edit page with the user's
                                    // ModelId; a non-numeric UserId or a failed lookup falls to
                                    // the catch and shows plain encoded text.
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    fields.Append("<td><a href=\"../user/SetUser.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + dr["UserId"].ToString() + "\">" + dr["UserId"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    fields.Append("<td>" + HttpUtility.HtmlEncode(dr["UserId"].ToString()) + "</td>");
                                }
                                break;
                            case "username":
                                try
                                {
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    // The user name links to the page for the user's model, named
                                    // User_{ModelId}.aspx, and falls back to plain text the same
                                    // way.
                                    fields.Append("<td><a href=\"../user/User_" + modelUser.ModelId + ".aspx?UserId=" + modelUser.UserId + "\">" + HttpUtility.HtmlEncode(dr["UserName"].ToString()) + "</a></td>");
                                }
                                catch
                                {
                                    fields.Append("<td>" + HttpUtility.HtmlEncode(dr["UserName"].ToString()) + "</td>");
                                }
                                break;
                            default:
                                // Full encoded value goes in the tooltip while the cell shows it
                                // cut by SubStrByByte to 50.
                                fields.Append("<td title=\"" + D.Common.Function.Encode(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()) + "\">" + D.Common.Function.SubStrByByte(D.Common.Function.Encode(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()), 50) + "</td>");
                                break;
                        }
                        break;
                    case "radio":
                        // Links back to this list filtered by this field, using the row's
                        // {Name}_Id column, so the data source is expected to carry that companion
                        // column.
                        fields.Append("<td><a href='InfoList.aspx?FormId=" + FormId + "&" + dtIsList.Rows[j]["Name"].ToString() + "=" + dr[dtIsList.Rows[j]["Name"].ToString() + "_Id"].ToString() + "'>" + dr[dtIsList.Rows[j]["Name"].ToString()].ToString() + "</a></td>");//radio
                        break;
                    case "erlink":
                        fields.Append("<td>");
                        // Content is read by position: a true sixth entry shows a filter link on
                        // the first-level value.
                        if (dtIsList.Rows[j]["Content"].ToString().Split(',')[5].Split('=')[1].ToLower() == "true")
                            fields.Append("<a href=\"InfoList.aspx?FormId=" + FormId + "&" + dtIsList.Rows[j]["Name"].ToString() + "=" + HttpUtility.UrlEncode(dr[dtIsList.Rows[j]["Name"].ToString() + "_Id"].ToString()) + "\">" + HttpUtility.HtmlEncode(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</a>");

                        // A true seventh entry adds a link for the second-level field, whose name
                        // is the value of the third entry, with a dash between when both links are
                        // shown.
                        if (dtIsList.Rows[j]["Content"].ToString().Split(',')[6].Split('=')[1].ToLower() == "true")
                        {

                            if (dtIsList.Rows[j]["Content"].ToString().Split(',')[5].Split('=')[1].ToLower() == "true")
                                fields.Append("-");

                            fields.Append("<a href=\"InfoList.aspx?FormId=" + FormId + "&" + dtIsList.Rows[j]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id=" + HttpUtility.UrlEncode(dr[dtIsList.Rows[j]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id"].ToString()) + "\">" + HttpUtility.HtmlEncode(dr[dtIsList.Rows[j]["Content"].ToString().Split(',')[2].Split('=')[1]].ToString()) + "</a>");

                        }
                        fields.Append("</td>");
                        break;
                    case "sanlink":
                        fields.Append("<td>");
                        // The three-level variant reads entries 8, 9 and 10 of Content as show
                        // flags for the three levels, and entries 3 and 5 as the names of the
                        // second- and third-level fields.
                        if (dtIsList.Rows[j]["Content"].ToString().Split(',')[7].Split('=')[1].ToLower() == "true")
                            fields.Append("<a href=\"InfoList.aspx?FormId=" + FormId + "&" + dtIsList.Rows[j]["Name"].ToString() + "=" + HttpUtility.UrlEncode(dr[dtIsList.Rows[j]["Name"].ToString() + "_Id"].ToString()) + "\">" + HttpUtility.HtmlEncode(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</a>");

                        if (dtIsList.Rows[j]["Content"].ToString().Split(',')[8].Split('=')[1].ToLower() == "true")
                        {

                            if (dtIsList.Rows[j]["Content"].ToString().Split(',')[7].Split('=')[1].ToLower() == "true")
                                fields.Append("-");

                            fields.Append("<a href=\"InfoList.aspx?FormId=" + FormId + "&" + dtIsList.Rows[j]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id=" + HttpUtility.UrlEncode(dr[dtIsList.Rows[j]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id"].ToString()) + "\">" + HttpUtility.HtmlEncode(dr[dtIsList.Rows[j]["Content"].ToString().Split(',')[2].Split('=')[1]].ToString()) + "</a>");

                        }
                        if (dtIsList.Rows[j]["Content"].ToString().Split(',')[9].Split('=')[1].ToLower() == "true")
                        {

                            // The dash before the third link is added only when the second-level
                            // link was shown.
                            if (dtIsList.Rows[j]["Content"].ToString().Split(',')[8].Split('=')[1].ToLower() == "true")
                                fields.Append("-");

                            fields.Append("<a href=\"InfoList.aspx?FormId=" + FormId + "&" + dtIsList.Rows[j]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id=" + HttpUtility.UrlEncode(dr[dtIsList.Rows[j]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id"].ToString()) + "\">" + HttpUtility.HtmlEncode(dr[dtIsList.Rows[j]["Content"].ToString().Split(',')[4].Split('=')[1]].ToString()) + "</a>");

                        }
                        fields.Append("</td>");
                        break;
                    default:
                        // Any other field type is shown as truncated encoded text with the full
                        // value in the tooltip.
                        fields.Append("<td title=\"" + D.Common.Function.Encode(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()) + "\">" + D.Common.Function.SubStrByByte(D.Common.Function.Encode(dr[dtIsList.Rows[j]["Name"].ToString()].ToString()), 50) + "</td>");
                        break;
                }
            }

            Literal liHead = e.Item.FindControl("lit_item") as Literal;
            liHead.Text = fields.ToString();

        }
    }

    /// <summary>
    /// The delete right is checked before any command is handled, then the list is rebound so the
    /// removed row disappears.
    /// </summary>
    protected void RepModelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (!bllPowerGroup.GetFormPower(FormId, PowerId, GetModelPowerType.Delete))
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>你所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // The argument is converted before the command name is checked, so every command on this
        // repeater needs an integer argument.
        int dataid = System.Convert.ToInt32(e.CommandArgument);
        if (e.CommandName.ToLower() == "delete")
        {            
            bllInfo.DeleteInfo(modelForm.TableName, "Id", dataid);
        }

        FormDataBind();
    }
    /// <summary>
    /// Joins the ids of checked rows with commas, e.g. "3,7,12", or returns an empty string when
    /// nothing is checked.
    /// </summary>
    private string GetIdStr()
    {
        string val = string.Empty;
        if (RepModelList.Items.Count > 0)
        {
            for (int i = 0; i < RepModelList.Items.Count; i++)
            {
                if (((CheckBox)RepModelList.Items[i].FindControl("CheckBox1")).Checked)
                {
                    val += ((Label)RepModelList.Items[i].FindControl("InfoId")).Text + ",";
                }
            }
        }
        if (val.EndsWith(","))
            val = val.Substring(0, val.Length - 1);
        return val;
    }

    /// <summary>
    /// Bulk delete of the checked rows, after the same delete-right check as single delete.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (!bllPowerGroup.GetFormPower(FormId, PowerId, GetModelPowerType.Delete))
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>你所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");



        string val = GetIdStr();
        if (val.Length == 0)
        {
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        else
        {
            try
            {
                // With DelInfoImage on, records are deleted one at a time by id and a failure on
                // one id is swallowed so the rest still run; otherwise the whole id list goes to
                // DeleteInfo in one call.
                if (modelSite.DelInfoImage)
                {
                    foreach (string entries in val.Split(','))
                    {
                        try
                        {
                            bllInfo.DeleteInfo(modelForm.TableName, "Id", int.Parse(entries));
                        }
                        catch
                        { }
                    }
                }
                else
                    bllInfo.DeleteInfo(modelForm.TableName, "Id", GetIdStr());
                // The success message is shown once the deletion step returns, including the
                // per-id path where single failures were swallowed.
                D.Common.Function.AdminMsg(ShowMsg.Success, "<li>成功删除选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
            }
            catch (Exception ex)
            {
                D.Common.Function.AdminMsg(ShowMsg.Error, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
    }
    #region 模糊搜索
    /// <summary>
    /// Fills the search drop-down with alias as text and field name as value, so the chosen value
    /// is a column name.
    /// </summary>
    private void BindListSearch()
    {
        DataTable dt = bllForm.GetListSearch(FormId);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
            }
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string filedName = DropFieldName.SelectedValue;
        // Id searches must be numeric because the filter on the Id column uses exact match.
        if (filedName.ToLower() == "id" && !D.Common.Function.CheckNumber(txtKeywords.Text.Trim()))
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>按Id查询请输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // Search redirects to a field=keyword URL, which FormDataBind then turns into a filter.
        Response.Redirect("InfoList.aspx?FormId=" + FormId + "&" + filedName + "=" + D.Common.Function.UrlEncode(txtKeywords.Text.Trim()));

    }
    #endregion
    #region 导出Excel
    /// <summary>
    /// Rows from the latest FormDataBind call, read by both export handlers.
    /// </summary>
    DataTable dtExcelInfo;

    /// <summary>
    /// Exports the rows of the current page with the current filter, after rebinding so dtExcelInfo
    /// is filled on this postback.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        FormDataBind();
        try
        {
            string fileName = bllExcel.Export(bllExcel.ExcelTable(dtExcelInfo, modelForm.TableName));
            string filepath = D.Common.Param.ApplicationRootPath + "/common/excel/" + fileName + ".xls";
            // The path is shown to the admin and passed to down.aspx as the download link.
            D.Common.Function.AdminMsg(ShowMsg.Success, "<li>成功导出Excel</li><li>" + filepath + "</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='down.aspx?filepath=" + filepath + "' target='_blank'>立即下载</a></li>", false);
        }
        catch (Exception ex)
        {
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        // A page size of 1000000 makes the single bound page hold the whole filtered result, up to
        // that count, for the export.
        Pager.PageSize = 1000000;
        FormDataBind();
        try
        {
            string fileName = bllExcel.Export(bllExcel.ExcelTable(dtExcelInfo, modelForm.TableName));
            string filepath = D.Common.Param.ApplicationRootPath + "/common/excel/" + fileName + ".xls";
            D.Common.Function.AdminMsg(ShowMsg.Success, "<li>成功导出Excel</li><li>" + filepath + "</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='down.aspx?filepath=" + filepath + "' target='_blank'>立即下载</a></li>", false);
        }
        catch (Exception ex)
        {
            D.Common.Function.AdminMsg(ShowMsg.Error, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion
}
