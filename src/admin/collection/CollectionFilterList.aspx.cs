/*
 * Lists the saved collection filters in a paged repeater and deletes one on command. Page_Load
 * checks the "Collection" permission and reads the page number from the query string. On the first
 * request it also sets the skin stylesheet and binds the list. CollectionFilterBind is the single
 * binding path, and the delete handler calls it too, so the list is rebuilt after each command.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
using System.Data;

public partial class admin_Collection_CollectionFilterList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    Pager page = new Pager();

    // 传递参数
    protected int P = 1;                      

    B_Collection_Filter bllCollectionFilter = new B_Collection_Filter();
	
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //检查用户权限
        bllAdmin.CheckIsLogin("Collection");

        // 判断从第几页开始查询
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // A missing or non-numeric "p" such as "abc" leaves P at 1, because the parse
                // failure is swallowed.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { ;}
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            CollectionFilterBind();
        }
    }

    #region 采集过滤器绑定
    /// <summary>
    /// 采集过滤器绑定
    /// </summary>
    private void CollectionFilterBind()
    {
        string swhere = "";

        DataTable dt = page.GetWhereTable(swhere);

        page.tableName = "D_Collection_Filter";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepCollectionFilter.DataSource = page.GetPage(dt);
        RepCollectionFilter.DataBind();

        // The record count and current index are assigned before the info text is built, because
        // the format string reads them back from Pager.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    /// <summary>
    /// 取得类型
    /// </summary>
    /// <returns></returns>
    public string GetType(string type)
    {
        // Maps the stored filter type code to its label. "1" and "2" have labels, and any other
        // value, including null, yields an empty string.
        switch (type)
        {
            case "1":
                return "简单过滤";
            case "2":
                return "高级过滤";
            default:
                return "";
        }
    }

    #region 删除采集过滤器
    /// <summary>
    /// 删除采集过滤器
    /// </summary>
    protected void RepCollectionFilter_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold an integer id. Only the "Del" command deletes, but the list is
        // rebound after any command.
        int id = int.Parse(e.CommandArgument.ToString());
        string Command = e.CommandName;
        switch (Command)
        {
            case "Del":
                bllCollectionFilter.Delete(id);
                break;
        }
        CollectionFilterBind();
    }
    #endregion
}
