/*
 * Lists shop orders to admins who hold the "Orders" permission, one page at a time, newest first.
 * The page number comes from the "p" query value. A repeater "delete" command removes one order,
 * and Button2 removes every row whose checkbox is ticked. Each deletion removes the order and then
 * its order items, both by the same order id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
///订单列表
/// </summary>
public partial class admin_shop_OrdersList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// A 1-based page index that stays 1 when "p" is missing or not an integer.
    /// </summary>
    protected int P = 1;

    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.BLL.B_ShopOrderItem bllShopOrderItem = new D.Shop.BLL.B_ShopOrderItem();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("Orders");

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            //绑定列表
            BindOrdersList();
        }
    }

    #region 绑定
    private void BindOrdersList()
    {
        string strWhere = string.Empty;

        DataTable ds = page.GetWhereTable(strWhere);
        // Paging settings: table D_ShopOrders keyed by OrderId, sorted by OrderId descending, with
        // the page size taken from the pager control and the page index P.
        page.tableName = "D_ShopOrders";
        page.Id = "OrderId";
        page.strOrder = "OrderId desc";
        page.pageSize = this.Pager.PageSize;
        page.pageIndex = P;
        this.RepOrdersList.DataSource = page.GetPage(ds);
        this.RepOrdersList.DataBind();

        this.Pager.RecordCount = page.RecordCount(ds);
        this.Pager.CurrentPageIndex = P;
        // For example, page 2 of 5 with 93 records at 20 per page renders "当前第2/5页 共93条记录 每页20条".
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    protected void RepOrdersList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The argument is parsed before the command name is checked, so every command raised by
        // the repeater must carry a numeric argument.
        int Id = System.Convert.ToInt32(e.CommandArgument);
        // The comparison ignores case, so "Delete" and "DELETE" also delete.
        if (e.CommandName.ToLower() == "delete")
        {
            bllShopOrders.Delete(Id);
            bllShopOrderItem.Delete(Id);
        }
        // The list is rebound after any command, so a deleted row disappears from the current
        // page.
        BindOrdersList();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {


    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepOrdersList.Items.Count > 0)
        {
            int OrderId = 0;
            for (int i = 0; i < RepOrdersList.Items.Count; i++)
            {
                // Each repeater row must contain a CheckBox1 checkbox and a txtOrderId textbox
                // that holds the order id; int.Parse throws if that text is not an integer.
                if (((CheckBox)RepOrdersList.Items[i].FindControl("CheckBox1")).Checked)
                {
                    OrderId = int.Parse(((TextBox)RepOrdersList.Items[i].FindControl("txtOrderId")).Text);

                    bllShopOrders.Delete(OrderId);
                    bllShopOrderItem.Delete(OrderId);
                }
            }
            // This message is shown whenever the repeater has rows, even when no checkbox was
            // ticked.
            D.Common.Function.AdminMsg(D.Common.MessageModel.success, "<li>成功删除选中的订单</li><li><a href='shop/OrdersList.aspx'>返回订单列表</a></li>");
        }

    }
}
