/*
 * Shows the logged-in user's shop orders one page at a time. Page_Load requires a login, loads
 * that user and reads the requested page number from the query string. On first load it sets the
 * stylesheet and binds the Repeater through OrdersBind, which takes the D_ShopOrders rows for this
 * user one page at a time and fills in the pager's summary text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.BLL;
using D.Model;
using D.Common;
using Wuqi.Webdiyer;

public partial class user_shop_OrdersList : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    /// <summary>
    /// Page number from the "p" query value. It stays 1 when that value is absent or not an
    /// integer, because the parse failure is swallowed.
    /// </summary>
    protected int P = 1;
    Pager page = new Pager();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            OrdersBind();
        }
    }

    #region 绑定订单列表
    private void OrdersBind()
    {
        // Filter on the current user's id; for example, user 42 gives UserId[Integer](=)42.
        string strWhere = "UserId[Integer](=)" + modelUser.UserId;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_ShopOrders";
        page.Id = "OrderId";
        // Page size is taken from the pager control, so the query and the control use the same
        // number of rows per page.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        this.RepOrders.DataSource = page.GetPage(dt);
        this.RepOrders.DataBind();
        // RecordCount is set before the summary text is built, because that text reads PageCount,
        // which the pager works out from RecordCount and PageSize.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = "当前第" + this.Pager.CurrentPageIndex.ToString() + "/" + this.Pager.PageCount.ToString() + "页 共" + this.Pager.RecordCount.ToString() + "条记录 每页" + this.Pager.PageSize.ToString() + "条";
    }
    #endregion

}
