/*
 * Admin list of collection history records, with paging, deletion and re-collection of their URLs.
 * Page_Load reads the page number from the query and binds the repeater on first load.
 * CollectionHistoryBind fills the repeater and pager for that page. The repeater command handler
 * deletes one record or re-runs collection for one URL, and the buttons act on checked rows or
 * clear records in bulk. Collecting a URL needs both the item settings and the list settings. Both
 * are looked up by the record's ItemId and passed together to B_Collection.
 */
using D.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using System.Data;

public partial class admin_collection_CollectionHistoryList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current page number, counted from 1. It stays 1 when the p query value is missing or not an
    /// integer.
    /// </summary>
    protected int P = 1;
    B_Collection_History bllCollectionHistory = new B_Collection_History();
    M_Collection_History modelCollectionHistory = new M_Collection_History();
    M_Collection_Item modelCollectionItem = new M_Collection_Item();
    B_Collection_Item bllCollectionItem = new B_Collection_Item();
    B_Collection_List bllCollectionList = new B_Collection_List();
    M_Collection_List modelCollectionList = new M_Collection_List();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {

            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            CollectionHistoryBind();
        }
    }

    //绑定数据
    private void CollectionHistoryBind()
    {
        string sqlWhere = "";
        DataTable dt = page.GetWhereTable(sqlWhere);

        page.tableName = "D_Collection_History";
        page.Id = "Id";
        // The page size is taken from the AspNetPager control, so the query and the pager agree on
        // how many rows one page holds.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepCollectionHistory.DataSource = page.GetPage(dt);
        RepCollectionHistory.DataBind();

        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // The info line shows current page, page count, total records and page size. For example,
        // 48 records at 10 per page on page 2 gives 当前第2/5页 共48条记录 每页10条.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepCollectionHistory_Delete(object sender, RepeaterCommandEventArgs e)
    {
        // Command names are compared in lower case, so "Delete" and "delete" both match. Any other
        // name does nothing.
        switch (e.CommandName.ToLower())
        {
            case "delete"://删除记录
                int Id = Convert.ToInt32(e.CommandArgument);
                bllCollectionHistory.Delete(Id);
                // Rebinding after the delete stops the repeater from still showing the removed
                // row.
                CollectionHistoryBind();
                break;
            case "collection"://采集此Url
                string url = e.CommandArgument.ToString();
                // The command argument is the URL itself. The history record is looked up by that
                // URL to find which item it belongs to.
                modelCollectionHistory = bllCollectionHistory.GetModel(url);

                modelCollectionItem = bllCollectionItem.GetModel(modelCollectionHistory.ItemId);
                modelCollectionList = bllCollectionList.GetModel(modelCollectionHistory.ItemId);
                // Any exception from building B_Collection or collecting the URL is caught here,
                // and its message is shown as an error.
                try
                {
                    B_Collection bllCollection = new B_Collection(modelCollectionItem, modelCollectionList);
                    bllCollection.ExecCollecionUrl(url);
                    Function.AdminMsg(1, "<li>采集成功</li>" +
                    "<li><a href='collection/CollectionHistoryList.aspx'>返回采集历史记录</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li>" +
                    "<li><a href='collection/CollectionHistoryList.aspx'>返回采集历史记录</a></li>");
                }
                break;
        }
    }

    //采集选择Url
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        if (RepCollectionHistory.Items.Count > 0)
        {
            for (int i = 0; i < RepCollectionHistory.Items.Count; i++)
            {
                // Each row holds its values in text boxes: TextBox2 holds the item Id and TextBox1
                // the URL. For example, a checked row whose TextBox2 reads "5" collects its URL
                // with item 5's settings.
                if (((CheckBox)RepCollectionHistory.Items[i].FindControl("CheckBox1")).Checked)
                {
                    int itemId = int.Parse(((TextBox)RepCollectionHistory.Items[i].FindControl("TextBox2")).Text);
                    modelCollectionItem = bllCollectionItem.GetModel(itemId);
                    modelCollectionList = bllCollectionList.GetModel(itemId);
                    B_Collection bllCollection = new B_Collection(modelCollectionItem, modelCollectionList);
                    bllCollection.ExecCollecionUrl(((TextBox)RepCollectionHistory.Items[i].FindControl("TextBox1")).Text);
                }
            }
            Function.AdminMsg(1, "<li>成功采集选择Url</li>" +
                "<li><a href='collection/CollectionHistoryList.aspx'>返回采集历史记录</a></li>");
        }
    }
    //删除选择Url
    protected void Button2_Click(object sender, System.EventArgs e)
    {
        if (RepCollectionHistory.Items.Count > 0)
        {
            for (int i = 0; i < RepCollectionHistory.Items.Count; i++)
            {
                if (((CheckBox)RepCollectionHistory.Items[i].FindControl("CheckBox1")).Checked)
                {
                    // TextBox3 holds the history record's own Id for each row.
                    int id = int.Parse(((TextBox)RepCollectionHistory.Items[i].FindControl("TextBox3")).Text);
                    bllCollectionHistory.Delete(id);
                }
            }
            Function.AdminMsg(1, "<li>成功删除选择Url</li>" +
                "<li><a href='collection/CollectionHistoryList.aspx'>返回采集历史记录</a></li>");
        }
    }

    //清除所有记录
    protected void Button3_Click(object sender, System.EventArgs e)
    {
        // The DeleteAll argument picks which records the three bulk buttons clear: 0 here, 2 in
        // Button4_Click and 1 in Button5_Click.
        bllCollectionHistory.DeleteAll(0);
        Function.AdminMsg(1, "<li>成功清除所有记录</li>" +
            "<li><a href='collection/CollectionHistoryList.aspx'>返回采集历史记录</a></li>");
    }

    //清除所有成功记录
    protected void Button4_Click(object sender, System.EventArgs e)
    {
        bllCollectionHistory.DeleteAll(2);
        Function.AdminMsg(1, "<li>成功清除所有成功记录</li>" +
            "<li><a href='collection/CollectionHistoryList.aspx'>返回采集历史记录</a></li>");
    }

    //清除所有失败记录
    protected void Button5_Click(object sender, System.EventArgs e)
    {
        bllCollectionHistory.DeleteAll(1);
        Function.AdminMsg(1, "<li>成功清除所有失败记录</li>" +
            "<li><a href='collection/CollectionHistoryList.aspx'>返回采集历史记录</a></li>");
    }
}
