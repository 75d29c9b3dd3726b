/*
 * Lists shop distribution addresses one page at a time. Every request first passes the
 * "ShopDistributionAddress" shop permission check. The page number comes from the "p" query value
 * and falls back to 1. The Pager helper is given the table, key column, ordering and page size,
 * and it returns the rows and the record count that drive the pager control's status text.
 * GetAreaValue shortens a stored area string for display.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Shop.Model;
using D.Shop.BLL;
using D.Common;

public partial class admin_shop_ShopDistributionAddress : System.Web.UI.Page
{
    B_ShopDistributionAddress bllShopDistributionAddress = new B_ShopDistributionAddress();
    B_Admin bllAdmin = new B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current 1-based page index, 1 unless the query string supplies another.
    /// </summary>
    protected int  P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("ShopDistributionAddress");
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            // A value that does not parse is ignored, so P stays 1. Any integer, including 0 or a
            // negative one, is taken as it is.
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            ShopDistributionAddressBind();
        }
    }
    /// <summary>
    /// 绑定收货地址
    /// </summary>
    private void ShopDistributionAddressBind()
    {
        // The empty where string is passed to GetWhereTable, so no filter is added.
        string strWhere = string.Empty;
        System.Data.DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_ShopDistributionAddress";
        page.Id = "UserId";
        page.strOrder = "AddTime desc";
        // The page size comes from the pager control, so the rows and the control's page count
        // stay in step.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepShopDistributionAddress.DataSource = page.GetPage(dt);
        RepShopDistributionAddress.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // PageCount is read here, after RecordCount has been set.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepShopDistributionAddress_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

    }
    /// <summary>
    /// 获取地区信息
    /// </summary>
    public string GetAreaValue(string AreaValue)
    {
        // Keeps the text before '=' in each comma-separated item and joins the results with no
        // separator, so "A=1,B=2" gives "AB". An item without '=' is kept whole.
        string[] Value = AreaValue.Split(',');
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < Value.Length; i++)
        {
            sb.Append(Value[i].Split('=')[0]);

        }
        return sb.ToString();
    }
}
