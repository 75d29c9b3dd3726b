/*
 * Shows the stored sitemap definitions in pages, newest Id first, and handles the delete and
 * create commands from each row. Delete removes the record and rebinds the list. Create generates
 * the sitemap file and reports either success or the exception message.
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
public partial class admin_sitemap_SitemapList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Sitemap bllSitemap = new D.BLL.B_Sitemap();
    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Sitemap");
        if (Page.IsPostBack == false)
        {

            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            SitemapBind();
        }
    }
    /// <summary>
    /// Sitemap列表绑定
    /// </summary>
    private void SitemapBind()
    {
        //绑定分页
        string where = string.Empty;
        // An empty where clause lists every sitemap in the D_Sitemap table. The same filter table
        // feeds both the page query and the record count.
        DataTable table = page.GetWhereTable(where);
        page.tableName = "D_Sitemap";
        page.Id = "Id";
        page.strOrder = "Id desc";//排列方式
        page.pageSize = Pager.PageSize;//每页大小
        page.pageIndex = P;
        RepSitemap.DataSource = page.GetPage(table);
        RepSitemap.DataBind();

        Pager.RecordCount = page.RecordCount(table);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
            Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepSitemap_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument carries the row's sitemap Id, and command names match regardless of
        // letter case.
        int Id = System.Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllSitemap.Delete(Id);
                // Rebinding after a delete refreshes the list at the same page index.
                SitemapBind();
                break;
            case "create":
                // A failed generation is caught, and its message is shown with a link back to the
                // list.
                try
                {
                    bllCreate.CreateSitemap(Id);
                    Function.AdminMsg(1, "<li>成功生成XML</li><li><a href='sitemap/SitemapList.aspx'>返回列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='sitemap/SitemapList.aspx'>返回列表</a></li>");
                }
                break;

        }
    }
}
