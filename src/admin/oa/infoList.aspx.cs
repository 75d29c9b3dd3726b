/*
 * Lists the records of one information model that belong to the logged-in admin, with filters from
 * the query string, paging, per-row edit links, page generation and deletion. Page_Load resolves
 * ModelId, the page number P, the admin's power id and the model. It loads the list-column
 * definitions into dtIsList on every request and, on first load only, binds the list and the
 * search dropdown. ModelDataBind turns query-string pairs into a condition string that the Pager
 * applies, and RepModelList_ItemDataBound renders one cell per dtIsList column. The buttons act on
 * rows whose checkboxes are ticked, and the search redirects back here with a field=value pair
 * that ModelDataBind reads again.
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
using D.BLL;
using D.Model;
using System.Collections.Generic;
using System.Text;

public partial class admin_oa_InfoList : System.Web.UI.Page
{
    #region 初始化
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    /// <summary>
    /// Loaded from ModelId in Page_Load. RepModelList_ItemDataBound overwrites it for rows with
    /// Status -1, so code running after the list is bound sees the model of the last such row.
    /// </summary>
    protected D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    Pager page = new Pager();
    /// <summary>
    /// Page index for the list. It starts at 1 and is replaced by the P query value only when that
    /// value parses as an int.
    /// </summary>
    int P = 1;
    /// <summary>
    /// Stays 0 when ModelId is missing from the query string or is not a whole number.
    /// </summary>
    int ModelId;
    B_Field bllField = new B_Field();
    /// <summary>
    /// List-column definitions of the model's table. The header and every row are built from it in
    /// the same order, so the cells line up under their headings.
    /// </summary>
    DataTable dtIsList = new DataTable();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    B_Create bllCreate = new B_Create();
    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    B_Model bllModel = new B_Model();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    B_Common bllCommon = new B_Common();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Column bllColumn = new B_Column();
    D.OA.BLL.B_WorkFlow bllWorkFlow = new D.OA.BLL.B_WorkFlow();
    D.OA.BLL.B_Flow bllFlow = new D.OA.BLL.B_Flow();
    D.OA.Model.M_Flow modelFlow = new D.OA.Model.M_Flow();
    D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();
    /// <summary>
    /// Power id used for every GetModelPower and GetModelAuditing check on this page. It is the
    /// admin's group id unless the admin has a custom power.
    /// </summary>
    int PowerId = 0;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            // A ModelId that does not parse is swallowed here, so the permission check and the
            // model lookup run with 0.
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        PowerId = modelAdmin.GroupId;
        // A custom power takes precedence over the group: an admin with IsCustomPower set is
        // checked against PowerId, not GroupId.
        if (modelAdmin.IsCustomPower) PowerId = modelAdmin.PowerId;
        // Checks the MasterView right for this model before any data is read.
        if (!bllPowerGroup.GetModelPower(ModelId, PowerId, (int)Authority.MasterView))
        {
            Function.AdminMsg(0, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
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
        {
            Function.AdminMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // Loaded before the IsPostBack branch because ItemCommand handlers rebind the list on
        // postback, and ItemDataBound then needs these columns.
        dtIsList = bllField.GetIsList(modelInfoModel.TableName);
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            LitModelName.Text = modelInfoModel.ModelName;
            ModelDataBind();
            BindListSearch();
        }
    }

    #region 数据绑定
    private void ModelDataBind()
    {
        DataTable dtField = bllField.GetList(modelInfoModel.TableName);
        System.Data.DataView dvField = new System.Data.DataView(dtField);

        StringBuilder strWhere = new StringBuilder();

        string[] m;
        string[] combos = null;
        string url = Request.Url.ToString();
        // Index 1 is everything after the '?'. Each key=value pair is then split on '&' and '='.
        string[] arrUrls = url.Split('?');
        if (arrUrls[1].Length > 0)
        {
            DataTable dt = new DataTable();
            System.Data.DataView dv = new System.Data.DataView();
            combos = arrUrls[1].Split('&');
            foreach (string combo in combos)
            {
                m = combo.Split('=');
                // ModelId and P select the model and the page, so they are never turned into
                // filters.
                if (m[0].ToLower() != "modelid" && m[0].ToLower() != "p")
                {
                    if (m[0].ToLower() == "id")
                    {
                        // An Id key always becomes an exact integer match, whatever fields the
                        // model defines.
                        strWhere.Append("Id[int](=)" + m[1].ToString() + "@and;");
                    }
                    else
                    {
                        // Single quotes in the key are doubled so the key cannot break the
                        // RowFilter expression. A key that matches no field name adds no clause.
                        dvField.RowFilter = "Name='" + m[0].Replace("'", "''") + "'";
                        if (dvField.Count > 0)
                        {
                            // The field's FieldData type picks the operator. Linked types can
                            // filter on their _Id column, and plain types use like or =.
                            switch (dvField[0]["FieldData"].ToString().ToLower())
                            {
                                case "radio":
                                    int radioId;
                                    // A numeric value filters the field's _Id column against the
                                    // id list returned by GetChildId for that id. A non-numeric
                                    // value falls back to a like match on the text column.
                                    if (int.TryParse(m[1].ToString(), out radioId))
                                        strWhere.Append(m[0] + "_Id[" + dvField[0]["DataType"] + "](in)" + bllColumn.GetChildId(radioId, true, false) + "@and;");
                                    else
                                        strWhere.Append(m[0] + "[" + dvField[0]["DataType"] + "](like)" + m[1].ToString() + "@and;");
                                    break;
                                case "erlink":
                                    int erlinkId;
                                    // The _Id column name comes from the third comma-separated
                                    // item of the field's Content, taken after its '='. For
                                    // example, Content "a=1,b=2,c=Col" gives Col_Id.
                                    if (int.TryParse(m[1].ToString(), out erlinkId))
                                        strWhere.Append(dvField[0]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id[" + dvField[0]["DataType"] + "](in)" + bllColumn.GetChildId(erlinkId, true, false) + "@and;");
                                    else
                                        strWhere.Append(m[0] + "[" + dvField[0]["DataType"] + "](like)" + m[1].ToString() + "@and;");
                                    break;
                                case "sanlink":
                                    int sanlinkId;
                                    // Same as erlink, but the column name is read from the fifth
                                    // comma-separated item of Content.
                                    if (int.TryParse(m[1].ToString(), out sanlinkId))
                                        strWhere.Append(dvField[0]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id[" + dvField[0]["DataType"] + "](in)" + bllColumn.GetChildId(sanlinkId, true, false) + "@and;");
                                    else
                                        strWhere.Append(m[0] + "[" + dvField[0]["DataType"] + "](like)" + m[1].ToString() + "@and;");
                                    break;
                                default:
                                    // Among the remaining types, color and bit match exactly;
                                    // every other type uses like.
                                    switch (dvField[0]["FieldData"].ToString().ToLower())
                                    {
                                        case "color":
                                        case "bit":
                                            strWhere.Append(m[0] + "[" + dvField[0]["DataType"] + "](=)" + m[1].ToString() + "@and;");
                                            break;
                                        default:
                                            strWhere.Append(m[0] + "[" + dvField[0]["DataType"] + "](like)" + m[1].ToString() + "@and;");
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            dt.Clear();
            dt.Dispose();
            dv.Dispose();
        }

        dvField.RowFilter = "Name='Auditing'";
        // Only a model that has an Auditing field is limited, to rows whose Auditing value is at
        // or below the level that GetModelAuditing returns for this power.
        if (dvField.Count > 0) strWhere.Append("Auditing[int](<=)" + bllPowerGroup.GetModelAuditing(ModelId, PowerId) + "@and;");
        // Added last and without a separator, so the list only ever shows the current admin's own
        // records, whatever the other filters are.
        strWhere.Append("AdminId[int](=)" + modelAdmin.AdminId);

        dtField.Clear();
        dtField.Dispose();
        dvField.Dispose();
        if (strWhere.ToString().EndsWith("@and;")) strWhere.Remove(strWhere.Length - 5, 5);
        if (strWhere.ToString().EndsWith("@and});")) strWhere.Remove(strWhere.Length - 5, 5);

        // GetWhereTable returns all matching rows. GetPage then cuts out page P of Pager.PageSize
        // rows, and RecordCount counts the same full table, so the pager totals cover every match
        // and not just one page.
        DataTable dt1 = page.GetWhereTable(strWhere.ToString());
        page.tableName = modelInfoModel.TableName;
        page.Id = "Id";
        page.strWhere = "";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        DataTable dt2 = page.GetPage(dt1);
        RepModelList.DataSource = dt2;
        RepModelList.DataBind();

        Pager.RecordCount = page.RecordCount(dt1);
        Pager.CurrentPageIndex = P;
        // The pager text shows the current page, the page count, the total record count and the
        // page size.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        dt1.Clear();
        dt1.Dispose();
        dt2.Clear();
        dt2.Dispose();
    }
    #endregion

    #region 过延中继器
    /// <summary>
    /// Renders the dynamic columns. The header gets one cell per dtIsList alias, and each data row
    /// gets one cell per dtIsList field name, formatted by its FieldData type.
    /// </summary>
    protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            StringBuilder strHead = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                strHead.Append("<td>" + dtIsList.Rows[i]["Alias"].ToString() + "</td>");
            }
            (e.Item.FindControl("lit_head") as Literal).Text = strHead.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            int infoId = int.Parse((e.Item.FindControl("InfoId") as Label).Text);
            System.Data.DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // A row with this status gets an edit link and an enabled remove button that asks for
            // confirmation. Every other row gets greyed-out edit text and a disabled button.
            if (dr["Status"].ToString() == "-1")            //退回
            {
                // Follows the row's flow to its publishing entry, then to that entry's model.
                // IsSystem picks set_{ModelEnName}.aspx or set_{ModelEnName}_{InsertWebId}.aspx;
                // for example, model Article with entry 7 gives set_Article_7.aspx.
                modelFlow = bllFlow.GetModel(int.Parse(dr["FlowId"].ToString()));
                int id = modelFlow.InsertWebId;
                modelInsertWeb = bllInsertWeb.GetModel(id);
                modelInfoModel = bllInfoModel.GetModel(modelInsertWeb.TableName);
                if (modelInsertWeb.IsSystem)
                {
                    ((Literal)e.Item.FindControl("LitUpdate")).Text = "<a href=\"set_" + modelInfoModel.ModelEnName + ".aspx?FlowId=" + modelFlow.FlowId + "&Id=" + dr["Id"].ToString() + "&UrlReferrer=" + Function.UrlEncode(Request.Url.ToString()) + "\">编辑</a>";
                }
                else
                {
                    ((Literal)e.Item.FindControl("LitUpdate")).Text = "<a href=\"set_" + modelInfoModel.ModelEnName + "_" + id + ".aspx?FlowId=" + modelFlow.FlowId + "&Id=" + dr["Id"].ToString() + "&UrlReferrer=" + Function.UrlEncode(Request.Url.ToString()) + "\">编辑</a>";
                }
                ((LinkButton)e.Item.FindControl("LinkButton1")).Enabled = true;
                ((LinkButton)e.Item.FindControl("LinkButton1")).Attributes.Add("onclick", "return confirm('你确定要移除该条信息吗?')");
            }
            else
            {
                ((Literal)e.Item.FindControl("LitUpdate")).Text = "<span disabled>编辑</span>";
                ((LinkButton)e.Item.FindControl("LinkButton1")).Enabled = false;
            }
            StringBuilder strItem = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                switch (dtIsList.Rows[i]["FieldData"].ToString().ToLower())
                {
                    // The display format is taken from the second comma-separated item of Content,
                    // after its '='. For example, "x=1,f=yyyy-MM-dd" gives yyyy-MM-dd. A value
                    // that does not parse, or a Content without that item, shows the raw text.
                    case "date":
                        try
                        {
                            strItem.Append("<td>" + DateTime.Parse(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()).ToString(dtIsList.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1]) + "</td>");
                        }
                        catch
                        {
                            strItem.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                        }
                        break;
                    case "bit":
                        try
                        {
                            strItem.Append("<td>" + Function.GetStyleTrue(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                        }
                        catch
                        {
                            strItem.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                        }
                        break;
                    case "text":
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            // Links the id to the user editor under the user's own ModelId. A
                            // failed lookup or parse shows the plain id instead.
                            case "userid":
                                try
                                {
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    strItem.Append("<td><a href=\"../user/SetUser.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + dr["UserId"].ToString() + "\">" + dr["UserId"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    strItem.Append("<td>" + dr["UserId"].ToString() + "</td>");
                                }
                                break;
                            // Links the name to the page for the user's model. If the lookup
                            // fails, the name is shown as plain text.
                            case "username":
                                try
                                {
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    strItem.Append("<td><a href=\"../user/User_" + modelUser.ModelId + ".aspx?UserId=" + modelUser.UserId + "\">" + dr["UserName"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    strItem.Append("<td>" + dr["UserName"].ToString() + "</td>");
                                }
                                break;
                            // The HTML-encoded full value goes into the tooltip, while the visible
                            // text is cut to 50 by SubStrByByte.
                            default:
                                strItem.Append("<td title=\"" + Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                                break;
                        }
                        break;
                    case "radio":
                        // Links to this same list with the field set to its _Id value.
                        // ModelDataBind turns that into the radio "in" filter, so a click narrows
                        // the list to that choice.
                        strItem.Append("<td><a href='infolist.aspx?ModelId=" + ModelId + "&" + dtIsList.Rows[i]["Name"].ToString() + "=" + dr[dtIsList.Rows[i]["Name"].ToString() + "_Id"].ToString() + "'>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</a></td>");
                        break;
                    case "system":
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            case "auditing":
                                strItem.Append("<td>" + bllCommon.GetAuditing(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                                break;
                            case "showdepartment":
                            case "showadmin":
                                string idStr = dr[dtIsList.Rows[i]["Name"].ToString()].ToString();
                                // Removes one leading and one trailing comma, so ",3,5," is shown
                                // as "3,5".
                                if (idStr.StartsWith(",")) idStr = idStr.Substring(1, idStr.Length - 1);
                                if (idStr.EndsWith(",")) idStr = idStr.Substring(0, idStr.Length - 1);
                                strItem.Append("<td>" + idStr + "</td>");
                                break;
                            default:
                                strItem.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                                break;
                        }
                        break;
                    default:
                        strItem.Append("<td title=\"" + Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                        break;
                }
            }
            (e.Item.FindControl("lit_item") as Literal).Text = strItem.ToString();
        }
    }
    #endregion

    /// <summary>
    /// Deletes one record only when the power group has the Delete right for this model. The list
    /// is then rebound whether or not the delete ran.
    /// </summary>
    protected void RepModelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int id = System.Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                if (!bllPowerGroup.GetModelPower(ModelId, PowerId, (int)Authority.Delete))
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                else
                {
                    bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", id);
                }
                break;
        }
        //重新绑定数据
        ModelDataBind();
    }

    /// <summary>
    /// Generates the page of each ticked record in turn. The first exception stops the loop and
    /// shows its message; pages generated before it stay generated.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string idStr = GetIdStr();
        if (idStr.Length == 0)
        {
            Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            string[] idArr = idStr.Split(',');
            for (int i = 0; i < idArr.Length; i++)
            {
                bllCreate.CreateInfoPage(false, modelInfoModel, null, bllInfo.GetInfo(modelInfoModel.TableName, "Id", int.Parse(idArr[i])), null);
            }
            Function.AdminMsg(1, "<li>成功生成选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception ex)
        {
            Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

    }

    /// <summary>
    /// Joins the InfoId labels of the checked rows with commas, for example "3,8" when those two
    /// rows are ticked. It returns an empty string when nothing is ticked.
    /// </summary>
    private string GetIdStr()
    {
        string idStr = string.Empty;
        if (RepModelList.Items.Count > 0)
        {
            for (int i = 0; i < RepModelList.Items.Count; i++)
            {
                if (((CheckBox)RepModelList.Items[i].FindControl("CheckBox1")).Checked)
                {
                    idStr = idStr + ((Label)RepModelList.Items[i].FindControl("InfoId")).Text + ",";
                }
            }
        }
        if (idStr.EndsWith(",")) idStr = idStr.Substring(0, idStr.Length - 1);
        return idStr;
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        if (!bllPowerGroup.GetModelPower(ModelId, PowerId, (int)Authority.Delete))
        {
            Function.AdminMsg(0, "<li>你所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        string idStr = GetIdStr();
        if (idStr.Length == 0)
        {
            Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        try
        {
            // With DelInfoImage set, each id is deleted on its own and any failure is ignored, so
            // the remaining ids are still processed. Otherwise a single call receives the whole
            // comma-separated id list.
            if (modelSite.DelInfoImage)
            {
                string[] arrId = idStr.Split(',');
                for (int i = 0; i < arrId.Length; i++)
                {
                    try
                    {
                        bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", int.Parse(arrId[i].ToString()));
                    }
                    catch { }
                }
            }
            else
            {
                bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", GetIdStr());
            }
            Function.AdminMsg(1, "<li>成功删除选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception ex)
        {
            Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    //返回一个编辑连接
    public string GetEdit(string Id)
    {
        // Builds the edit control for one record. If the table has no enabled, in-use, non-system
        // publishing entry, it returns a plain link to the default editor. Otherwise it returns a
        // hidden menu with the default editor plus one link per custom entry, shown by hovering
        // over "编辑方式".
        System.Data.DataTable dt = bllInsertWeb.GetListTableName(modelInfoModel.TableName);
        System.Data.DataView dv = new System.Data.DataView(dt);
        dv.RowFilter = "IsUse=1 and IsEnabled=1 and IsSystem=0";
        if (dv.Count == 0)
        {
            //只有系统自带前台发布
            return "<a href=\"set_" + modelInfoModel.ModelEnName + ".aspx?Id=" + Id + "&UrlReferrer=" + Function.UrlEncode(Request.Url.ToString()) + "\">编辑</a>";
        }
        else
        {
            StringBuilder strAdd = new StringBuilder();
            // The element id Href{Id} is paired with the same Id passed to ShowDiv and HiddenDiv,
            // which keeps each row's menu separate.
            strAdd.AppendLine("<div onmouseover=\"ShowDiv(" + Id + ")\" onmouseout=\"HiddenDiv(" + Id + ")\" id=\"Href" + Id + "\" style=\"Z-INDEX: 100;display:none; WIDTH: 100%; POSITION: absolute; HEIGHT: 50px; VISIBILITY:visible;\">");
            strAdd.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"99%\" class=\"border\" style=\"margin-top:20px;\">");
            //默认添加
            strAdd.AppendLine("<tr class=\"tdMoveTr\" onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className='tdMoveTr'\"><td>");
            strAdd.AppendLine("<img src=\"../images/sel2.gif\" align=\"absmiddle\" /> <a href=\"set_" + modelInfoModel.ModelEnName + ".aspx?Id=" + Id + "&UrlReferrer=" + Function.UrlEncode(Request.Url.ToString()) + "\">按系统默认编辑");
            strAdd.AppendLine("</a></td></tr>");
            //自定义噢添加
            for (int i = 0; i < dv.Count; i++)
            {
                strAdd.AppendLine("<tr class=\"tdMoveTr\" onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className='tdMoveTr'\"><td>");
                strAdd.AppendLine("<img src=\"../images/sel2.gif\" align=\"absmiddle\" /> <a href=\"set_" + modelInfoModel.ModelEnName + "_" + dv[i]["Id"].ToString() + ".aspx?Id=" + Id + "&UrlReferrer=" + Function.UrlEncode(Request.Url.ToString()) + "\">按["+dv[i]["Name"].ToString()+"]编辑");
                strAdd.AppendLine("</a></td></tr>");
            }
            strAdd.AppendLine("</table>");
            strAdd.AppendLine("</div>");
            strAdd.AppendLine("<span onmouseover=\"ShowDiv(" + Id + ")\" onmouseout=\"HiddenDiv(" + Id + ")\" style=\"cursor:hand\"><img src=\"../images/sel2.gif\" align=\"absmiddle\" style=\"margin-right:5px;\" /><a href='javascript:'>编辑方式</a></span>");
            return strAdd.ToString();
        }
    }

    #region 绑定列表查询
    /// <summary>
    /// 绑定列表查询
    /// </summary>
    private void BindListSearch()
    {
        // The dropdown shows each searchable field's Alias and stores its Name. Button3_Click
        // sends that Name back as a query key, which ModelDataBind matches against the field list.
        DataTable dt = bllInfoModel.GetListSearch(ModelId);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
            }
        }
    }
    #endregion

    /// <summary>
    /// Redirects to this page with the chosen field name and the URL-encoded keyword as a query
    /// pair. A search on Id is expected to be numeric, as CheckNumber tests.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string DropValue = DropFieldName.SelectedValue;
        if (DropValue.ToLower() == "id" && !Function.CheckNumber(txtKeywords.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>按Id查询请输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        Response.Redirect("InfoList.aspx?ModelId=" + ModelId + "&" + DropValue + "=" + Function.UrlEncode(txtKeywords.Text.Trim()));
    }

    public string GetFlowStatus(string s)
    {
        // The status code must be a whole number; anything else makes int.Parse throw.
        return bllWorkFlow.GetStatus(int.Parse(s));
    }
}
