/*
 * Lists saved search definitions from bllSearch in the RepSearch repeater. An admin can delete,
 * copy or generate a single row, or generate every checked row at once. Single-row commands go
 * through RepSearch_Delete, which rebinds the list afterwards. Button1_Click walks the repeater
 * items and passes each checked row's Id to the shared create object.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;

public partial class admin_model_SearchList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    B_Admin bllAdmin = new B_Admin();
    B_Search bllSearch = new B_Search();
    D.Model.M_Search modelSearch = new D.Model.M_Search();
    D.Garvanex.CreateSearch create = new D.Garvanex.CreateSearch();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any command handler below.
        bllAdmin.CheckIsLogin();
        // Skin, image and list binding happen only on first load, so on postback the repeater
        // items and their check boxes come back from view state for Button1_Click to read.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            SearchBind();
        }
    }

    #region 绑定 查询列表

    private void SearchBind()
    {
        RepSearch.DataSource = bllSearch.GetList();
        RepSearch.DataBind();
    }
    #endregion

    protected void RepSearch_Delete(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold an integer row Id. The command name is lower-cased, so
        // "Delete" and "delete" both match, and unknown names only rebind.
        int id = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllSearch.Delete(id);
                break;
            case "create":
                try
                {
                     create.Start(id);
                    D.Common.Function.AdminMsg(1, "<li>成功生成查询文件</li><li><a href='model/SearchList.aspx'>返回列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='model/SearchList.aspx'>返回列表</a></li>", false);
                }
                break;
            case "copy":
               bllSearch.Copy(id);
                break;
        }
        // Rebinding after every command keeps the list in step with a delete or copy.
        SearchBind();
    }
    /// <summary>
    /// 返回布局方式
    /// </summary>
    public string GetLayout(string str)
    {
        // Only the exact value "DataList" gets the blue multi-column label; anything else, null
        // included, is shown as single-column.
        if (str == "DataList")
            return "<font color=\"blue\">多行多列</font>";
        else
            return "多行单列";
    }
    #region 生成选中内容 ======
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (RepSearch.Items.Count > 0)
        {
            for (int i = 0; i < RepSearch.Items.Count; i++)
            {
                if ((RepSearch.Items[i].FindControl("CheckBox1") as CheckBox).Checked)
                {
                    // The row Id is read back from the Literal1 text, so that control must render
                    // the numeric Id.
                    create.Start(int.Parse((RepSearch.Items[i].FindControl("Literal1") as Literal).Text));
                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功生成选中内容</li><li><a href='model/SearchList.aspx'>返回查询列表</a></li>");
        }
    }
    #endregion

    protected void RepSearch_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no DataItem, so only data rows are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            System.Data.DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
            // A row whose Aspxcs column is "1" gets a dialog link with TypeId=3 and its own Id as
            // TableId; other rows get inert text.
            if (dr["Aspxcs"].ToString() == "1")
            {
                Literal LitAspxcs = (Literal)e.Item.FindControl("LitAspxcs");
                LitAspxcs.Text = "<a href=\"javascript:\" onclick=\"WinOpenLhgDialog('设置【" + dr["Name"].ToString() + "】Aspx.cs文件内容','../../" + D.Common.Function.GetAdminFolder() + "/common/aspxcs.aspx?TypeId=3&TableId=" + dr["Id"].ToString() + "', 800, 500,'" + D.Common.Function.GetCssName() + "')\">设置Aspx.cs</a>";
            }
            else
            {
                Literal LitAspxcs = (Literal)e.Item.FindControl("LitAspxcs");
                LitAspxcs.Text = "<font  disabled=\"disabled\">设置Aspx.cs</font>";
            }
        }
    }
}
