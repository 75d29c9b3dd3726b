/*
 * Pages through notices with State 3 for a logged-in user. Page_Load takes the page number from
 * the "p" query value, keeping 1 when it is absent or not an integer, and binds once on first
 * load. BindNoticeList builds the filter, gets the full table and the current page slice from the
 * shared Pager helper, and gives the record count and page index to the pager control.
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
using Wuqi.Webdiyer;

public partial class user_other_NoticeList : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;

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
            catch
            { }
        }

        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            BindNoticeList();
        }
    }

    private void BindNoticeList()
    {
        // Only notices whose State equals 3 are listed; notices in other states never appear on
        // this page.
        string strWhere = "State[Integer](=)3";
        DataTable dtAll = page.GetWhereTable(strWhere);
        page.tableName = "D_Notice";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        // The page slice is cut from dtAll, the full filtered table, using the tableName, Id,
        // pageSize and pageIndex set just above.
        RepNoticeList.DataSource = page.GetPage(dtAll);
        RepNoticeList.DataBind();

        Pager.RecordCount = page.RecordCount(dtAll);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
}
