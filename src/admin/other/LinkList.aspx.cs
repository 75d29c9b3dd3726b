/*
 * Shows the D_Link table one page at a time to a logged-in administrator. Page_Load reads the page
 * number from the p query value into P. LinkBind sets the Pager helper's table, key column,
 * Id-descending order and page size, binds that page to RepLink and copies the counts to the Pager
 * control. A Del command deletes one link and rebinds, and UrlType and LinkState turn numeric
 * codes into the text shown for each row.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using D.BLL;
using D.Common;
using System.Web;

/// <summary>
/// 描述：链接列表 
/// </summary>
public partial class admin_other_LinkList : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    protected int P = 1;
    B_Link bllLink = new B_Link();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!String.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // If the value is not an integer, the error is swallowed and P stays 1.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Binding runs only on the first load; after a postback the list is rebound by the
            // item command handler.
            LinkBind();
        }

       


    }



    

     /// <summary>
    /// 绑定链接列表
    /// </summary>
    private void LinkBind()
    {
        string strWhere = "";
        DataTable strTable = page.GetWhereTable(strWhere);
        page.tableName = "D_Link";
        page.Id = "Id";
        page.strOrder = "Id desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLink.DataSource = page.GetPage(strTable);
        RepLink.DataBind();

        Pager.RecordCount = page.RecordCount(strTable);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);

    }



    /// <summary>
    /// 行绑定时执行
    /// </summary>

    protected void RepLink_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {

            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            LinkButton delbtn = (LinkButton)e.Item.FindControl("LinkButton1");
            // LinkButton1 is hidden on every data row, so the list shows no per-row delete button.
            delbtn.Visible = false;


        }
    }

    /// <summary>
    /// Repeater命令处理
    /// </summary>
    protected void RepLink_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // The command argument must be an integer id, or the parse throws before the switch.
        int LinkId = int.Parse(e.CommandArgument.ToString());
        string act = e.CommandName;

        switch (act)
        {
            case "Del":
                bllLink.Delete(LinkId);
                break;
        }
        LinkBind();
    }


    /// <summary>
    /// 显示类别
    /// </summary>
    public string UrlType(int id)
    {
        // Only code 1 is shown as text; every other value, 0 included, is shown as image.
        if (id == 1)
        {
            return "文字";
        }
        else
        {
            return "图片";
        }
    }



     /// <summary>
    /// 显示状态
    /// </summary>
    public string LinkState(int id)
    {
        switch (id)
        {
            case 1:
                return "<span style='color:red;'>提交申请</span>";
            case 2:
                return "审核中";
            case 3:
                return "正常";
        }
        // A code other than 1, 2 or 3 shows nothing.
        return string.Empty;
    }

}
