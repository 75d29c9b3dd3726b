/*
 * Shows the users of one user model in a paged, searchable list whose columns come from that
 * model's list fields, with row commands to lock, activate or delete, plus batch delete and Excel
 * export. Page_Load reads ModelId, field, keyword and P from the query string and loads the model
 * and its list fields on every request. BindPage builds the filter, fills dtUser and binds the
 * repeater, and RepUserList_ItemDataBound renders the header and each row from dtIsList. Searching
 * redirects with new query values, and the export buttons reuse dtUser or fetch the whole table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Wuqi.Webdiyer;
using D.BLL;
using D.Model;
using D.Common;
using System.Text.RegularExpressions;

public partial class admin_user_UserInfoList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;
    D.BLL.B_UserModel bllUserModel = new B_UserModel();
    D.Model.M_UserModel modelUserModel = new M_UserModel();
    /// <summary>
    /// Fields of the model's table that are flagged for listing. Each row supplies Alias for the
    /// header and Name, FieldData and Content for the cell.
    /// </summary>
    DataTable dtIsList = new DataTable();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    M_User modelUser = new M_User();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_UserGroup bllUserGroup = new B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new M_UserGroup();
    /// <summary>
    /// Search column and term from the query string. Page_Load clears field unless it is made only
    /// of word characters.
    /// </summary>
    string field = string.Empty;
    string keyword = string.Empty;

    /// <summary>
    /// 分页初始化
    /// </summary>
    private void BindPage()
    {
        // Builds the filter in the Field[Type](op)value form that GetWhereTable takes. For
        // example, field=userid with keyword=12 gives UserId[Integer](=)12, and a keyword that
        // fails CheckNumberNotZero gives UserId[Integer](=)0. field=UserName with keyword=tom
        // gives UserName[Varchar](like)tom, and an empty field leaves the string empty.
        StringBuilder strWhere = new StringBuilder();
        if (field.Length > 0)
        {
            switch (field.ToLower())
            {
                case "userid":
                    if (Function.CheckNumberNotZero(keyword))
                        strWhere.Append("UserId[Integer](=)" + keyword + "");
                    else
                        strWhere.Append("UserId[Integer](=)0");
                    break;
                default:
                    strWhere.Append(field + "[Varchar](like)" + keyword + "");
                    break;
            }
        }
        DataTable strWhere2 = page.GetWhereTable(strWhere.ToString());
        page.tableName = modelUserModel.TableName;
        page.Id = "UserId";
        page.strOrder = "UserId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        // The page's rows are kept in dtUser so the current-page export can pass them on.
        dtUser = page.GetPage(strWhere2);
        RepUserList.DataSource = dtUser;
        RepUserList.DataBind();
        Pager.RecordCount = page.RecordCount(strWhere2);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    private void BindListSearch()
    {
        // Fills the search dropdown with the model's searchable fields, using Alias as the text
        // and Name as the value; Button2_Click sends that value back as field.
        DataTable dt = bllUserModel.GetListSearch(ModelId);
        if (dt.Rows.Count > 0)
        {
            for (int m = 0; m < dt.Rows.Count; m++)
            {
                DropUserType.Items.Add(new ListItem(dt.Rows[m]["Alias"].ToString(), dt.Rows[m]["Name"].ToString()));
            }
        }
    }

    /// <summary>
    /// Stays 0 when ModelId is missing or not a number, and is passed to GetModel as is.
    /// </summary>
    private int ModelId;
    private DataTable dtUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("User");
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["field"]))
        {
            try
            {
                field = Request.QueryString["field"];
                // Only letters, digits and underscores pass. Anything else clears field, so no
                // column filter is built.
                if (!Regex.IsMatch(field, "^\\w+$"))
                    field = string.Empty;
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {
            try { keyword = Function.Filter(Request.QueryString["keyword"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try { P = int.Parse(Request.QueryString["P"]); }
            catch { }
        }
        // Loaded on every request, postbacks included, because BindPage, the row rendering and the
        // commands all need TableName and dtIsList.
        modelUserModel = bllUserModel.GetModel(ModelId);
        dtIsList = bllField.GetIsList(modelUserModel.TableName);
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_InfoModel));
            LitUser.Text = modelUserModel.ModelName;
            //绑定数据
            this.BindPage();
            BindListSearch();
            // Set after BindListSearch so the dropdown already holds its items, which restores the
            // search from the query string.
            DropUserType.SelectedValue = field;
            txtKeyWord.Text = keyword;
        }
    }

    protected void RepUserList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            // The header starts with user name and nickname cells, then adds one cell per list
            // field in the same order the row cells use.
            StringBuilder s_head = new StringBuilder();
            s_head.Append("<td>用户名</td>");
            s_head.Append("<td>昵称</td>");
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                s_head.Append("<td>" + dtIsList.Rows[i]["Alias"].ToString() + "</td>");
            }
            (e.Item.FindControl("lit_head") as Literal).Text = s_head.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // The id is read back from the row's UserId label and the full record is fetched for
            // each row. If anything in the row throws, the empty catch leaves lit_item unset and
            // the row shows no field cells.
            int UserId = int.Parse((e.Item.FindControl("UserId") as Label).Text);
            try
            {
                DataRow dr = bllUser.GetUserAllInfo(UserId);
                StringBuilder s_item = new StringBuilder();
                s_item.Append("<td><a href='User_" + ModelId + ".aspx?UserId=" + UserId + "'>" + HttpUtility.HtmlEncode(dr["UserName"].ToString()) + "</a></td>");
                s_item.Append("<td>" + HttpUtility.HtmlEncode(dr["NickName"].ToString()) + "</td>");
                for (int ii = 0; ii < dtIsList.Rows.Count; ii++)
                {
                    switch (dtIsList.Rows[ii]["FieldData"].ToString().ToLower())
                    {
                        case "date":
                            try
                            {
                                // The display format is the part after '=' in the second
                                // comma-separated segment of Content; for example, Content
                                // a=b,c=yyyy-MM-dd gives yyyy-MM-dd. A missing segment or a value
                                // that is not a date falls to the catch, which shows the raw value
                                // encoded.
                                string DateStr = DateTime.Parse(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString()).ToString(dtIsList.Rows[ii]["Content"].ToString().Split(',')[1].Split('=')[1]);
                                s_item.Append("<td>" + HttpUtility.HtmlEncode(DateStr) + "</td>");
                            }
                            catch
                            {
                                s_item.Append("<td>" + HttpUtility.HtmlEncode(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString()) + "</td>");
                            }
                            break;
                        case "bit":
                            try
                            {
                                string BitStr = Function.GetStyleTrue(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString());
                                // Clicking the cell calls setBitField with the table, key column,
                                // user id and field name. The span id bitfield_{field}_{userid}
                                // lets the script find this cell to update it.
                                s_item.Append("<td onclick=\"setBitField('" + modelUserModel.TableName + "','UserId','" + UserId + "','" + dtIsList.Rows[ii]["Name"].ToString() + "')\" style=\"cursor:pointer\" title=\"点击设置\"><span id=\"bitfield_" + dtIsList.Rows[ii]["Name"].ToString() + "_" + UserId + "\">" + BitStr + "</span></td>");
                            }
                            catch
                            {
                                // If GetStyleTrue throws, the raw value is shown encoded, and the
                                // cell stays clickable.
                                string BitStr = HttpUtility.HtmlEncode(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString());
                                s_item.Append("<td onclick=\"setBitField('" + modelUserModel.TableName + "','UserId','" + UserId + "','" + dtIsList.Rows[ii]["Name"].ToString() + "')\" style=\"cursor:pointer\" title=\"点击设置\"><span id=\"bitfield_" + dtIsList.Rows[ii]["Name"].ToString() + "_" + UserId + "\">" + BitStr + "</span></td>");
                            }
                            break;
                        case "text":
                            switch (dtIsList.Rows[ii]["Name"].ToString().ToLower())
                            {
                                case "userid":
                                    try
                                    {
                                        // The user is looked up again for its ModelId so the link
                                        // goes to that model's SetUser page. If the lookup fails,
                                        // the id is shown as plain text.
                                        modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                        s_item.Append("<td><a href=\"../user/SetUser.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + dr["UserId"].ToString() + "\">" + dr["UserId"].ToString() + "</a></td>");
                                    }
                                    catch
                                    {
                                        s_item.Append("<td>" + dr["UserId"].ToString() + "</td>");
                                    }
                                    break;
                                case "username":
                                    try
                                    {
                                        modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                                        // Links to the User_{ModelId}.aspx page of the user's own
                                        // model.
                                        s_item.Append("<td><a href=\"../user/User_" + modelUser.ModelId + ".aspx?UserId=" + modelUser.UserId + "\">" + HttpUtility.HtmlEncode(dr["UserName"].ToString()) + "</a></td>");
                                    }
                                    catch
                                    {
                                        s_item.Append("<td>" + HttpUtility.HtmlEncode(dr["UserName"].ToString()) + "</td>");
                                    }
                                    break;
                                default:
                                    // The full encoded value goes in the title, and the cell text
                                    // is cut by SubStrByByte with a limit of 50.
                                    s_item.Append("<td title=\"" + Function.Encode(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString()), 50) + "</td>");
                                    break;
                            }
                            break;
                        case "radio":
                            s_item.Append("<td>" + HttpUtility.HtmlEncode(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString()) + "</td>");
                            break;
                        default:
                            s_item.Append("<td title=\"" + Function.Encode(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(dr[dtIsList.Rows[ii]["Name"].ToString()].ToString()), 50) + "</td>");
                            break;
                    }
                }
                (e.Item.FindControl("lit_item") as Literal).Text = s_item.ToString();
            }
            catch
            {

            }
        }
    }

    protected void RepUserList_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int UserId = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Lock":
                modelUser = bllUser.GetModel(UserId);
                // Reads the current lock flag and writes its negation to D_User, so each click
                // toggles it.
                bllModel.UpdateOneFieldValue("D_User", "IsLock", (!modelUser.IsLock).ToString(), "Boolean", "UserId", UserId.ToString(), "Integer");
                break;
            case "Status":
                // Sets Status to 1 whatever its current value.
                bllModel.UpdateOneFieldValue("D_User", "Status", "1", "Integer", "UserId", UserId.ToString(), "Integer");
                break;
            case "delete":
                bllUser.Delete(UserId);
                break;
        }
        // Rebinds with the query-string page and filter so the change shows at once.
        BindPage();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Each checked row's id comes from its TextBox1. The message follows the loop even when
        // nothing was checked, and its link goes to UserList.aspx with the same ModelId.
        if (RepUserList.Items.Count > 0)
        {
            for (int i = 0; i < RepUserList.Items.Count; i++)
            {
                CheckBox chk = (CheckBox)RepUserList.Items[i].FindControl("CheckBox1");
                if (chk.Checked)
                {
                    TextBox tx = (TextBox)RepUserList.Items[i].FindControl("TextBox1");
                    bllUser.Delete(int.Parse(tx.Text));
                }
            }
            Function.AdminMsg(1, "<li>成功删除选中用户</li><li><a href='user/UserList.aspx?ModelId=" + ModelId + "'>返回用户列表</a></li>");
        }
    }

    /// <summary>
    /// 获得用户组名称
    /// </summary>
    public string GetGroupName(string UserGroupId)
    {
        // A missing group yields a plain not-found text, and a non-numeric id makes int.Parse
        // throw.
        modelUserGroup = bllUserGroup.GetModel(int.Parse(UserGroupId));
        if (modelUserGroup != null)
            return modelUserGroup.GroupName;
        else
            return "用户组不存在";
    }



    protected void Button2_Click(object sender, EventArgs e)
    {
        // These locals shadow the fields. The search is sent by redirect so Page_Load applies it,
        // and the new URL carries no P, so paging restarts at page 1.
        string field = DropUserType.SelectedValue;
        string keyword = txtKeyWord.Text.Trim();
        Response.Redirect("UserInfoList.aspx?ModelId=" + ModelId + "&field=" + field + "&keyword=" + Function.UrlEncode(keyword) + "");
    }

    B_Excel bllExcel = new B_Excel();
    protected void Button3_Click(object sender, EventArgs e)
    {
        try
        {
            // dtUser is an instance field and is not kept across postbacks, so the page is bound
            // again to refill it. Only the current page of the current search is exported.
            BindPage();
            // The returned name is shown as a file under /common/excel with an .xls extension.
            string FileName = bllExcel.Export(bllExcel.UserExcelTable(dtUser, modelUserModel.TableName));
            Function.AdminMsg(1, "<li>成功导出Excel</li><li>/common/excel/" + FileName + ".xls</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception ex)
        {
            Function.AdminMsg(0, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        try
        {
            // Exports every user in the model's table, ignoring paging and search.
            string FileName = bllExcel.Export(bllExcel.UserExcelTable(bllUser.GetAllUser(modelUserModel.TableName), modelUserModel.TableName));
            Function.AdminMsg(1, "<li>成功导出Excel</li><li>/common/excel/" + FileName + ".xls</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception ex)
        {
            Function.AdminMsg(0, "<li>" + ex.Message + "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
