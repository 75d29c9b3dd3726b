/*
 * Lists the logged-in user's account records in pages. Page_Load requires a login and reads the
 * page number from the query string. On first load it fills the point labels from the site user
 * settings, and Bind then queries D_UserAccount for that user's rows and updates the pager
 * control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using System.Data.SqlClient;
using D.Model;
using D.BLL;

public partial class user_other_AccountList : System.Web.UI.Page
{
    B_UserAccount bllUserAccount = new B_UserAccount();
    Pager page = new Pager();
    protected int P = 1;

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        // A missing or non-numeric p leaves P at 1, because the parse error is swallowed.
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));

            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            modelSiteUser = bllSiteUser.GetModel();
            LitPoint.Text = LitPoint2.Text = modelSiteUser.PointName;
            LitPointUnit.Text = modelSiteUser.PointUnit;
            
            Bind();
        }
    }
    private void Bind()
    {
        //条件

        string where = "UserId[Integer](=)" + modelUser.UserId;
        // For user 42 the condition reads UserId[Integer](=)42. The same table feeds GetPage and
        // RecordCount, so the listed rows and the total count use one filter.
        DataTable table = page.GetWhereTable(where);

        page.tableName = "D_UserAccount";
        page.Id = "Id";

        // The page size comes from the Pager control, so the query and the pager display agree.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepUserAccount.DataSource = page.GetPage(table);
        RepUserAccount.DataBind();
        //分页
        Pager.RecordCount = page.RecordCount(table);
        Pager.CurrentPageIndex = P;
        // With page 2 of 5, 47 records and 10 per page, this shows 当前第2/5页 共47条记录 每页10条.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
}
