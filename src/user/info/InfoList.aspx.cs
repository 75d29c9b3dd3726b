/*
 * Lists the logged-in member's records in one content model, with paging, field search, deletion
 * and per-column formatting. Page_Load resolves the user, their group and the model, and loads the
 * list-visible fields into dtIsList. On first load it binds the list and the search dropdown.
 * ModelDataBind turns query-string pairs into a where-string of segments of the form
 * Name[Type](op)Value joined by "@and;". The pager turns that string into a where table and uses
 * it both to fetch the page of rows and to count the records. Search redirects with
 * fieldname=keyword in the URL, so filtering always goes through the query string, while delete
 * commands rebind in place.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;

public class user_info_InfoList : System.Web.UI.Page
{
    #region 控件
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Literal LitModelName;
    protected Repeater RepModelList;
    protected Wuqi.Webdiyer.AspNetPager Pager;
    protected DropDownList DropFieldName;
    protected TextBox txtKeywords;
    protected Button Button3;
    protected HtmlForm form1;
    #endregion

    #region 初始化数据
    private int ModelId;
    private B_InfoModel bllInfoModel = new B_InfoModel();
    protected M_InfoModel modelInfoModel = new M_InfoModel();
    private D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Page index taken from ?P=. It stays 1 when P is absent or not an integer.
    /// </summary>
    private int P = 1;
    /// <summary>
    /// Replaced by the logged-in user's id in Page_Load before any query runs.
    /// </summary>
    private int UserId = 1;
    private B_Field bllField = new B_Field();
    /// <summary>
    /// The fields shown as list columns. It is filled on every request because the header and cell
    /// builder reads it during the rebind after a delete postback.
    /// </summary>
    private DataTable dtIsList = new DataTable();
    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();
    private B_UserModel bllUserModel = new B_UserModel();
    private M_UserModel modelUserModel = new M_UserModel();
    private B_UserGroup bllUserGroup = new B_UserGroup();
    private M_UserGroup modelUserGroup = new M_UserGroup();
    private B_Create bllCreate = new B_Create();
    private B_Common bllCommon = new B_Common();
    private B_Info bllInfo = new B_Info();
    private B_Column bllColumn = new B_Column();
    #endregion

    #region Load事件
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (modelUser == null)
            D.Common.Function.UserMsg(0, "<li>登录失效，请重新登录</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
        if (modelUserGroup == null)
            D.Common.Function.UserMsg(0, "<li>用户组不存在，登录失效</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        UserId = modelUser.UserId;
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            D.Common.Function.UserMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Loaded outside the IsPostBack check, since RepModelList_ItemCommand rebinds the list on
        // postback and the rebind needs these columns.
        dtIsList = bllField.GetIsUserList(modelInfoModel.TableName);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            LitModelName.Text = modelInfoModel.ModelName;
            ModelDataBind();
            BindListSearch();
        }
    }
    #endregion

    #region 取字段设置值
    /// <summary>
    /// Content holds comma-separated key=value settings, and this returns the value part of the
    /// entry at index. For example, "a=x,b=y,c=1" with index 2 gives "1". An index past the end, or
    /// an entry with no '=', throws IndexOutOfRangeException.
    /// </summary>
    private static string GetContentValue(string content, int index)
    {
        return content.Split(',')[index].Split('=')[1];
    }
    #endregion

    #region 绑定信息列表
    private void ModelDataBind()
    {
        DataTable dtField = bllField.GetList(modelInfoModel.TableName);
        DataView dvField = new DataView(dtField);
        StringBuilder where = new StringBuilder();
        where.Append("UserId[Integer](=)" + UserId + "@and;");
        // The IsDelete=False condition is added only when the model's table has that field, which
        // matches the recycle branch of the delete command.
        if (bllField.GetOneField(modelInfoModel.TableName, "IsDelete") != null)
            where.Append("IsDelete[bit](=)False@and;");

        // Every name=value pair after the '?' becomes a filter, except ModelId and P, which are
        // compared without case.
        string query = Request.Url.ToString().Split('?')[1];
        if (query.Length > 0)
        {
            string[] arrayParam = query.Split('&');
            foreach (string param in arrayParam)
            {
                string[] keyValue = param.Split('=');
                string key = keyValue[0];
                string lowerKey = key.ToLower();
                if (lowerKey == "modelid" || lowerKey == "p")
                    continue;

                // "id" filters on the record key directly, without a field lookup.
                if (lowerKey == "id")
                {
                    where.Append("Id[int](=)" + D.Common.Function.Filter(keyValue[1].ToString()) + "@and;");
                    continue;
                }

                // The column's list permission is checked for the user's group. The key then still
                // goes through the field lookup below like any other key.
                if (lowerKey == "column")
                {
                    M_Column modelColumn = bllColumn.GetModel(int.Parse(keyValue[1].ToString()));
                    if (!bllColumn.getColumnAddData(modelColumn.UserAddData, modelUser.UserGroupId, "list"))
                        D.Common.Function.UserMsg(0, "<li>你所在的用户组无信息管理权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }

                // Quotes in the key are doubled so it can sit inside the DataView filter. Keys
                // that match no field of the model are ignored.
                dvField.RowFilter = "Name='" + key.Replace("'", "''") + "'";
                if (dvField.Count == 0)
                    continue;

                string content = dvField[0]["Content"].ToString();
                object dataType = dvField[0]["DataType"];
                // Radio fields filter on their <key>_Id column. When setting 5 is "1", the match
                // uses "in" over the list GetChildId returns for the value. When it is "2", the
                // match is on the exact value.
                switch (dvField[0]["FieldData"].ToString().ToLower())
                {
                    case "radio":
                        switch (GetContentValue(content, 5))
                        {
                            case "1":
                                where.Append(key + "_Id[" + dataType + "](in)" + bllColumn.GetChildId(int.Parse(D.Common.Function.Filter(keyValue[1].ToString())), true, false) + "@and;");
                                break;
                            case "2":
                                where.Append(key + "_Id[" + dataType + "](=)" + D.Common.Function.Filter(keyValue[1].ToString()) + "@and;");
                                break;
                        }
                        break;
                    // Linked fields filter on the column named in setting 2 (erlink) or setting 4
                    // (sanlink) plus "_Id", using "in" over the list GetChildId returns.
                    case "erlink":
                        where.Append(GetContentValue(content, 2) + "_Id[" + dataType + "](in)" + bllColumn.GetChildId(int.Parse(D.Common.Function.Filter(keyValue[1].ToString())), true, false) + "@and;");
                        break;
                    case "sanlink":
                        where.Append(GetContentValue(content, 4) + "_Id[" + dataType + "](in)" + bllColumn.GetChildId(int.Parse(D.Common.Function.Filter(keyValue[1].ToString())), true, false) + "@and;");
                        break;
                    // Color and bit values must match exactly, while every other field type uses
                    // "like".
                    case "color":
                    case "bit":
                        where.Append(key + "[" + dataType + "](=)" + D.Common.Function.Filter(keyValue[1].ToString()) + "@and;");
                        break;
                    default:
                        where.Append(key + "[" + dataType + "](like)" + D.Common.Function.Filter(keyValue[1].ToString()) + "@and;");
                        break;
                }
            }
        }
        // Drops the final separator. For example, "UserId[Integer](=)5@and;" becomes
        // "UserId[Integer](=)5".
        if (where.ToString().EndsWith("@and;"))
            where.Remove(where.Length - 5, 5);
        if (where.ToString().EndsWith("@and});"))
            where.Remove(where.Length - 7, 7);

        // The same where table drives both GetPage and RecordCount, so the count matches the
        // filter used for the listed rows.
        DataTable dtWhere = page.GetWhereTable(where.ToString());
        page.tableName = modelInfoModel.TableName;
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepModelList.DataSource = page.GetPage(dtWhere);
        RepModelList.DataBind();
        Pager.RecordCount = page.RecordCount(dtWhere);
        Pager.CurrentPageIndex = P;
        // Shows the current page, page count, total records and page size.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    #region 绑定搜索字段
    /// <summary>
    /// Offers only fields flagged IsUserList, with Alias shown and Name as the value. That Name
    /// becomes the query key that Button3_Click sends and ModelDataBind reads.
    /// </summary>
    private void BindListSearch()
    {
        DataTable dtSearch = bllInfoModel.GetListSearch(ModelId);
        DataView dvSearch = new DataView(dtSearch);
        dvSearch.RowFilter = "IsUserList=true";
        if (dvSearch.Count > 0)
        {
            for (int i = 0; i < dvSearch.Count; i++)
                DropFieldName.Items.Add(new ListItem(dvSearch[i]["Alias"].ToString(), dvSearch[i]["Name"].ToString()));
        }
    }
    #endregion

    #region 列表绑定事件
    /// <summary>
    /// The header and the row cells are both built by walking dtIsList in the same order, so each
    /// header lines up with its cells.
    /// </summary>
    protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            StringBuilder head = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
                head.Append("<td>" + dtIsList.Rows[i]["Alias"].ToString() + "</td>");
            ((Literal)e.Item.FindControl("lit_head")).Text = head.ToString();
        }
        // After the cells, an edit link is added that points to the page named in the row's
        // UserInsertWeb column. The link passes Id and the URL-encoded current URL as UrlReferrer.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // The record id comes from the item template's InfoId label and is used in the bit
            // cell's click handler and span id.
            int infoId = int.Parse(((Label)e.Item.FindControl("InfoId")).Text);
            DataRow row = ((DataRowView)e.Item.DataItem).Row;
            StringBuilder item = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                string name = dtIsList.Rows[i]["Name"].ToString();
                string content = dtIsList.Rows[i]["Content"].ToString();
                switch (dtIsList.Rows[i]["FieldData"].ToString().ToLower())
                {
                    case "date":
                        try
                        {
                            // Setting 1 of Content is the date format string. A value that does
                            // not parse, or a bad format, shows as raw text.
                            item.Append("<td>" + DateTime.Parse(row[name].ToString()).ToString(GetContentValue(content, 1)) + "</td>");
                        }
                        catch
                        {
                            item.Append("<td>" + row[name].ToString() + "</td>");
                        }
                        break;
                    case "bit":
                        string bitValue;
                        try
                        {
                            bitValue = D.Common.Function.GetStyleTrue(row[name].ToString());
                        }
                        catch
                        {
                            bitValue = row[name].ToString();
                        }
                        // The onclick passes the table, the record and the field to setBitField,
                        // and the span gets a per-record id. For example, field IsTop on record 42
                        // gives bitfield_IsTop_42.
                        item.Append("<td onclick=\"setBitField('" + modelInfoModel.TableName + "','" + infoId + "','" + name + "')\" style=\"cursor:pointer\" title=\"点击设置\"><span id=\"bitfield_" + name + "_" + infoId + "\">" + bitValue + "</span></td>");
                        break;
                    case "radio":
                        // Links back to this list filtered by this field's _Id value.
                        // ModelDataBind turns that pair into a radio filter.
                        item.Append("<td><a href='infolist.aspx?ModelId=" + ModelId + "&" + name + "=" + row[name + "_Id"].ToString() + "'>" + row[name].ToString() + "</a></td>");
                        break;
                    case "system":
                        if (name.ToLower() == "auditing")
                            item.Append("<td>" + bllCommon.GetAuditing(row[name].ToString()) + "</td>");
                        else
                            item.Append("<td>" + row[name].ToString() + "</td>");
                        break;
                    case "erlink":
                        item.Append("<td>");
                        // Setting 5 chooses whether to show the field's own value, and setting 6
                        // whether to show the column named in setting 2.
                        if (GetContentValue(content, 5).ToLower() == "true")
                            item.Append(row[name].ToString());
                        if (GetContentValue(content, 6).ToLower() == "true")
                            item.Append(row[GetContentValue(content, 2)].ToString());
                        item.Append("</td>");
                        break;
                    case "sanlink":
                        item.Append("<td>");
                        // Settings 7, 8 and 9 switch the field's own value and the columns named
                        // in settings 2 and 4.
                        if (GetContentValue(content, 7).ToLower() == "true")
                            item.Append(row[name].ToString());
                        if (GetContentValue(content, 8).ToLower() == "true")
                            item.Append(row[GetContentValue(content, 2)].ToString());
                        if (GetContentValue(content, 9).ToLower() == "true")
                            item.Append(row[GetContentValue(content, 4)].ToString());
                        item.Append("</td>");
                        break;
                    default:
                        // The full encoded text goes into the title tooltip, while the cell shows
                        // it cut by SubStrByByte with a limit of 50.
                        string text = D.Common.Function.Encode(row[name].ToString());
                        item.Append("<td title=\"" + text + "\">" + D.Common.Function.SubStrByByte(text, 50) + "</td>");
                        break;
                }
            }
            ((Literal)e.Item.FindControl("lit_item")).Text = item.ToString();
            ((Literal)e.Item.FindControl("Literal1")).Text = "<a href=\"" + row["UserInsertWeb"].ToString() + "?Id=" + row["Id"].ToString() + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()) + "\">编辑</a>";
        }
    }
    #endregion

    #region 列表命令事件
    /// <summary>
    /// Only the "delete" command, compared without case, changes data. Models with an IsDelete
    /// field have the record recycled, and the rest have the row deleted. Every command then
    /// rebinds the list at the current P.
    /// </summary>
    protected void RepModelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int id = Convert.ToInt32(e.CommandArgument);
        if (e.CommandName.ToLower() == "delete")
        {
            if (bllField.GetOneField(modelInfoModel.TableName, "IsDelete") != null)
                bllInfo.RecycleInfo(modelInfoModel.TableName, id, true);
            else
                bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", id);
        }
        ModelDataBind();
    }
    #endregion

    #region 搜索
    /// <summary>
    /// A search by Id requires a number. The keyword is URL-encoded into the redirect, and since P
    /// is not carried, the filtered list opens at page 1.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string fieldName = DropFieldName.SelectedValue;
        if (fieldName.ToLower() == "id" && !D.Common.Function.CheckNumber(txtKeywords.Text.Trim()))
            D.Common.Function.UserMsg(0, "<li>按Id查询请输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        Response.Redirect("InfoList.aspx?ModelId=" + ModelId + "&" + fieldName + "=" + D.Common.Function.UrlEncode(txtKeywords.Text.Trim()));
    }
    #endregion
}
