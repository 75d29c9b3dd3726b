/*
 * Shows a paged admin list of the records in one content model's table, chosen by the ModelId
 * query value, with search filters, per-row workflow edit links, single and batch delete and batch
 * page generation. Page_Load checks the "DelEndFlow" OA power and the group's view right, loads
 * the model, and loads its list-visible fields into dtIsList. ModelDataBind turns query-string
 * pairs into a "name[type](op)value@and;" condition string, which the Pager helper turns into a
 * where table and a page of rows. RepModelList_ItemDataBound reads dtIsList for both the header
 * and each row, so dtIsList must be loaded before any bind.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;

public partial class admin_oa_InfoListEndFlow : System.Web.UI.Page 
{
    /// <summary>
    /// Stays 0 when the ModelId query value is missing or not a number.
    /// </summary>
    int ModelId;
    /// <summary>
    /// Permission key passed to GetModelPower; the admin's group id, unless the admin has custom
    /// power.
    /// </summary>
    int PowerId;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    protected D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current page number; stays 1 when P is missing or not numeric.
    /// </summary>
    int P = 1; //页码
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    /// <summary>
    /// Fields of the model's table that are shown as list columns (Name, Alias, FieldData,
    /// Content); filled in Page_Load and read by RepModelList_ItemDataBound.
    /// </summary>
    DataTable dtIsList = new DataTable(); //是否列表显示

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
    //工作流
    D.OA.BLL.B_WorkFlow bllWorkFlow = new D.OA.BLL.B_WorkFlow();
    D.OA.BLL.B_Flow bllFlow = new D.OA.BLL.B_Flow();
    D.OA.Model.M_Flow modelFlow = new D.OA.Model.M_Flow();
    D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("DelEndFlow");
        modelAdmin = bllAdmin.GetLoginModel();
        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        PowerId = modelAdmin.GroupId;
        // Custom power on the admin replaces the group id as the key for every permission check on
        // this page.
        if (modelAdmin.IsCustomPower) PowerId = modelAdmin.PowerId;
        // Right level 0 is the view check here; the delete handlers ask for level 3.
        if (bllPowerGroup.GetModelPower(ModelId, PowerId, 0) == false) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try { P = int.Parse(Request.QueryString["P"]); }
            catch { }
        }

        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null) D.Common.Function.AdminMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Loaded on every request, postbacks included, because ItemDataBound needs the columns
        // whenever ModelDataBind runs again after a command.
        dtIsList = bllField.GetIsList(modelInfoModel.TableName); //获取模型中显示在列表的字段

        if (!this.Page.IsPostBack)
        {
            // The skin folder name from GetCssName picks both the stylesheet and the pager's go
            // button image.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
            LitModelName.Text = modelInfoModel.ModelName;
            ModelDataBind();
            BindListSearch();
        }
    }

    //显示信息列表绑定
    private void ModelDataBind()
    {
        // Every field of the model's table; it is used only to find the FieldData type of each
        // query parameter name.
        DataTable dt = bllField.GetList(modelInfoModel.TableName);
        DataView dv = new DataView(dt);
        StringBuilder sbdi = new StringBuilder();
        string[] temp = null;
        string[] temp2 = null;
        // Everything after the '?' of the current URL is split into name=value pairs, so every
        // search value comes straight from the query string.
        string[] sArray = Request.Url.ToString().Split('?');
        if (sArray[1].Length > 0)
        {
            temp = sArray[1].Split('&');
            foreach (string i in temp)
            {
                temp2 = i.Split('=');
                // ModelId and P are paging and routing values, not filters, so they are skipped.
                if (temp2[0].ToLower() != "modelid" && temp2[0].ToLower() != "p")
                {
                    if (temp2[0].ToLower() == "id")
                    {
                        // For example, Id=5 becomes "Id[int](=)5@and;".
                        sbdi.Append("Id" + "[int](=)" + temp2[1].ToString() + "@and;"); //Id作为特殊搜索
                    }
                    else
                    {
                        // Looks up the query name as a field; names that match no field add no
                        // condition.
                        dv.RowFilter = "Name='" + temp2[0] + "'";
                        if (dv.Count > 0)
                        {
                            switch (dv[0]["FieldData"].ToString().ToLower())
                            {
                                case "radio":
                                    // Radio (category) fields filter the Name_Id column with "in"
                                    // over the id list from GetChildId for the given id.
                                    sbdi.Append(temp2[0] + "_Id" + "[" + dv[0]["DataType"] + "](in)" + bllColumn.GetChildId(int.Parse(temp2[1].ToString()), true, false) + "@and;"); //产品Id
                                    break;
                                case "erlink": //二选一分类
                                    // The filtered column name is the value after '=' in the third
                                    // comma-separated item of the field's Content, followed by
                                    // "_Id".
                                    sbdi.Append(dv[0]["Content"].ToString().Split(',')[2].Split('=')[1] + "_Id" + "[" + dv[0]["DataType"] + "](in)" + bllColumn.GetChildId(int.Parse(temp2[1].ToString()), true, false) + "@and;"); //产品Id
                                    break;
                                case "sanlink": //三选一分类
                                    // Same as erlink, but the column name comes from the fifth
                                    // comma-separated item of Content.
                                    sbdi.Append(dv[0]["Content"].ToString().Split(',')[4].Split('=')[1] + "_Id" + "[" + dv[0]["DataType"] + "](in)" + bllColumn.GetChildId(int.Parse(temp2[1].ToString()), true, false) + "@and;"); //产品Id
                                    break;
                                case "color": //颜色搜索所有执行等于,解决搜索文字问题
                                    sbdi.Append(temp2[0] + "[" + dv[0]["DataType"] + "](=)" + temp2[1].ToString() + "@and;");
                                    break;
                                case "bit":
                                    sbdi.Append(temp2[0] + "[" + dv[0]["DataType"] + "](=)" + temp2[1].ToString() + "@and;");
                                    break;
                                default: //模糊搜索
                                    // Other field types become a like match; for example,
                                    // Title=abc on a text field gives
                                    // "Title[<DataType>](like)abc@and;".
                                    sbdi.Append(temp2[0] + "[" + dv[0]["DataType"] + "](like)" + temp2[1].ToString() + "@and;");
                                    break;
                            }
                        }
                    }
                }
            }
        }
        dv.RowFilter = "Name='Auditing'";
        if (dv.Count > 0)
            sbdi.Append("Auditing" + "[int](<=)" + bllPowerGroup.GetModelAuditing(ModelId, PowerId)); //审核字段特殊搜索
        dt.Clear();
        dt.Dispose();
        dv.Dispose();
        // Drops the trailing "@and;" left by the last query condition when there is no Auditing
        // field.
        if (sbdi.ToString().EndsWith("@and;")) sbdi.Remove(sbdi.Length - 5, 5);
        if (sbdi.ToString().EndsWith("@and});")) sbdi.Remove(sbdi.Length - 5, 5);

        // The whole condition string, for example "Title[...](like)abc@and;Auditing[int](<=)2", is
        // parsed here into a where table that feeds both GetPage and RecordCount.
        DataTable dtWhere = page.GetWhereTable(sbdi.ToString());
        page.tableName = modelInfoModel.TableName;
        page.Id = "Id";
        page.strWhere = "";
        // Page size comes from the AspNetPager control, so the control and the query stay in step.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        DataTable dtPage = page.GetPage(dtWhere);

        RepModelList.DataSource = dtPage;
        RepModelList.DataBind();

        //--分页开始--
        Pager.RecordCount = page.RecordCount(dtWhere); //总记录数
        Pager.CurrentPageIndex = P; //当前页码
        // The text shows current page / page count, total records and page size.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize); //自定义统计栏内容
        dtWhere.Clear();
        dtWhere.Dispose();
        dtPage.Clear();
        dtPage.Dispose();
    }

    //绑定发布模型表格
    protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        //绑定表头
        if (e.Item.ItemType == ListItemType.Header)
        {
            StringBuilder sb = new StringBuilder();
            // One header cell per list field, in dtIsList order; the row cells below follow the
            // same order.
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                sb.Append("<td>" + dtIsList.Rows[i]["Alias"].ToString() + "</td>");
            }
            (e.Item.FindControl("lit_head") as Literal).Text = sb.ToString();
        }

        //绑定内容
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            int Id = int.Parse((e.Item.FindControl("InfoId") as Label).Text);
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;

            //编辑
            if (dr["Status"].ToString() == "-1")
            {
                #region 普通编辑
                #region 工作流
                // The row's FlowId leads to its flow, the flow's InsertWebId to the insert point,
                // and the insert point's table name to the model. The result overwrites the page's
                // shared modelInfoModel field, so code that runs after binding sees the model of
                // the last bound row.
                modelFlow = bllFlow.GetModel(int.Parse(dr["FlowId"].ToString()));
                //根据模型id 获取该模型处于哪一级
                int InsertWebId = modelFlow.InsertWebId;
                modelInsertWeb = bllInsertWeb.GetModel(InsertWebId);
                //根据模型表名获取模型信息
                modelInfoModel = bllInfoModel.GetModel(modelInsertWeb.TableName);
                // System insert points edit through set_{ModelEnName}.aspx; other insert points
                // use set_{ModelEnName}_{InsertWebId}.aspx. Both pass FlowId, Id and the encoded
                // current URL as UrlReferrer.
                if (modelInsertWeb.IsSystem)
                {
                    Literal LitUpdate = (Literal)e.Item.FindControl("LitUpdate");
                    LitUpdate.Text = "<a href=\"set_" +
                        modelInfoModel.ModelEnName +
                        ".aspx?FlowId=" + modelFlow.FlowId +
                        "&Id=" +
                        dr["Id"].ToString() +
                        "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()) +
                        "\">编辑</a>";
                }
                else
                {
                    Literal LitUpdate = (Literal)e.Item.FindControl("LitUpdate");
                    LitUpdate.Text = "<a href=\"set_" + modelInfoModel.ModelEnName + "_" +
                        InsertWebId +
                        ".aspx?FlowId=" + modelFlow.FlowId +
                        "&Id=" +
                        dr["Id"].ToString() +
                        "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()) +
                        "\">编辑</a>";
                }
                #endregion
                #endregion
            }
            else
            {
                (e.Item.FindControl("LitUpdate") as Literal).Text = "<span disabled>编辑</span>"; ;
            }

            //删除JS提示
            (e.Item.FindControl("LinkButton1") as LinkButton).Attributes.Add("onclick", "return confirm('你确定要移除该条信息吗?')");

            //绑定其它字段
            StringBuilder sbdi = new StringBuilder();
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                switch (dtIsList.Rows[i]["FieldData"].ToString().ToLower())
                {
                    case "date": //日期
                        try
                        {
                            // The date format is the value after '=' in the second comma-separated
                            // item of the field's Content. For example, with Content
                            // "a=b,f=yyyy-MM-dd" the cell shows 2020-01-05. A value that does not
                            // parse as a date is shown raw by the catch.
                            sbdi.Append("<td>" + DateTime.Parse(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()).ToString(dtIsList.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1]) + "</td>");
                        }
                        catch
                        {
                            sbdi.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                        }
                        break;
                    case "bit":
                        try
                        {
                            sbdi.Append("<td>" + D.Common.Function.GetStyleTrue(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                        }
                        catch
                        {
                            sbdi.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                        }
                        break;
                    case "text":
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            // Links the user id to the user edit page using the user's model; if
                            // the lookup or the int parse throws, the plain id is shown.
                            case "userid":
                                try
                                {
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    sbdi.Append("<td><a href=\"../user/SetUser.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + dr["UserId"].ToString() + "\">" + dr["UserId"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    sbdi.Append("<td>" + dr["UserId"].ToString() + "</td>");
                                }
                                break;
                            case "username":
                                try
                                {
                                    modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                    // Links the name to the model-specific user page
                                    // User_{ModelId}.aspx; if anything fails, the plain name is
                                    // shown.
                                    sbdi.Append("<td><a href=\"../user/User_" + modelUser.ModelId + ".aspx?UserId=" + modelUser.UserId + "\">" + dr["UserName"].ToString() + "</a></td>");
                                }
                                catch
                                {
                                    sbdi.Append("<td>" + dr["UserName"].ToString() + "</td>");
                                }
                                break;
                            default: //单行文本
                                // The encoded value goes in full into the title tooltip and is
                                // shown cut by SubStrByByte to 50.
                                sbdi.Append("<td title=\"" + D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + D.Common.Function.SubStrByByte(D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                                break;
                        }
                        break;
                    case "radio": //单选
                        // Links to infolist.aspx with the field name set to the row's Name_Id
                        // value, the same name=id form that ModelDataBind's radio branch reads
                        // from a query string.
                        sbdi.Append("<td><a href='infolist.aspx?ModelId=" + ModelId + "&" + dtIsList.Rows[i]["Name"].ToString() + "=" + dr[dtIsList.Rows[i]["Name"].ToString() + "_Id"].ToString() + "'>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</a></td>");
                        break;
                    case "system": //系统字段
                        switch (dtIsList.Rows[i]["Name"].ToString().ToLower())
                        {
                            case "auditing": //审核（必须名为Auditing）
                                sbdi.Append("<td>" + bllCommon.GetAuditing(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "</td>");
                                break;
                            case "showdepartment": //显示部门
                                string showdepartment = dr[dtIsList.Rows[i]["Name"].ToString()].ToString();
                                // One leading and one trailing comma are stripped, so ",3,5," is
                                // shown as "3,5".
                                if (showdepartment.StartsWith(",")) showdepartment = showdepartment.Substring(1, showdepartment.Length - 1);
                                if (showdepartment.EndsWith(",")) showdepartment = showdepartment.Substring(0, showdepartment.Length - 1);
                                sbdi.Append("<td>" + showdepartment + "</td>");
                                break;
                            case "showadmin": //显示管理员
                                string showadmin = dr[dtIsList.Rows[i]["Name"].ToString()].ToString();
                                if (showadmin.StartsWith(",")) showadmin = showadmin.Substring(1, showadmin.Length - 1);
                                if (showadmin.EndsWith(",")) showadmin = showadmin.Substring(0, showadmin.Length - 1);
                                sbdi.Append("<td>" + showadmin + "</td>");
                                break;
                            default: //系统字段
                                sbdi.Append("<td>" + dr[dtIsList.Rows[i]["Name"].ToString()].ToString() + "</td>");
                                break;
                        }
                        break;
                    default:
                        sbdi.Append("<td title=\"" + D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + D.Common.Function.SubStrByByte(D.Common.Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                        break;
                }
            }
            (e.Item.FindControl("lit_item") as Literal).Text = sbdi.ToString();
        }
    }

    //删除信息
    protected void RepModelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The argument is converted before the command name is checked, so every command from the
        // repeater needs a numeric CommandArgument.
        int Id = System.Convert.ToInt32(e.CommandArgument);
        if (e.CommandName.ToLower() == "delete")
        {
            // Deleting needs right level 3 on the model.
            if (bllPowerGroup.GetModelPower(ModelId, PowerId, 3) == false) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            else bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", Id);
        }
        // Rebinds after any command so the list shows the current data.
        ModelDataBind();
    }

    //批量生成
    protected void Button1_Click(object sender, EventArgs e)
    {
        string Id = GetIdStr();
        // An empty string means no row's checkbox was ticked.
        if (Id.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }

        try
        {
            string[] s = Id.Split(',');
            // Each selected id is loaded and its page generated in turn; an exception stops the
            // loop, and the catch reports its message while pages already generated stay
            // generated.
            for (int i = 0; i < s.Length; i++)
                bllCreate.CreateInfoPage(false,
                    modelInfoModel,
                    null,
                    bllInfo.GetInfo(modelInfoModel.TableName, "Id", int.Parse(s[i])),
                    null
                    );
            D.Common.Function.AdminMsg(1, "<li>成功生成选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception err)
        {
            D.Common.Function.AdminMsg(0, "<li>" + err.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    //得到选中记录Id
    private string GetIdStr()
    {
        string Id = string.Empty;
        if (RepModelList.Items.Count > 0) //如果是自定义字段则没有内容
        {
            // Reads the checkbox and the InfoId label of each row on the current page only.
            for (int i = 0; i < RepModelList.Items.Count; i++)
            {
                if ((RepModelList.Items[i].FindControl("CheckBox1") as CheckBox).Checked)
                {
                    Id = Id + (RepModelList.Items[i].FindControl("InfoId") as Label).Text + ",";
                }
            }
        }
        // For example, rows 4 and 7 ticked give "4,7," and return "4,7".
        if (Id.EndsWith(",")) Id = Id.Substring(0, Id.Length - 1);
        return Id;
    }

    //批量删除
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Same level-3 delete right as the single-row delete.
        if (bllPowerGroup.GetModelPower(ModelId, PowerId, 3) == false) D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无删除权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string Id = GetIdStr();
        if (Id.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }

        try
        {
            // When the site's DelInfoImage setting is on, rows are deleted one id at a time, and a
            // failed id is skipped without stopping the rest.
            if (modelSite.DelInfoImage)
            {
                string[] s = Id.Split(',');
                for (int i = 0; i < s.Length; i++)
                {
                    try
                    {
                        bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", int.Parse(s[i]));
                    }
                    catch { }
                }
            }
            else
            {
                // Otherwise the whole comma-separated id list goes to the string overload in one
                // call.
                bllInfo.DeleteInfo(modelInfoModel.TableName, "Id", GetIdStr());
            }
            D.Common.Function.AdminMsg(1, "<li>成功删除选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception err)
        {
            D.Common.Function.AdminMsg(0, "<li>" + err.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    //编辑
    public string GetEdit(string Id)
    {
        //获取插入点模型可以编辑的模型
        DataTable dt = bllInsertWeb.GetListTableName(modelInfoModel.TableName);
        DataView dv = new DataView(dt);
        dv.RowFilter = "IsUse=1 and IsEnabled=1 and IsSystem=0"; //父类模型不允许添加
        if (dv.Count == 0)
            return "<a href=\"set_" + modelInfoModel.ModelEnName + ".aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()) + "\">编辑</a>";
        StringBuilder sbdi = new StringBuilder();
        // The hover menu div is hidden by default and gets the id "Href"+Id. ShowDiv and HiddenDiv
        // on the div and on the trigger span work with that id, so Id must be unique per row.
        sbdi.AppendLine("<div onmouseover=\"ShowDiv(" + Id + ")\" onmouseout=\"HiddenDiv(" + Id + ")\" id=\"Href" + Id + "\" style=\"Z-INDEX: 100;display:none; WIDTH: 100%; POSITION: absolute; HEIGHT: 50px; VISIBILITY:visible;\">");
        sbdi.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"99%\" class=\"border\" style=\"margin-top:20px;\">");
        sbdi.AppendLine("<tr class=\"tdMoveTr\" onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className='tdMoveTr'\"><td>");
        sbdi.AppendLine("<img src=\"../images/sel2.gif\" align=\"absmiddle\" /> <a href=\"set_" + modelInfoModel.ModelEnName + ".aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()) + "\">按系统默认编辑");
        sbdi.AppendLine("</a></td></tr>");
        for (int i = 0; i < dv.Count; i++)
        {
            sbdi.AppendLine("<tr class=\"tdMoveTr\" onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className='tdMoveTr'\"><td>");
            // One entry per insert point, linking to set_{ModelEnName}_{insert point Id}.aspx.
            sbdi.AppendLine("<img src=\"../images/sel2.gif\" align=\"absmiddle\" /> <a href=\"set_" + modelInfoModel.ModelEnName + "_" + dv[i]["Id"].ToString() + ".aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(Request.Url.ToString()) + "\">按[" + dv[i]["Name"].ToString() + "]编辑");
            sbdi.AppendLine("</a></td></tr>");
        }
        sbdi.AppendLine("</table>");
        sbdi.AppendLine("</div>");
        sbdi.AppendLine("<span onmouseover=\"ShowDiv(" + Id + ")\" onmouseout=\"HiddenDiv(" + Id + ")\" style=\"cursor:hand\"><img src=\"../images/sel2.gif\" align=\"absmiddle\" style=\"margin-right:5px;\" /><a href='javascript:'>编辑方式</a></span>");
        return sbdi.ToString();
    }

    //搜索参数绑定
    private void BindListSearch()
    {
        DataTable dt = bllInfoModel.GetListSearch(ModelId);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The shown text is the field Alias; the value is the field Name, which
                // Button3_Click uses as the query parameter name.
                DropFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
            }
        }
    }

    //搜索
    protected void Button3_Click(object sender, EventArgs e)
    {
        string Name = DropFieldName.SelectedValue;
        // An Id search needs a numeric keyword, because the Id filter compares as int.
        if (Name.ToLower() == "id" && D.Common.Function.CheckNumber(txtKeywords.Text.Trim()) == false) D.Common.Function.AdminMsg(0, "<li>按Id查询请输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Builds the query form that the list parsing reads, for example
        // InfoList.aspx?ModelId=3&Title=abc.
        Response.Redirect("InfoList.aspx?ModelId=" + ModelId + "&" + Name + "=" + D.Common.Function.UrlEncode(txtKeywords.Text.Trim()));
    }

    /// <summary>
    /// 获取工作流状态
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public string GetFlowStatus(string s)
    {
        // s must be a numeric status; any other text makes int.Parse throw.
        return bllWorkFlow.GetStatus(int.Parse(s));
    }
}
