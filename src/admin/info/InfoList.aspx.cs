/*
 * Admin list page for the records of one content model. Page_Load resolves the model, permissions,
 * page number and sort order from the query string. ModelDataBind turns the remaining query
 * parameters into a filter string for the shared Pager and binds one page of rows.
 * RepModelList_ItemDataBound renders one cell per list field, and those cells link back to this
 * page with extra filter parameters built by FilterUrlParam. The button handlers act on the rows
 * checked in the repeater, which GetIdStr collects: they generate pages, delete, audit, copy,
 * export, reindex, or redirect to batch pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using D.BLL;
using D.Model;
using System.Text;
using System.Text.RegularExpressions;
using D.Common;

public partial class admin_info_InfoList : System.Web.UI.Page
{
    public admin_info_InfoList()
    {
    }

    /// <summary>
    /// Filled in Page_Load with the logged-in admin, whose GroupId, PowerId, IsCustomPower,
    /// IsMyData and AdminId drive the permission checks and the filters.
    /// </summary>
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private M_Admin modelAdmin = new M_Admin();

    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    /// <summary>
    /// Model chosen by the ModelId query parameter; its TableName is the table that every query,
    /// delete and index call on this page works against.
    /// </summary>
    protected D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    /// <summary>
    /// Shared paging helper: ModelDataBind sets its table, key, order, page size and index before
    /// fetching rows and counting records.
    /// </summary>
    private D.Common.Pager page = new D.Common.Pager();

    /// <summary>
    /// Stays 0 when the ModelId parameter is absent or not a number, because the parse error is
    /// swallowed.
    /// </summary>
    private int ModelId;
    /// <summary>
    /// One-based page index; defaults to 1 when P is missing or does not parse.
    /// </summary>
    private int P = 1;
    /// <summary>
    /// Permission key passed to the power-group checks: the admin's group id, or the admin's own
    /// PowerId when custom power is set.
    /// </summary>
    private int PowerId;

    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    private D.Model.M_Site modelSite = new M_Site();
    private D.BLL.B_Site bllSite = new B_Site();
    private D.BLL.B_Create bllCreate = new B_Create();
    private D.BLL.B_User bllUser=new B_User();
    private D.Model.M_User modelUser=new M_User();
    private D.BLL.B_Model bllModel=new B_Model();
    private D.BLL.B_InsertWeb bllInsertWeb=new B_InsertWeb();
    private D.BLL.B_PowerGroup bllPowerGroup=new B_PowerGroup();
    private D.BLL.B_Common bllCommon=new B_Common();
    private D.BLL.B_Column bllColumn=new B_Column();
    private D.BLL.B_Excel bllExcel=new B_Excel();

    private D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
    /// <summary>
    /// Sort clause from the query string, kept only if it passes the pattern check in Page_Load;
    /// otherwise filled from the model's stored default in ModelDataBind.
    /// </summary>
    private string Order = string.Empty;
    /// <summary>
    /// Fields flagged to show in the list, in display order; the header and item cells are built
    /// from the same rows, so the columns stay aligned.
    /// </summary>
    private DataTable dtIsList = new DataTable();
    /// <summary>
    /// Rows of the last bound page, kept so the Excel export handlers can reuse what ModelDataBind
    /// just fetched.
    /// </summary>
    private DataTable dtExcelInfo;
    /// <summary>
    /// Audit level this permission key may see and set: the list filter keeps rows with Auditing at
    /// or below it, and the audit button writes it.
    /// </summary>
    private int Auditing;
    private D.BLL.B_SiteLucene bllSiteLucene = new D.BLL.B_SiteLucene();
    private D.BLL.B_Dictionary bllDictionary = new B_Dictionary();
    /// <summary>
    /// Raw query string after '?', for example "ModelId=3&amp;P=2&amp;Title=abc"; ModelDataBind and
    /// FilterUrlParam split it on '&amp;' and '='.
    /// </summary>
    private string urlParam = string.Empty;

    /// <summary>
    /// Runs on every request, postbacks included, so the permission, model and list-field lookups
    /// are refreshed before any button handler uses them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        modelSite = bllSite.GetModel();
        // Takes the text after the first '?'; the list filters and every generated link depend on
        // this string.
        urlParam = Request.Url.ToString().Split('?')[1];
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }

        }
        if (!string.IsNullOrEmpty(Request.QueryString["Order"]))
        {
            try
            {
                // Only a single word, optionally followed by a space and asc or desc, is accepted:
                // "Hits desc" passes, while "Hits desc,Id" or anything with symbols is ignored and
                // leaves Order empty.
                if (Regex.IsMatch(Request.QueryString["Order"], @"^\w+( (asc|desc))?$", RegexOptions.IgnoreCase))
                    Order = Request.QueryString["Order"];
            }
            catch
            {
            }

        }
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower)
            PowerId = modelAdmin.PowerId;
        // Read before the view check so that ModelDataBind and Button6_Click can use the audit
        // level.
        Auditing = bllPowerGroup.GetModelAuditing(ModelId, PowerId);
        // Permission index 0 is checked here with the no-view-permission message; the delete paths
        // check index 3.
        if (!bllPowerGroup.GetModelPower(ModelId, PowerId, 0))
            D.Common.Function.AdminMsg(0, "<li>您所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch
            {
            }

        }

        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            D.Common.Function.AdminMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // Loaded outside the IsPostBack block because item data binding runs again whenever a
        // handler calls ModelDataBind after a postback.
        dtIsList = bllField.GetIsList(modelInfoModel.TableName);
        if (!this.Page.IsPostBack)
        {
            // Points the page's stylesheet link at the skin folder named by the current CSS
            // setting.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            //注册Ajax
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_InfoModel));

            LitModelName.Text = modelInfoModel.ModelName;

            // Order of the calls matters little except that ModelDataBind needs ModelId, Order, P
            // and Auditing, which were all set above.
            BindOrderList();
            ModelDataBind();
            BindSelectSearch();
            BindListSearch();
        }
    }

    //绑定数据
    private void ModelDataBind()
    {
        // All fields of the model's table; the DataView over it is re-filtered by name to look up
        // each query parameter's field type.
        DataTable dt = bllField.GetList(modelInfoModel.TableName);
        DataView dv = new DataView(dt);

        StringBuilder sbWhere = new StringBuilder();

        // When the table has an IsDelete column, rows in the recycle bin are hidden by requiring
        // IsDelete to be False.
        if (bllField.GetOneField(modelInfoModel.TableName, "IsDelete") != null)//回收站
            sbWhere.Append("IsDelete[bit](=)False@and;");

        // Admins limited to their own data (IsMyData == 1) see only rows whose AdminId is theirs,
        // if the table has that column.
        if (modelAdmin.IsMyData == 1 && bllField.GetOneField(modelInfoModel.TableName, "AdminId") != null)
            sbWhere.Append("AdminId[int](=)" + modelAdmin.AdminId + "@and;");


        if (urlParam.Length > 0)
        {
            var param = urlParam.Split('&');
            string[] paramStr = null;
            foreach (string s in param)
            {
                paramStr = s.Split('=');
                // ModelId, P and Order are handled in Page_Load and are never used as filters; the
                // comparison ignores case.
                if (paramStr[0].ToLower() == "modelid" || paramStr[0].ToLower() == "p" || paramStr[0].ToLower() == "order")
                    continue;
                else if (paramStr[0].ToLower() == "id")
                    sbWhere.Append("Id[int](=)" + int.Parse(paramStr[1].ToString()) + "@and;");
                else
                {
                    // A col parameter first triggers the column's list permission check for the
                    // admin's group, then continues below like any other parameter.
                    if (paramStr[0].ToLower() == "col")
                    {
                        D.Model.M_Column colModel = new D.Model.M_Column();
                        colModel = bllColumn.GetModel(int.Parse(paramStr[1].ToString()));
                        if (!bllColumn.getColumnAddData(colModel.AdminAddData, modelAdmin.GroupId, "list"))
                            D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无信息管理权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    }
                    // Looks up the parameter name among the table's fields; a match decides how
                    // the value is compared according to the field's FieldData kind.
                    dv.RowFilter = "Name='" + paramStr[0] + "'";
                    if (dv.Count > 0)
                    {
                        switch (dv[0]["FieldData"].ToString().ToLower())
                        {
                            case "radio":
                                // The sixth comma-separated entry of Content, taken after its '=',
                                // picks the mode: "1" filters Name_Id with "in" over the id list
                                // returned by GetChildId, and "2" filters Name_Id for equality
                                // with the value. Any other value adds no clause.
                                switch (dv[0]["Content"].ToString().Split(',')[5].Split('=')[1])
                                {
                                    case "1":
                                        sbWhere.Append(paramStr[0] + "_Id[" + dv[0]["DataType"] + "](in)" + bllColumn.GetChildId(int.Parse(paramStr[1].ToString()), true, false) + "@and;");
                                        break;
                                    case "2":
                                        sbWhere.Append(paramStr[0] + "_Id[" + dv[0]["DataType"] + "](=)" + D.Common.Function.Filter(paramStr[1].ToString()) + "@and;");
                                        break;
                                }
                                break;
                            case "erlink":
                            case "sanlink":
                                // erlink and sanlink fields always compare their Name_Id column as
                                // an int.
                                sbWhere.Append(dv[0]["Name"].ToString() + "_Id[int](=)" + D.Common.Function.Filter(paramStr[1].ToString()) + "@and;");
                                break;
                            case "color":
                                sbWhere.Append(paramStr[0] + "[" + dv[0]["DataType"] + "](=)" + D.Common.Function.Filter(paramStr[1].ToString()) + "@and;");
                                break;
                            case "bit":
                                // Only the value "1" means True; any other value, including "0" or
                                // "yes", filters for False.
                                if (paramStr[1].ToString() == "1")
                                    sbWhere.Append(paramStr[0] + "[" + dv[0]["DataType"] + "](=)True@and;");
                                else
                                    sbWhere.Append(paramStr[0] + "[" + dv[0]["DataType"] + "](=)False@and;");
                                break;
                            case "table":
                                sbWhere.Append(paramStr[0] + "[" + dv[0]["DataType"] + "](like)" + D.Common.Function.Filter(paramStr[1].ToString()) + "@and;");
                                break;
                            default:
                                switch (dv[0]["DataType"].ToString().ToLower())
                                {
                                    case "int":
                                        sbWhere.Append(paramStr[0] + "[int](=)" + D.Common.Function.Filter(paramStr[1].ToString()) + "@and;");
                                        break;
                                    default:
                                        // Values of non-int fields are URL-decoded before
                                        // filtering, so a search such as Title=a%20b matches "a b"
                                        // with like.
                                        sbWhere.Append(paramStr[0] + "[" + dv[0]["DataType"] + "](like)" + D.Common.Function.Filter(D.Common.Function.UrlDecode(paramStr[1].ToString())) + "@and;");
                                        break;
                                }
                                break;
                        }

                    }
                    else if (Regex.IsMatch(paramStr[0], @"^\w+$"))

                        if (paramStr[0].EndsWith("_Id"))
                            sbWhere.Append(paramStr[0] + "[int](=)" + D.Common.Function.Filter(paramStr[1].ToString()) + "@and;");
                        else
                            sbWhere.Append(paramStr[0] + "[nvarchar](like)" + D.Common.Function.Filter(paramStr[1].ToString()) + "@and;");
                }
            }
        }
        // The Auditing clause is appended last and without the "@and;" separator, so it closes the
        // filter. When the table has no Auditing field, the audit button is hidden.
        dv.RowFilter = "Name='Auditing'";
        if (dv.Count > 0)
            sbWhere.Append("Auditing[int](<=)" + Auditing);
        else
            ButAuditing.Visible = false;

        dt.Clear();
        dt.Dispose();
        dv.Dispose();
        // Removes the trailing "@and;" left by the last clause when no Auditing clause closed the
        // string.
        if (sbWhere.ToString().EndsWith("@and;")) sbWhere.Remove(sbWhere.Length - 5, 5);
        if (sbWhere.ToString().EndsWith("@and});")) sbWhere.Remove(sbWhere.Length - 7, 7);
        DataTable where = page.GetWhereTable(sbWhere.ToString());
        page.tableName = modelInfoModel.TableName;
        page.Id = "Id";
        // Filtering goes only through the where table built above, so the plain-text where string
        // is left empty.
        page.strWhere = "";
        // An explicit order other than id gets ",id desc" as a tie-breaker: "Hits desc" becomes
        // "Hits desc,id desc".
        if (Order.Length > 0)
            if (Order.ToLower() != "id desc" && Order.ToLower() != "id asc")
                page.strOrder = Order + ",id desc";
            else
                page.strOrder = Order;

        else
        {
            // With no order in the URL, the model's stored default is used, URL-decoded; a stored
            // "0" means no explicit order.
            Order = D.Common.Function.UrlDecode(bllInfoModel.GetSplitInfo("Order", 0, modelInfoModel.Charge));
            if (Order == "0")
                page.strOrder = "";
            else
                page.strOrder = Order;
        }
        // Page size comes from the pager control, which is why Button5_Click can enlarge it before
        // calling this method.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        // GetPage serves the default id-descending or unordered case; any other order, "id asc"
        // included, goes through GetPageCreate.
        if (Order.Length == 0 || Order.ToLower() == "id desc" || Order == "0")
            dtExcelInfo = page.GetPage(where);
        else
            dtExcelInfo = page.GetPageCreate(where);
        RepModelList.DataSource = dtExcelInfo;
        RepModelList.DataBind();


        // The count runs on the same where table, so the pager total matches the filtered list.
        Pager.RecordCount = page.RecordCount(where);
        Pager.CurrentPageIndex = P;
        // Shows the current page, the page count, the record total and the page size.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        where.Clear();
        where.Dispose();
    }

    //绑定排序列表
    private void BindOrderList()
    {
        DataTable dt = bllField.GetOrderList(modelInfoModel.TableName);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropOrder.Items.Add(new ListItem("按" + dt.Rows[i]["Alias"].ToString() + "降序", dt.Rows[i]["Name"].ToString() + " desc"));
            DropOrder.Items.Add(new ListItem("按" + dt.Rows[i]["Alias"].ToString() + "升序", dt.Rows[i]["Name"].ToString() + " asc"));
        }
    }

    //绑定快速搜索
    private void BindSelectSearch()
    {
        DataTable dt = new DataTable();
        dt = bllInfoModel.GetListSelectSearch(ModelId);
        if (dt.Rows.Count == 0)
        {
            SelectSearch.Visible = false;
            return;
        }
        RepSelect.DataSource = dt;
        RepSelect.DataBind();
    }

    /// <summary>
    /// Builds the list HTML: the header row gets one cell per list field, and each data row gets
    /// the same number of cells, rendered according to each field's FieldData kind.
    /// </summary>
    protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)//绑定列表标题
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
                sb.Append("<td>" + dtIsList.Rows[i]["Alias"].ToString() + "</td>");
            (e.Item.FindControl("lit_head") as Literal).Text = sb.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // Record id read from the row's InfoId label, used in the bit-toggle call and element
            // id.
            int id = int.Parse((e.Item.FindControl("InfoId") as Label).Text);
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                switch (dtIsList.Rows[i]["FieldData"].ToString().ToLower())
                {
                    // The date format is the value of the second Content entry; if the value does
                    // not parse as a date or the format is unusable, the raw text is shown
                    // instead.
                    case "date":
                        try
                        {
                            sb.Append("<td>" + DateTime.Parse(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()).ToString(dtIsList.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1]) + "</td>");
                        }
                        catch
                        {
                            sb.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                        }
                        break;
                    // Renders a clickable cell that calls the client-side setBitField with the
                    // table, the key column, the id and the field name. The span id
                    // "bitfield_Name_Id", for example bitfield_IsTop_15, lets the client update
                    // that cell.
                    case "bit":
                        try
                        {
                            sb.Append("<td onclick=\"setBitField('" + modelInfoModel.TableName + "','Id','"+id+"','" + dtIsList.Rows[i]["Name"].ToString() + "')\" style=\"cursor:pointer\" title=\"点击设置\"><span id=\"bitfield_" + dtIsList.Rows[i]["Name"].ToString() + "_"+id+"\">" + D.Common.Function.GetStyleTrue(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</span></td>");
                        }
                        catch
                        {
                            sb.Append("<td onclick=\"setBitField('" + modelInfoModel.TableName + "','Id','"+id+"','" + dtIsList.Rows[i]["Name"].ToString() + "')\" style=\"cursor:pointer\" title=\"点击设置\"><span id=\"bitfield_" + dtIsList.Rows[i]["Name"].ToString() + "_"+id+"\">" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</span></td>");
                        }
                        break;
                    case "text":
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            case "userid":
                                try
                                {
                                    // Looks up the user to build a link to the user edit page; if
                                    // the UserId does not parse or the lookup fails, the plain id
                                    // is shown.
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    sb.Append("<td><a href=\"../user/SetUser.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + dr["UserId"].ToString() + "\">" + dr["UserId"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    sb.Append("<td>" + dr["UserId"].ToString() + "</td>");
                                }
                                break;
                            case "username":
                                try
                                {
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    // Links to the user page for that user's model; on any failure
                                    // the plain user name is shown.
                                    sb.Append("<td><a href=\"../user/User_" + modelUser.ModelId + ".aspx?UserId=" + modelUser.UserId + "\">" + dr["UserName"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    sb.Append("<td>" + dr["UserName"].ToString() + "</td>");
                                }
                                break;
                            default:
                                // Text is encoded, shown cut to 50 bytes by SubStrByByte, with the
                                // full encoded value kept in the title tooltip.
                                sb.Append("<td title=\"" + Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                                break;
                        }
                        break;
                    case "radio":
                        // The link keeps the current parameters minus this field and sets Name to
                        // the row's Name_Id value, which ModelDataBind then filters by that
                        // field's radio mode.
                        sb.Append("<td><a href='infolist.aspx?" + FilterUrlParam(dtIsList.Rows[i]["Name"].ToString()) + dtIsList.Rows[i]["Name"].ToString() + "=" + dr[dtIsList.Rows[i]["Name"].ToString() + "_Id"] + "'>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</a></td>");
                        break;
                    case "system":
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            case "auditing":
                                sb.Append("<td>" + bllCommon.GetAuditing(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                                break;
                            case "iplimit":
                                sb.Append("<td>" + bllCommon.GetIpLimit(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                                break;
                            default:
                                sb.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                                break;
                        }
                        break;
                    // Content entries 5 and 6 are true/false flags for showing the first-level and
                    // second-level parts; the second-level field name is the value of entry 2.
                    // Both parts link back to this list filtered by their _Id column, separated by
                    // "-" when both are shown.
                    case "erlink":
                        sb.Append("<td>");
                        if (dtIsList.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1].ToLower() == "true")
                            sb.Append("<a href=\"infolist.aspx?" + FilterUrlParam(dtIsList.Rows[i]["Name"].ToString()) + dtIsList.Rows[i]["Name"].ToString() + "=" + dr[dtIsList.Rows[i]["Name"].ToString() + "_Id"].ToString() + "\">" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</a>");
                        if (dtIsList.Rows[i]["Content"].ToString().Split(',')[6].Split('=')[1].ToLower() == "true")
                        {
                            if (dtIsList.Rows[i]["Content"].ToString().Split(',')[5].Split('=')[1].ToLower() == "true") sb.Append("-");
                            sb.Append("<a href=\"infolist.aspx?" + FilterUrlParam(dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id") + dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id=" + dr[dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id"].ToString() + "\">" + dr[dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1]].ToString() + "</a>");
                        }
                        sb.Append("</td>");
                        break;
                    // Same pattern with three parts: flags in entries 7, 8 and 9, second-level
                    // name in entry 2, third-level name in entry 4. The "-" before the third part
                    // appears only when the second part's flag is true.
                    case "sanlink":
                        sb.Append("<td>");
                        if (dtIsList.Rows[i]["Content"].ToString().Split(',')[7].Split('=')[1].ToLower() == "true")
                            sb.Append("<a href=\"infolist.aspx?" + FilterUrlParam(dtIsList.Rows[i]["Name"].ToString()) + dtIsList.Rows[i]["Name"].ToString() + "=" + dr[dtIsList.Rows[i]["Name"].ToString() + "_Id"].ToString() + "\">" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</a>");
                        if (dtIsList.Rows[i]["Content"].ToString().Split(',')[8].Split('=')[1].ToLower() == "true")
                        {
                            if (dtIsList.Rows[i]["Content"].ToString().Split(',')[7].Split('=')[1].ToLower() == "true") sb.Append("-");
                            sb.Append("<a href=\"infolist.aspx?" + FilterUrlParam(dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id") + dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id=" + dr[dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id"].ToString() + "\">" + dr[dtIsList.Rows[i]["Content"].ToString().Split(',')[2].Split('=')[1]].ToString() + "</a>");
                        }
                        if (dtIsList.Rows[i]["Content"].ToString().Split(',')[9].Split('=')[1].ToLower() == "true")
                        {
                            if (dtIsList.Rows[i]["Content"].ToString().Split(',')[8].Split('=')[1].ToLower()=="true")sb.Append("-");
                            sb.Append("<a href=\"infolist.aspx?" + FilterUrlParam(dtIsList.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id") + dtIsList.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id=" + dr[dtIsList.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id"].ToString() + "\">" + dr[dtIsList.Rows[i]["Content"].ToString().Split(',')[4].Split('=')[1]].ToString() + "</a>");
                        }
                        sb.Append("</td>");
                        break;
                    // Links by the row's Name_Id value; ModelDataBind handles Name_Id as an int
                    // equality filter when no field has that name.
                    case "table":
                        sb.Append("<td><a href='infolist.aspx?" + FilterUrlParam(dtIsList.Rows[i]["Name"].ToString() + "_Id") + dtIsList.Rows[i]["Name"].ToString() + "_Id=" + dr[dtIsList.Rows[i]["Name"].ToString() + "_Id"] + "'>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</a></td>");
                        break;
                    // Any other kind is shown like plain text: encoded, cut to 50 bytes, full
                    // value in the title.
                    default:
                        sb.Append("<td title=\"" + Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                        break;
                }
            }
            (e.Item.FindControl("lit_item") as Literal).Text = sb.ToString();
        }

    }

    //执行原RepModelList_ItemCommand命令
    protected void RepModelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument must be a record id; a non-numeric argument throws before the command
        // name is checked.
        int Id = Convert.ToInt32(e.CommandArgument);
        // Only the delete command acts, and it needs permission index 3. Tables with an IsDelete
        // column get a recycle-bin move; otherwise expand-table content is removed first, then the
        // row.
        if (e.CommandName.ToLower() == "delete")
        {
            if (!bllPowerGroup.GetModelPower(ModelId, PowerId, 3))
                D.Common.Function.AdminMsg(0, "<li>您所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            else
            {
                if (bllField.GetOneField(modelInfoModel.TableName, "IsDelete") != null)
                    bllInfo.RecycleInfo(modelInfoModel.TableName, Id, true);
                else
                {
                    bllExpandField.DeleteExpandTableContent(modelInfoModel, Id);
                    bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", Id);
                }
                // Search index entries are keyed "ModelId_Id", for example "3_15"; the same key is
                // used by every other delete and reindex path.
                PanGuLuceneHelper.instance.Delete(modelInfoModel.ModelId+"_"+ Id);
            }
        }
        // The list is rebound after any command so the deleted row disappears from the page.
        ModelDataBind();
    }

    //生成所选
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Generates the static page of each checked record; the first failure stops the loop and
        // its message is shown, leaving earlier pages generated.
        string GetIdStr = this.GetIdStr();

        if (GetIdStr.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            string[] tmpInfo = GetIdStr.Split(',');
            for (int i = 0; i < tmpInfo.Length; i++)
                bllCreate.CreateInfoPage(false, this.modelInfoModel, null, bllInfo.GetInfo(modelInfoModel.TableName, "Id", int.Parse(tmpInfo[i])), null);
            D.Common.Function.AdminMsg(1, "<li>成功生成选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception er)
        {
            D.Common.Function.AdminMsg(0, "<li>" + er.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

    }

    //获得选中Id
    private string GetIdStr()
    {
        string Id = string.Empty;
        if (RepModelList.Items.Count > 0)
        {
            for (int i = 0; i < RepModelList.Items.Count; i++)
                if (((CheckBox)RepModelList.Items[i].FindControl("CheckBox1")).Checked)
                    Id += ((Label)RepModelList.Items[i].FindControl("InfoId")).Text + ",";
        }
        if (Id.EndsWith(",")) Id = Id.Substring(0, Id.Length - 1);
        return Id;
    }


    //删除所选
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Needs permission index 3; the handler carries on after this call, so the outcome for a
        // denied admin depends on what AdminMsg does.
        if (!bllPowerGroup.GetModelPower(ModelId, PowerId, 3))
            D.Common.Function.AdminMsg(0, "<li>您所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string GetIdStr = this.GetIdStr();

        if (GetIdStr.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            // With a recycle bin, each record is only moved there and removed from the search
            // index; a failure on one id is swallowed and the rest continue.
            if (bllField.GetOneField(modelInfoModel.TableName, "IsDelete") != null)
            {
                string[] tmpId = GetIdStr.Split(',');
                for (int i = 0; i < tmpId.Length; i++)
                    try { bllInfo.RecycleInfo(modelInfoModel.TableName, int.Parse(tmpId[i]), true);
                    PanGuLuceneHelper.instance.Delete(modelInfoModel.ModelId+"_"+ tmpId[i]);
                    }
                    catch
                    {

                    }
            }
            else
            {
                 string[] tmpId = GetIdStr.Split(',');
                // When images are deleted with records or the table has an ExpandField column,
                // each record is removed one by one so its expand content goes too, with per-id
                // errors ignored.
                if (modelSite.DelInfoImage || bllField.GetOneField(modelInfoModel.TableName, "ExpandField") != null)
                {
                    for (int i = 0; i < tmpId.Length; i++)
                        try { bllExpandField.DeleteExpandTableContent(modelInfoModel, int.Parse(tmpId[i])); bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", int.Parse(tmpId[i]));PanGuLuceneHelper.instance.Delete(modelInfoModel.ModelId+"_"+ tmpId[i]); }
                        catch
                        {

                        }
                }
                else
                {
                    // Otherwise one DeleteInfo call takes the whole comma-separated id list, then
                    // each index entry is removed.
                    bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", this.GetIdStr());
                    for (int i = 0; i < tmpId.Length; i++)
                        PanGuLuceneHelper.instance.Delete(modelInfoModel.ModelId+"_"+ tmpId[i]);
                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功删除选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception er)
        {
            D.Common.Function.AdminMsg(0, "<li>" + er.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

    }

    //获得修改按钮
    public string GetEdit(string Id, string InsertWeb)
    {
        // Edit link to the model's input page, passing the current URL encoded as UrlReferrer so
        // the editor can return to this filtered, paged list.
        return "<a href=\"" + InsertWeb + "?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()) + "\">编辑</a>";
    }


    //绑定查询
    private void BindListSearch()
    {
        DataTable dt = new DataTable();
        dt = bllInfoModel.GetListSearch(ModelId);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
                DropFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
        }
    }

    //查询
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Searching by Id requires a number, because ModelDataBind parses the Id parameter as an
        // int.
        if (DropFieldName.SelectedValue.ToLower() == "id" && !D.Common.Function.CheckNumber(txtKeywords.Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>按Id查询请输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Redirects with the current parameters, minus any previous value for this field and with
        // p reset to 1, plus the field and its encoded keyword: from "ModelId=3&P=4&Title=a",
        // searching Title for b gives "InfoList.aspx?ModelId=3&p=1&Title=b".
        Response.Redirect("InfoList.aspx?" + FilterUrlParam(DropFieldName.SelectedValue) + DropFieldName.SelectedValue + "=" + D.Common.Function.UrlEncode(txtKeywords.Text.Trim()));
    }


    //导出当前记录
    protected void Button4_Click(object sender, EventArgs e)
    {
        // Rebinds first so dtExcelInfo holds the current page under the current filters, then
        // writes it to an .xls file named by the number Export returns.
        ModelDataBind();
        try
        {
            string num = bllExcel.Export(bllExcel.ExcelTable(dtExcelInfo, modelInfoModel.TableName));
            string ExcelUrl = D.Common.Param.ApplicationRootPath + "/common/excel/" + num + ".xls";
            D.Common.Function.AdminMsg(1, "<li>成功导出Excel</li><li>" + ExcelUrl + "</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='down.aspx?filepath=" + ExcelUrl + "' target='_blank'>立即下载</a></li>", false);

        }
        catch (Exception ex)
        {
            D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    //导出所有
    protected void Button5_Click(object sender, EventArgs e)
    {
        // Raising the page size makes the single page hold every matching row, up to a million, so
        // the export covers the whole filtered list.
        Pager.PageSize = 1000000;
        ModelDataBind();
        try
        {
            string num = bllExcel.Export(bllExcel.ExcelTable(dtExcelInfo, modelInfoModel.TableName));
            string ExcelUrl = D.Common.Param.ApplicationRootPath + "/common/excel/" + num + ".xls";
            D.Common.Function.AdminMsg(1, "<li>成功导出Excel</li><li>" + ExcelUrl + "</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='down.aspx?filepath=" + ExcelUrl + "' target='_blank'>立即下载</a></li>", false);

        }
        catch (Exception ex)
        {
            D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    //审核
    protected void Button6_Click(object sender, EventArgs e)
    {


        // Sets each checked record's Auditing to this admin's audit level; per-id failures are
        // swallowed, so the success message shows even if some updates failed.
        string GetIdStr = this.GetIdStr();

        if (GetIdStr.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            string[] tmpId = GetIdStr.Split(',');
            for (int i = 0; i < tmpId.Length; i++)
            {
                try
                {

                    bllInfo.UpdateAuditing(modelInfoModel.TableName, int.Parse(tmpId[i]), Auditing);

                }
                catch
                {

                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功审核选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception er)
        {
            D.Common.Function.AdminMsg(0, "<li>" + er.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }


    //快速排序
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {

        // Redirects with only ModelId and the chosen order, so any filters and the page number in
        // the current URL are dropped.
        string tmpOrder = this.DropOrder.SelectedValue;

        Response.Redirect("InfoList.aspx?ModelId=" + ModelId + "&Order=" + tmpOrder);

    }


    //批量转移
    protected void Button6_Click1(object sender, EventArgs e)
    {
        // Hands the checked ids and the return URL to the batch move page; with nothing checked,
        // InfoId is passed empty.
        string GetIdStr = this.GetIdStr();
        Response.Redirect("BatchSwitchData.aspx?ModelId=" + ModelId + "&InfoId=" + GetIdStr + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()));
    }

    //批量修改
    protected void Button7_Click(object sender, EventArgs e)
    {
        // Same hand-off to the batch field update page.
        string GetIdStr = this.GetIdStr();
        Response.Redirect("BatchUpdateFieldInfo.aspx?ModelId=" + ModelId + "&InfoId=" + GetIdStr + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()));
    }

    /// <summary>
    /// Fills each quick-search dropdown with the nodes of a column tree, or of a dictionary tree
    /// when Content contains "Class=2", whose root id is the value of the first Content entry. Each
    /// item's value is a full list URL that filters by the matching field.
    /// </summary>
    protected void RepSelect_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            bool IsDictionary = false;

            int columnId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
            if (dr["Content"].ToString().IndexOf("Class=2") != -1) IsDictionary = true;
            DataTable dt = new DataTable();
            if (!IsDictionary)
                dt = bllColumn.GetColumnTree(columnId, false);
            else
                dt =bllDictionary.GetTree(columnId, false);
            ((DropDownList)e.Item.FindControl("dropSelect")).Items.Add(new ListItem("请选择", "0"));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Starts from the field's own name; for linked fields, rows whose display text
                // starts with a deeper-level tree marker switch to the second-level name (Content
                // entry 2) or the third-level name (Content entry 4).
                string tmpFileName = dr["Name"].ToString();
                string tmpContent = dr["Content"].ToString();
                switch (dr["FieldData"].ToString().ToLower())
                {
                    case "radio":
                        break;
                    case "erlink":
                        if (!IsDictionary)
                        {
                            if (dt.Rows[i]["CnName"].ToString().StartsWith("┣"))
                                tmpFileName = tmpContent.Split(',')[2].Split('=')[1];
                        }
                        else
                        {
                            if (dt.Rows[i]["Text"].ToString().StartsWith("┣"))
                                tmpFileName = tmpContent.Split(',')[2].Split('=')[1];
                        }
                        break;
                    case "sanlink":
                        if (!IsDictionary)
                        {
                            // The "┃" prefix is tested before "┣", so the third-level name wins
                            // for rows that start with "┃".
                            if (dt.Rows[i]["CnName"].ToString().StartsWith("┃"))
                                tmpFileName = tmpContent.Split(',')[4].Split('=')[1];
                            else if (dt.Rows[i]["CnName"].ToString().StartsWith("┣"))
                                tmpFileName = tmpContent.Split(',')[2].Split('=')[1];
                        }
                        else
                        {
                            if (dt.Rows[i]["Text"].ToString().StartsWith("┃"))
                                tmpFileName = tmpContent.Split(',')[4].Split('=')[1];
                            else if (dt.Rows[i]["Text"].ToString().StartsWith("┣"))
                                tmpFileName = tmpContent.Split(',')[2].Split('=')[1];
                        }
                        break;

                }
                switch (dr["FieldData"].ToString().ToLower())
                {
                    // Radio items filter by the plain field name with the node's ColId (column
                    // tree) or value (dictionary tree), which ModelDataBind resolves through the
                    // radio mode.
                    case "radio":
                        if (!IsDictionary)
                            ((DropDownList)e.Item.FindControl("dropSelect")).Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), "infolist.aspx?" + FilterUrlParam(tmpFileName) + tmpFileName + "=" + dt.Rows[i]["ColId"].ToString()));
                        else
                            ((DropDownList)e.Item.FindControl("dropSelect")).Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), "infolist.aspx?" + FilterUrlParam(tmpFileName)+ tmpFileName + "=" + dt.Rows[i]["value"].ToString()));
                        break;
                    // Linked fields filter by Name_Id with the node's ColId or Id, handled by
                    // ModelDataBind as int equality.
                    case "erlink":
                    case "sanlink":
                        if (!IsDictionary)
                            ((DropDownList)e.Item.FindControl("dropSelect")).Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), "infolist.aspx?" + FilterUrlParam(tmpFileName + "_Id") + tmpFileName + "_Id=" + dt.Rows[i]["ColId"].ToString()));
                        else
                            ((DropDownList)e.Item.FindControl("dropSelect")).Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), "infolist.aspx?" + FilterUrlParam(tmpFileName + "_Id") + tmpFileName + "_Id=" + dt.Rows[i]["Id"].ToString()));
                        break;

                }
            }
        }
    }

    //批量生成索引
    protected void Button8_Click(object sender, EventArgs e)
    {
        string GetIdStr = this.GetIdStr();

        if (GetIdStr.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        // Index path for this model, passed to CreateIndex.
        string path = bllSiteLucene.InfoModel(ModelId);
        try
        {
            string[] tmpId = GetIdStr.Split(',');

            //删除相应记录
            for (int i = 0; i < tmpId.Length; i++)
            {
                try
                {
                    // Removing an entry that is not indexed is ignored, so reindexing a record
                    // that was never indexed still works.
                    PanGuLuceneHelper.instance.Delete(ModelId+"_"+ tmpId[i]);
                }
                catch
                {

                }
            }
            // Fetches the checked rows by id list; the 100 and 1 arguments are passed through to
            // GetList as they stand.
            DataTable dtInfo = bllModel.GetList(modelInfoModel.TableName, 100, 1, "where Id in(" + GetIdStr + ")").Tables[0];
            PanGuLuceneHelper.instance.CreateIndex(this.modelInfoModel,dtInfo,path);
            
            D.Common.Function.AdminMsg(1, "<li>成功索引选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception er)
        {
            D.Common.Function.AdminMsg(0, "<li>" + er.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

    }

    //批量删除索引
    protected void Button9_Click(object sender, EventArgs e)
    {
        string GetIdStr = this.GetIdStr();

        if (GetIdStr.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        string path = bllSiteLucene.InfoModel(ModelId);
        try
        {
            string[] tmpId = GetIdStr.Split(',');

            //删除相应记录
            for (int i = 0; i < tmpId.Length; i++)
            {
                try
                {
                    PanGuLuceneHelper.instance.Delete(ModelId+"_"+tmpId[i]);
                }
                catch
                {

                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功删除选中记录索引</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception er)
        {
            D.Common.Function.AdminMsg(0, "<li>" + er.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

    }

    //复制信息
    protected void Button10_Click(object sender, EventArgs e)
    {
        // Copies the checked records inside the same table, then offers a link back to the current
        // URL.
        string GetIdStr = this.GetIdStr();

        if (GetIdStr.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            bllInfo.CopyInfo(modelInfoModel.TableName, GetIdStr);
            // The URL is escaped because it is placed inside a single-quoted href.
            D.Common.Function.AdminMsg(1, "<li>成功复制选中记录</li><li><a href='" + EscapeUrlPart(Request.Url.ToString()) + "'>返回上一页</a></li>", false);
        }
        catch (Exception er)
        {
            D.Common.Function.AdminMsg(0, "<li>" + er.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    //过滤参数,排除掉传过来的重复参数
    private string FilterUrlParam(string param)
    {
        string urlNoread = string.Empty;
        foreach (string s in urlParam.Split('&'))
        {
            if (s.Split('=')[0].ToLower() != param.ToLower())
            {
                if (s.Split('=')[0].ToLower() == "p")
                    urlNoread += "p=1&";
                else
                    urlNoread += EscapeUrlPart(s) + "&";
            }
        }
        return urlNoread;
    }

    /// <summary>
    /// Percent-encodes the double quote, single quote and angle brackets only: "a'b&lt;c" becomes
    /// "a%27b%3Cc". Other characters pass through unchanged.
    /// </summary>
    private static string EscapeUrlPart(string s)
    {
        return s.Replace("\"", "%22").Replace("'", "%27").Replace("<", "%3C").Replace(">", "%3E");
    }

    //批量替换属性
    protected void Button11_Click(object sender, EventArgs e)
    {
        // Hands the checked ids and the return URL to the batch attribute replacement page; with
        // nothing checked, InfoId is passed empty.
        string GetIdStr = this.GetIdStr();
        Response.Redirect("sendjsontoserver.aspx?ModelId=" + ModelId + "&InfoId=" + GetIdStr + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()));

    }
}
