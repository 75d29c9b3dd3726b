/*
 * Lists the records of the D_InsertWeb table in a paged repeater and lets an admin remove a record
 * or generate an .aspx page for one or several records through CreateAspx.Start. Page_Load checks
 * the login, reads the page number from the "p" query value into P, and binds the list only on the
 * first request. InsertWebBind uses that same P both to fetch the page of rows and to set the
 * pager control, so the two stay in step. The remaining methods build each row's HTML from its
 * column values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObriLin.COM;
using D.Common;
using D.Model;
using D.BLL;
using D.Pager;
using Wuqi.Webdiyer;
using D.Garvanex;

public partial class admin_model_InsertWeb : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Stays 1 when "p" is missing or is not an integer, because the parse failure below is
    /// swallowed.
    /// </summary>
    protected int P = 1;
    private CreateAspx createaspx = new CreateAspx();
    private B_InsertWeb bllInsertWeb = new B_InsertWeb();
    private B_InfoModel bllInfoModel = new B_InfoModel();
    private M_InfoModel modelInfoModel = new M_InfoModel();
    protected void Page_Load(object sender, EventArgs e)
    {
        //调用强制登录函数
        bllAdmin.CheckIsLogin("ModelWeb");
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        // Postbacks skip rebinding, so Button1_Click reads the repeater items and checkboxes
        // restored from the previous render.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            InsertWebBind();
        }
    }

    private void InsertWebBind()
    {
        string strSearch = "";
        // The empty search string yields one filter table, which feeds both GetPage and
        // RecordCount.
        DataTable dtAdd = page.GetWhereTable(strSearch);
        page.tableName = "D_InsertWeb";
        page.Id = "Id";
        // Page size is taken from the pager control so fetched rows and pager arithmetic use the
        // same value.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepInsertWeb.DataSource = page.GetPage(dtAdd);
        RepInsertWeb.DataBind();
        //for Ajax
        Pager.RecordCount = page.RecordCount(dtAdd);
        Pager.CurrentPageIndex = P;
        // Shows current page / page count, total records and records per page.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepInsertWeb_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        #region 点击相应控件操作数据
        // CommandArgument must be an integer record id; any other text makes int.Parse throw.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Delete":
                bllInsertWeb.Delete(Id);
                Function.AdminMsg(1, "<li>成功移除该条记录</li><li><a href='model/InsertWeb.aspx'>返回录入界面列表</a></li>");
                break;
            case "Create":
                try
                {
                    // The second argument 0 is passed the same way in Button1_Click.
                    createaspx.Start(Id, 0);
                    Function.AdminMsg(1, "<li>成功生成Aspx</li><li><a href='model/InsertWeb.aspx'>返回录入界面列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    // A failed generation is reported with status 0 and the exception text;
                    // success above uses status 1.
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='model/InsertWeb.aspx'>返回录入界面列表</a></li>");
                }
                break;
        }
        #endregion
    }

    //浏览连接
    public string GetBrowseUrl(string TableName, string Id, string IsSystem, string IsAdmin)
    {
        // Overwrites the shared modelInfoModel field on each call; when no model matches TableName
        // the result is an empty string.
        modelInfoModel = bllInfoModel.GetModel(TableName);
        string Browse = string.Empty;
        if (modelInfoModel!=null)
        {
            // IsSystem is compared case-insensitively with "true". System models link to
            // Set_{ModelEnName}.aspx and other models add "_" plus the Id. IsAdmin "1" picks
            // ../info and any other value picks ../../user/info. Example: ModelEnName "News", Id
            // "5", IsSystem "False", IsAdmin "2" gives ../../user/info/Set_News_5.aspx.
            if (IsSystem.ToLower() == "true")
            {
                if (IsAdmin.ToLower() == "1")
                {
                    Browse = "<a href='../info/Set_" + modelInfoModel.ModelEnName + ".aspx" + "' target=\"_blank\">浏览</a>";
                }
                else
                {
                    Browse = "<a href='../../user/info/Set_" + modelInfoModel.ModelEnName + ".aspx" + "' target=\"_blank\">浏览</a>";
                }
            }
            else
            {
                if (IsAdmin.ToLower() == "1")
                {
                    Browse = "<a href='../info/Set_" + modelInfoModel.ModelEnName + "_" + Id + ".aspx" + "' target=\"_blank\">浏览</a>";
                }
                else
                {
                    Browse = "<a href='../../user/info/Set_" + modelInfoModel.ModelEnName + "_" + Id + ".aspx" + "' target=\"_blank\">浏览</a>";
                }
            }
        }
        return Browse;

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepInsertWeb.Items.Count > 0)
        {
            for (int i = 0; i < RepInsertWeb.Items.Count; i++)
            {
                // The record id for each checked row is read from the text of its Literal1
                // control, which must hold an integer.
                if (((CheckBox)RepInsertWeb.Items[i].FindControl("CheckBox1")).Checked)
                {
                    createaspx.Start(int.Parse(((Literal)RepInsertWeb.Items[i].FindControl("Literal1")).Text),0);
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中内容</li><li><a href='model/InsertWeb.aspx'>返回录入界面列表</a></li>");
        }
    }
    protected void RepInsertWeb_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows carry a DataItem; header and footer rows are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // Aspxcs "1" renders a link that opens a dialog on common/aspxcs.aspx with TypeId=1
            // and this row's Id; any other value renders inert text.
            if (dr["Aspxcs"].ToString() == "1")
            {
                ((Literal)e.Item.FindControl("LitAspxcs")).Text = "<a href=\"javascript:\" onclick=\"WinOpenLhgDialog('设置【" + dr["Name"].ToString() + "】Aspx.cs文件内容','../../" + Function.GetAdminFolder() + "/common/aspxcs.aspx?TypeId=1&TableId=" + dr["Id"].ToString() + "', 800, 500,'" + Function.GetCssName() + "')\">设置Aspx.cs</a>";
            }
            else
            {
                ((Literal)e.Item.FindControl("LitAspxcs")).Text = "<font  disabled=\"disabled\">设置Aspx.cs</font>";
            }
            // System records have their remove button disabled; all others get a confirmation
            // prompt before the postback.
            if (dr["IsSystem"].ToString().ToLower() == "true")
            {
                ((LinkButton)e.Item.FindControl("LinkButton1")).Enabled = false;
            }
            else
            {
                ((LinkButton)e.Item.FindControl("LinkButton1")).Attributes.Add("onclick", "return confirm('确定移除该条记录吗?')");
            }
        }
    }
    /// <summary>
    /// "1" maps to a green admin-backend label and "2" to an orange user-backend label; any other
    /// value yields an empty string.
    /// </summary>
    public string GetUse(string use)
    {
        string re = string.Empty;
        switch (use)
        {
            case "1":
                re = "<font color=\"green\">管理员后台</font>";
                break;
            case "2":
                re = "<font color=\"#ff6600\">用户后台</font>";
                break;
        }
        return re;
    }
}
