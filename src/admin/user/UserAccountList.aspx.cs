/*
 * Admin page that lists records from table D_UserAccount a page at a time, optionally limited to
 * one user. Page_Load reads the page number p and UserId from the query string, keeping the
 * defaults 1 and 0 when a value is missing or not numeric. On first load it shows the site's point
 * name and binds the list. UserAccountListBind turns the filter into the Pager condition string,
 * fetches one page and gives the total count to the pager control.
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
using D.BLL;
using D.Model;
using D.Pager;

public partial class admin_user_UserAccountList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();//实例化管理员类
    Pager page = new Pager();
    protected int P = 1;
    B_UserAccount bllUserAccount = new B_UserAccount();//实例化会员充值记录类
    B_SiteUser bllSiteUser = new B_SiteUser();//实例化站点设置类
    M_SiteUser modelSiteUser = new M_SiteUser();//实例化站点设置实体类
    protected int UserId = 0;//定义会员Id
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("UserAccount");
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))//判断页数不为空
        {
            try
            {
                P = Int32.Parse(Request.QueryString["p"]);//获得页数
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))//判断用户Id不为空
        {
            try
            {
                UserId = Int32.Parse(Request.QueryString["UserId"]);//获得用户Id
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            modelSiteUser = bllSiteUser.GetModel();//初始化站点设置实体对象
            LitPoint.Text = LitPoint2.Text = modelSiteUser.PointName;
            UserAccountListBind();
        }
    }

    private void UserAccountListBind()
    {
        string strWhere = "";//定义筛选条件
        // A UserId of 0 means no filter, so records of all users are listed; UserId=12 gives the
        // condition "UserId[int](=)12".
        if (UserId != 0)//如果用户Id不为空
        {
            // When a condition already exists, the new one is joined to it with the @and;
            // separator.
            if (strWhere.Length > 0)
            {
                strWhere = strWhere + "@and;UserId[int](=)" + UserId;
            }
            else
            {
                strWhere = strWhere + "UserId[int](=)" + UserId;
            }
        }
        // The condition table is built first, and both GetPage and RecordCount read it after the
        // table name and paging settings are set.
        DataTable dt = page.GetWhereTable(strWhere);//获得包含筛选条件数据列
        page.tableName = "D_UserAccount";//定义表名称
        page.Id = "Id";//定义唯一主键
        page.pageSize = Pager.PageSize;//定义页面容量
        page.pageIndex = P;//定义页数
        RepUserAccountList.DataSource = page.GetPage(dt);
        RepUserAccountList.DataBind();//绑定充值记录数据
        // The pager gets the full match count rather than the page's row count, so its page total
        // covers all matching records.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);//自定义属性页
    }
}
