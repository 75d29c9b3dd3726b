/*
 * Lists the ads of one ad zone, page by page, for a logged-in admin. Page_Load reads the zone Id
 * and the page number from the query string, shows the zone name and calls AdBind, which fills the
 * repeater and the pager text. RepAdZone_ItemCommand deletes an ad on "Del" and rebinds, while
 * GetShowType and GetAuditing turn stored codes into display labels.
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
using D.Common;
using Wuqi.Webdiyer;
using D.Model;

public partial class admin_ad_adList : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    /// <summary>
    /// Current page number. It stays 1 when p is missing or not numeric.
    /// </summary>
    protected int P = 1;
    /// <summary>
    /// Ad zone Id from the query. It stays 0 when absent or not numeric, and it both selects the
    /// zone name and filters the ad rows.
    /// </summary>
    private int ParentId;
    private B_AdZone bllAdZone = new B_AdZone();
    private M_AdZone modelZone = new M_AdZone();
    private B_Ad bllAd = new B_Ad();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                this.ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                this.P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            modelZone = bllAdZone.GetModel(this.ParentId);
            Literal1.Text = "【" + modelZone.Name + "】广告列表";
            AdBind();
        }
    }

    private void AdBind()
    {
        // For ParentId 5 the filter reads "ParentId[int](=)5".
        string strWhere = "ParentId[int](=)" + this.ParentId;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Ad";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.strOrder = "Id desc";
        page.pageIndex = P;
        RepAdZone.DataSource = page.GetPage(dt);
        RepAdZone.DataBind();
        // GetPage and RecordCount receive the same filtered table dt, so the rows and the total
        // come from one filter.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // Fills the pager line with current page, page count, record count and page size, in that
        // order.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepAdZone_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllAd.Delete(id);
                break;
        }
        // Rebinds after any command, so a deleted ad disappears while the list stays on page P.
        AdBind();
    }

    /// <summary>
    /// Codes "1" to "4" map to image, Flash, text and code labels. Any other value gives an empty
    /// string.
    /// </summary>
    public string GetShowType(string showtype)
    {
        switch (showtype)
        {
            case "1":
                return "图片";
            case "2":
                return "Flash";
            case "3":
                return "文字";
            case "4":
                return "代码";
        }
        return string.Empty;
    }

    /// <summary>
    /// "1" gives a red pending-review label and "2" an approved label. Anything else gives an empty
    /// string.
    /// </summary>
    public string GetAuditing(string auditing)
    {
        switch (auditing)
        {
            case "1":
                return "<font color=red>等待审核</font>";
            case "2":
                return "审核通过";
        }
        return string.Empty;
    }
}
