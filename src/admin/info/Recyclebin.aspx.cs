/*
 * Lists the records of one information model whose IsDelete flag is true and lets an administrator
 * restore or permanently delete them, one at a time or by checkbox selection, search them and
 * export them to Excel. Page_Load runs on every request, including postbacks, and resolves
 * ModelId, PowerId, the page index P, the model and the list-visible fields before any handler
 * runs. ModelDataBind turns the URL's query string into a where string of
 * "Field[type](op)value@and;" clauses, pages the result through D.Common.Pager and AspNetPager,
 * and keeps the bound rows in dtExcelInfo for the export buttons. The search button does not
 * filter directly: it redirects with a Name=value pair that ModelDataBind parses on the next
 * request.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using D.Common;

public class admin_info_Recyclebin : System.Web.UI.Page
{
    /// <summary>
    /// Controls declared in the page markup; ASP.NET assigns them by matching ID.
    /// </summary>
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Literal LitModelName;
    protected ScriptManager ScriptManager1;
    protected Repeater RepModelList;
    protected Wuqi.Webdiyer.AspNetPager Pager;
    protected DropDownList DropFieldName;
    protected TextBox txtKeywords;
    protected Button Button3;
    protected Button Button2;
    protected Button Button1;
    protected Button Button4;
    protected Button Button5;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    public admin_info_Recyclebin() { }
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    /// <summary>
    /// Replaced in Page_Load by the model for ModelId; every handler reads its TableName, so it
    /// must be loaded before any binding or command runs.
    /// </summary>
    protected D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// One-based page index taken from the "P" query parameter; stays 1 when the parameter is
    /// missing or not an integer.
    /// </summary>
    int P = 1;
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    /// <summary>
    /// Fields marked visible in the list, reloaded on every request so that rebinding after a
    /// postback command still has the column definitions.
    /// </summary>
    DataTable dtIsList = new DataTable();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_Excel bllExcel = new D.BLL.B_Excel();
    D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
    /// <summary>
    /// Stays 0 when "ModelId" is missing or not an integer; the permission check and model lookup
    /// then run with 0.
    /// </summary>
    int ModelId = 0;
    int PowerId = 0;
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)(this.Context.Profile); }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check comes before GetLoginModel so the admin model is read only for a
        // logged-in session.
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        modelSite = bllSite.GetModel();
        if (!String.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = Int32.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        // A custom power on the admin overrides the group id as the key for every later permission
        // and auditing lookup.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower) PowerId = modelAdmin.PowerId;
        // Same GetModelPower call the delete paths make, but with 0 as the third argument instead
        // of 3.
        if (!bllPowerGroup.GetModelPower(ModelId, PowerId, 0)) D.Common.Function.AdminMsg(0, "<li>您所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!String.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = Int32.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null) D.Common.Function.AdminMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        dtIsList = bllField.GetIsList(modelInfoModel.TableName); //输出在列表页可见的字段
        // Styling, the model name, the first binding and the search dropdown are set only on the
        // first request; postback handlers call ModelDataBind themselves.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LitModelName.Text = modelInfoModel.ModelName;
            ModelDataBind();
            BindListSearch();
        }
    }
    //绑定模型信息
    void ModelDataBind()
    {
        // All fields of the model's table; dvFieldName is refiltered by Name to find each query
        // parameter's FieldData, Content and DataType.
        DataTable dtFieldName = bllField.GetList(modelInfoModel.TableName);
        DataView dvFieldName = new DataView(dtFieldName);
        StringBuilder strWhere = new StringBuilder();
        // The first clause limits the list to rows whose IsDelete bit is true; every clause ends
        // with the "@and;" connector.
        strWhere.Append("IsDelete[bit](=)True@and;");

        //根据筛选条件加入查询条件
        string[] strArrWhere = null;
        string[] strArrWhereSplit = null;
        // Filters are read from the raw text after the first '?', split on '&' and then on '='.
        string strSplitWhere = Request.Url.ToString();
        string strSplitUrl = strSplitWhere.Split('?')[1];

        if (strSplitUrl.Length > 0)
        {
            DataTable dt = new DataTable();
            DataView dv = new DataView();
            strArrWhere = strSplitUrl.Split('&');
            foreach (string str in strArrWhere)
            {
                strArrWhereSplit = str.Split('=');
                // ModelId and P only route and page, so they add no clause. Example:
                // ?ModelId=3&P=2&Title=abc yields a clause for Title only.
                if (strArrWhereSplit[0].ToLower() != "modelid" && strArrWhereSplit[0].ToLower() != "p")
                {
                    if (strArrWhereSplit[0].ToLower() == "id")
                    {
                        // Example: ?Id=5 appends "Id[int](=)5@and;" and skips the field lookup.
                        strWhere.Append("Id[int](=)" + strArrWhereSplit[1].ToString() + "@and;");
                        continue;
                    }
                    // A parameter that matches no field Name adds nothing to the where string.
                    dvFieldName.RowFilter = "Name='" + strArrWhereSplit[0] + "'";
                    if (dvFieldName.Count > 0)
                    {
                        switch (dvFieldName[0]["FieldData"].ToString().ToLower())
                        {
                            case "radio":
                                // The sixth comma-separated entry of Content, after its '=', picks
                                // the mode: "1" matches Name_Id against the child ids from
                                // GetChildId, "2" matches it exactly, and any other value adds no
                                // clause. Example: mode "2", DataType int, ?Category=7 gives
                                // "Category_Id[int](=)7@and;".
                                string str1 = dvFieldName[0]["Content"].ToString().Split(',')[5].Split('=')[1];
                                switch (str1)
                                {
                                    case "1":
                                        strWhere.Append(strArrWhereSplit[0] + "_Id[" + dvFieldName[0]["DataType"] + "](in)" + bllColumn.GetChildId(int.Parse(strArrWhereSplit[1].ToString()), true, false) + "@and;");
                                        break;
                                    case "2":
                                        strWhere.Append(strArrWhereSplit[0] + "_Id[" + dvFieldName[0]["DataType"] + "](=)" + strArrWhereSplit[1].ToString() + "@and;");
                                        break;
                                }
                                break;
                            case "erlink":
                                // For erlink the filtered column name comes from the third Content
                                // entry, for sanlink from the fifth; both match the child ids of
                                // the given number.
                                strWhere.Append(dvFieldName[0]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id[" + dvFieldName[0]["DataType"] + "](in)" + bllColumn.GetChildId(int.Parse(strArrWhereSplit[1].ToString()), true, false) + "@and;");
                                break;
                            case "sanlink":
                                strWhere.Append(dvFieldName[0]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id[" + dvFieldName[0]["DataType"] + "](in)" + bllColumn.GetChildId(int.Parse(strArrWhereSplit[1].ToString()), true, false) + "@and;");
                                break;
                            case "color":
                            case "bit":
                                // Color and bit fields match exactly; every other field type falls
                                // to the default "like" operator.
                                strWhere.Append(strArrWhereSplit[0] + "[" + dvFieldName[0]["DataType"] + "](=)" + strArrWhereSplit[1].ToString() + "@and;");
                                break;
                            default:
                                strWhere.Append(strArrWhereSplit[0] + "[" + dvFieldName[0]["DataType"] + "](like)" + strArrWhereSplit[1].ToString() + "@and;");
                                break;
                        }
                    }
                }
            }
            dt.Clear();
            dt.Dispose();
            dv.Dispose();
        }
        dvFieldName.RowFilter = "Name='Auditing'";
        // The Auditing clause has no trailing connector and caps the level at GetModelAuditing for
        // this model and power.
        if (dvFieldName.Count > 0) strWhere.Append("Auditing[int](<=)" + bllPowerGroup.GetModelAuditing(ModelId, PowerId));
        dtFieldName.Clear();
        dtFieldName.Dispose();
        dvFieldName.Dispose();
        // Drops the last five characters ("@and;") so the string does not end on a connector.
        // Example: "IsDelete[bit](=)True@and;" becomes "IsDelete[bit](=)True".
        if (strWhere.ToString().EndsWith("@and;")) strWhere.Remove(strWhere.Length - 5, 5);
        if (strWhere.ToString().EndsWith("@and});")) strWhere.Remove(strWhere.Length - 5, 5);

        // The converted where clause is passed to GetPage and RecordCount, while page.strWhere is
        // left empty.
        DataTable dtPage = page.GetWhereTable(strWhere.ToString());

        page.tableName = modelInfoModel.TableName;
        page.Id = "Id";
        page.strWhere = "";
        // Page size follows the pager control, so raising Pager.PageSize before calling here
        // enlarges the bound page.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        // Kept in a field so the export buttons can reuse exactly the rows bound here.
        dtExcelInfo = page.GetPage(dtPage);
        RepModelList.DataSource = dtExcelInfo;
        RepModelList.DataBind();
        Pager.RecordCount = page.RecordCount(dtPage);
        Pager.CurrentPageIndex = P;
        // Shows current page / page count, total records and page size, computed after RecordCount
        // is set.
        Pager.CustomInfoHTML = String.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        dtPage.Clear();
        dtPage.Dispose();
    }
    //列表
    protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        //表头
        if (e.Item.ItemType == ListItemType.Header)
        {
            // One header cell per list-visible field, in the same dtIsList order the item cells
            // use.
            StringBuilder sbField = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                sbField.Append("<td>" + dtIsList.Rows[i]["Alias"].ToString() + "</td>");
            }
            (e.Item.FindControl("lit_head") as Literal).Text=sbField.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            int InfoId = Int32.Parse((e.Item.FindControl("InfoId") as Label).Text);
            // Cell values are read from this row by each field's Name.
            DataRow dr = (e.Item.DataItem as DataRowView).Row;
            StringBuilder sbItem = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                switch (dtIsList.Rows[i]["FieldData"].ToString().ToLower())
                {
                    case "date":
                        try
                        {
                            // The date format is the second comma-separated Content entry after
                            // its '='; any failure (empty value, bad date, missing entry) falls
                            // back to the raw text.
                            sbItem.Append("<td>" + Convert.ToDateTime(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()).ToString(dtIsList.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1]) + "</td>");
                        }
                        catch
                        {
                            sbItem.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                        }
                        break;
                    case "bit":
                        try
                        {
                            // GetStyleTrue renders the bit value; any exception shows the raw text
                            // instead.
                            sbItem.Append("<td>" + Function.GetStyleTrue(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                        }
                        catch
                        {
                            sbItem.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                        }
                        break;
                    case "text":
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            case "userid":
                                try
                                {
                                    // Links to the user's edit page using the user's own ModelId;
                                    // a non-numeric UserId or a failed lookup leaves a plain id.
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    sbItem.Append("<td><a href=\"../user/SetUser.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + dr["UserId"].ToString() + "\">" + dr["UserId"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    sbItem.Append("<td>" + dr["UserId"].ToString() + "</td>");
                                }
                                break;
                            case "username":
                                try
                                {
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    // Same fallback as UserId: the name becomes plain text when
                                    // the user cannot be resolved.
                                    sbItem.Append("<td><a href=\"../user/User_" + modelUser.ModelId + ".aspx?UserId=" + modelUser.UserId + "\">" + dr["UserName"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    sbItem.Append("<td>" + dr["UserName"].ToString() + "</td>");
                                }
                                break;
                            default:
                                // The value is encoded, shown cut by SubStrByByte to 50, with the
                                // full encoded text kept in the title.
                                sbItem.Append("<td title=\"" + D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + D.Common.Function.SubStrByByte(D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                                break;
                        }
                        break;
                    case "radio":
                        // Links to infolist.aspx with the Name=Name_Id pair, the form
                        // ModelDataBind reads as a radio filter.
                        sbItem.Append("<td><a href='infolist.aspx?ModelId=" + ModelId + "&" + dtIsList.Rows[i]["Name"].ToString() + "=" + dr[dtIsList.Rows[i]["Name"].ToString() + "_Id"].ToString() + "'>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</a></td>");
                        break;
                    case "system":
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            case "auditing":
                                // Auditing values are rendered through GetAuditing rather than
                                // shown raw.
                                sbItem.Append("<td>" + bllCommon.GetAuditing(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                                break;
                            default:
                                sbItem.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                                break;
                        }
                        break;
                    default:
                        sbItem.Append("<td title=\"" + D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + D.Common.Function.SubStrByByte(D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                        break;
                }
            }
            (e.Item.FindControl("lit_item") as Literal).Text=sbItem.ToString();
        }
    }
    protected void RepModelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument carries the record Id; Convert.ToInt32 throws if it is not numeric.
        int Id = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                if (!bllPowerGroup.GetModelPower(ModelId, PowerId, 3))
                {
                    D.Common.Function.AdminMsg(0, "<li>您所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    break;
                }
                // Expanded-table content is removed before the main row, the same order Button2
                // uses per id.
                bllExpandField.DeleteExpandTableContent(modelInfoModel, Id);
                bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", Id);
                break;

            //恢复操作
            case "rcycle":
                // Same RecycleInfo call with false that Button1 makes for each selected id.
                bllInfo.RecycleInfo(modelInfoModel.TableName, Id, false);
                break;
        }
        // Rebinds after either command so the list reflects the change, on page P from the URL.
        ModelDataBind();
    }
    /// <summary>
    /// Joins the InfoId labels of checked rows with commas; returns an empty string when none are
    /// checked. Example: rows 4 and 9 checked give "4,9".
    /// </summary>
    private string GetIdStr()
    {
        string strId = string.Empty;
        if (RepModelList.Items.Count > 0)
        {
            for (int i = 0; i < RepModelList.Items.Count; i++)
            {
                if (((CheckBox)RepModelList.Items[i].FindControl("CheckBox1")).Checked)
                {
                    strId += ((Label)RepModelList.Items[i].FindControl("InfoId")).Text + ",";
                }
            }
        }
        if (strId.EndsWith(",")) strId = strId.Substring(0, strId.Length - 1);
        return strId;
    }
    //删除选中
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (!bllPowerGroup.GetModelPower(ModelId, PowerId, 3)) D.Common.Function.AdminMsg(0, "<li>您所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string strId = GetIdStr();
        if (strId.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            // Deletes id by id when the site's DelInfoImage is set or the table has an ExpandField
            // column; each id has its own try, so one failure does not stop the rest.
            if (modelSite.DelInfoImage|| bllField.GetOneField(modelInfoModel.TableName, "ExpandField") != null)
            {
                string[] StrArr = strId.Split(',');
                for (int i = 0; i < StrArr.Length; i++)
                {
                    try
                    {
                        bllExpandField.DeleteExpandTableContent(modelInfoModel, int.Parse(StrArr[i]));
                        bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", int.Parse(StrArr[i]));
                    }
                    catch { }
                }
            }
            else
            {
                // Otherwise one DeleteInfo call takes the whole comma-separated id list.
                bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", GetIdStr());
            }
            D.Common.Function.AdminMsg(1, "<li>成功删除选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception err)
        {
            D.Common.Function.AdminMsg(0, "<li>" + err.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    private void BindListSearch()
    {
        // Each searchable field adds an option with Alias as text and Name as value; Button3 puts
        // that Name into the URL for ModelDataBind to match.
        DataTable dt = bllInfoModel.GetListSearch(ModelId);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                DropFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
            }
        }
    }

    //查询按钮
    protected void Button3_Click(object sender, EventArgs e)
    {
        string strFieldName = DropFieldName.SelectedValue;
        if (strFieldName.ToLower() == "id" && !Function.CheckNumber(txtKeywords.Text.Trim())) D.Common.Function.AdminMsg(0, "<li>按Id查询请输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Example: Title and "abc" redirect to Recyclebin.aspx?ModelId=3&Title=abc; P is omitted,
        // so results start on page 1.
        Response.Redirect("Recyclebin.aspx?ModelId=" + ModelId + "&" + strFieldName + "=" + D.Common.Function.UrlEncode(txtKeywords.Text.Trim()));
    }
    /// <summary>
    /// Filled only by ModelDataBind; fields reset on every request, so each export rebinds first.
    /// </summary>
    DataTable dtExcelInfo;
    //导出Excel当前记录
    protected void Button4_Click(object sender, EventArgs e)
    {
        ModelDataBind();
        try
        {
            string strExcelPath = bllExcel.Export(dtExcelInfo);
            // Export returns a name that is shown under /common/excel/ with an .xls extension.
            D.Common.Function.AdminMsg(1, "<li>成功导出Excel</li><li>/common/excel/" + strExcelPath + ".xls</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception err)
        {
            D.Common.Function.AdminMsg(0, "<li>" + err.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    //导出Excel所有记录
    protected void Button5_Click(object sender, EventArgs e)
    {
        // A page size of one million makes the single bound page hold up to that many rows for the
        // export.
        Pager.PageSize = 1000000;
        ModelDataBind();
        try
        {
            string strExcelPath = bllExcel.Export(dtExcelInfo);
            D.Common.Function.AdminMsg(1, "<li>成功导出Excel</li><li>/common/excel/" + strExcelPath + ".xls</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception err)
        {
            D.Common.Function.AdminMsg(0, "<li>" + err.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    //恢复选中
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strId = GetIdStr();
        if (strId.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            // Each id is restored in its own try, so one bad id does not stop the others.
            string[] StrArr = strId.Split(',');
            for (int i = 0; i < StrArr.Length; i++)
            {
                 try
                 {
                     bllInfo.RecycleInfo(modelInfoModel.TableName,int.Parse(StrArr[i]),false);                 
                 }
                 catch { }               
            }
            D.Common.Function.AdminMsg(1, "<li>成功删除选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception err)
        {
            D.Common.Function.AdminMsg(0, "<li>" + err.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
