/*
 * Lets a signed-in member page through and delete the records they submitted to one form.
 * Page_Load loads the site, the member and their group, reads FormId and P, looks up the form, and
 * on every request loads into dtIsList the fields marked for the member list. FormDataBind fills
 * the repeater through the common Pager with a condition on the member's id.
 * RepModelList_ItemDataBound then writes one header cell and one value cell per dtIsList row.
 * Records are deleted through bllInfo, either by a row command or for the rows whose ids GetIdStr
 * collects.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using D.Conn;
using D.Common;

public partial class user_form_InfoList : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    protected D.Model.M_Form modelForm = new D.Model.M_Form();
    private D.Common.Pager page = new D.Common.Pager();
    private int P = 1;
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private DataTable dtIsList = new DataTable();
    private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();


    /// <summary>
    /// UserId is overwritten with the logged-in member's id in Page_Load before any binding.
    /// </summary>
    private int FormId = 0, UserId = 1;

    private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    private D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelSite = bllSite.GetModel();
        modelUser = bllUser.GetLoginModel();
        if (modelUser == null)
            Function.UserMsg(0, "<li>登录失效，请重新登录</li><li><a href='Login.aspx'>重新登录</a> <a href='" + Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
        if (modelUserGroup == null)
            Function.UserMsg(0, "<li>用户组不存在，登录失效</li><li><a href='Login.aspx'>重新登录</a> <a href='" + Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        UserId = modelUser.UserId;

        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
            try { FormId = int.Parse(Request.QueryString["FormId"]); }
            catch { }
        // Text that int.Parse rejects is ignored, so P stays 1 and FormId stays 0.
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
            try { P = int.Parse(Request.QueryString["P"]); }
            catch { }
        modelForm = bllForm.GetModel(FormId);
        if (modelForm == null)
            Function.UserMsg(0, "<li>该表单不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // Loaded outside the first-load branch because a row command rebinds on a postback, and
        // ItemDataBound reads these fields every time.
        dtIsList = bllField.GetIsUserList(modelForm.TableName);

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/css.css");
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            LitModelName.Text = modelForm.Name;
            FormDataBind();
        }
    }

    private void FormDataBind()
    {
        // The condition text joins the UserId column, an Integer type, an = operator and the
        // member's id; for example, member 7 gives UserId[Integer](=)7.
        string strWhere = "UserId[Integer](=)" + UserId;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = modelForm.TableName;
        page.Id = "Id";
        page.strWhere = "";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepModelList.DataSource = page.GetPage(dt);
        RepModelList.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The header loop and the item loop both walk dtIsList in row order, so each value
            // cell lines up under its Alias heading.
            for (int i = 0; i < dtIsList.Rows.Count; i++)
                sb.Append("<td>" + dtIsList.Rows[i]["Alias"].ToString() + "</td>");
            (e.Item.FindControl("lit_head") as Literal).Text = sb.ToString();
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label lblInfoId = (Label)e.Item.FindControl("InfoId");

            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            System.Text.StringBuilder _sb = new System.Text.StringBuilder();

            int _InfoId = int.Parse(lblInfoId.Text);
            for (int i = 0; i < dtIsList.Rows.Count; i++)
            {
                switch (dtIsList.Rows[i]["FieldData"].ToString().ToLower())
                {
                    case "date":
                        // Blank or whitespace-only dates give an empty cell instead of reaching
                        // DateTime.Parse.
                        if (string.IsNullOrEmpty(dr[dtIsList.Rows[i]["Name"].ToString()].ToString().Trim()))
                            _sb.Append("<td></td>");
                        else
                            _sb.Append("<td>" + DateTime.Parse(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()).ToString(dtIsList.Rows[i]["Content"].ToString().Split(',')[1].Split('=')[1]) + "</td>");
                        break;
                    default:
                        // The encoded full value goes into the title, and at most 50 bytes of it
                        // go into the cell text.
                        _sb.Append("<td title=\"" + Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(dr[dtIsList.Rows[i]["Name"].ToString()].ToString()), 50) + "</td>");
                        break;
                }
            }
            (e.Item.FindControl("lit_item") as Literal).Text = _sb.ToString();
        }
    }

    protected void RepModelList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The command argument is a record id, and delete is matched in any letter case; the list
        // is rebound after any command so it shows the current rows.
        int Id = Convert.ToInt32(e.CommandArgument.ToString());
        if (e.CommandName.ToLower() == "delete")
            bllInfo.DeleteInfo(modelForm.TableName, "Id", Id);
        FormDataBind();
    }
    private string GetIdStr()
    {
        string idStr = string.Empty;
        // Each checked row adds its InfoId text and a comma, and the last comma is cut; for
        // example, checked rows 3 and 8 give 3,8, and no checked rows give an empty string.
        if (RepModelList.Items.Count > 0)
        {
            for (int i = 0; i < RepModelList.Items.Count; i++)
            {
                if (((CheckBox)RepModelList.Items[i].FindControl("CheckBox1")).Checked)
                    idStr += ((Label)RepModelList.Items[i].FindControl("InfoId")).Text + ",";
            }
        }
        if (idStr.EndsWith(",")) idStr = idStr.Substring(0, idStr.Length - 1);
        return idStr;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string idStr = GetIdStr();
        if (idStr.Length == 0)
        { Function.UserMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); return; }
        try
        {
            // With DelInfoImage on, each id is deleted by its own call; otherwise the whole
            // comma-separated list goes in one call.
            if (modelSite.DelInfoImage)
            {
                string[] strArray = idStr.Split(',');
                for (int i = 0; i < strArray.Length; i++)
                {
                    // A failure on one id is swallowed, so the remaining ids are still deleted.
                    try
                    {
                        bllInfo.DeleteInfo(modelForm.TableName, "Id", int.Parse(strArray[i]));
                    }
                    catch { }
                }
            }
            else
                bllInfo.DeleteInfo(modelForm.TableName, "Id", GetIdStr());
            Function.UserMsg(1, "<li>成功删除选中记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
        }
        catch (Exception ex)
        {
            // An exception outside the per-id loop is shown to the member as its message.
            Function.UserMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
