/*
 * Lists cards from the D_Card table page by page for the admin area, with an optional keyword
 * search on the card number. Cards can be deleted one at a time from a repeater row, or in bulk
 * from the ticked rows. Page_Load reads the page index and the keyword from the query string into
 * fields before BindCard uses them, so every rebind after a command keeps the same page and
 * filter. The search button does not filter in place: it redirects with the keyword in the query
 * string, and the next load rebuilds the list from it.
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
using D.Export;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.SqlClient;

public partial class admin_user_CardList : System.Web.UI.Page
{
    #region 初始化
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();

    /// <summary>
    /// Paging helper from D.Common, distinct from the Pager control on the page; BindCard sets its
    /// table, key column, sort order, page size and page index before asking it for rows.
    /// </summary>
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// One-based page index taken from the "p" query value; it stays 1 when the value is missing or
    /// not an integer, because the parse failure is swallowed.
    /// </summary>
    protected int P = 1;
    D.BLL.B_Card bllCard = new D.BLL.B_Card();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    string keyword = string.Empty;


    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Card");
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
        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {
            try
            {
                // The keyword passes through Function.Filter first; if that call throws, keyword
                // stays empty and the list is shown unfiltered.
                keyword = Function.Filter(Request.QueryString["keyword"]);
            }
            catch
            {
            }
        }


        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
          
            modelSiteUser = bllSiteUser.GetModel();
            Literal1.Text = modelSiteUser.PointName;
            Literal2.Text = modelSiteUser.PointUnit;
            BindCard();
        }

    }
    private void BindCard()
    {

        // An empty keyword leaves strWhere empty, so no condition is built and every card is
        // listed; otherwise a condition on the Number column is built in the format that
        // GetWhereTable takes.
        string strWhere = string.Empty;
        if (keyword.Length > 0)
            strWhere = "Number[nvarchar](like)" + keyword;

        DataTable table = page.GetWhereTable(strWhere);

        page.tableName = "D_Card";
        page.Id = "Id";
        page.strOrder = "Id desc";
        // The page size comes from the Pager control, so the rows fetched and the pager's own page
        // count agree.
        page.pageSize = Pager.PageSize;
        page.pageIndex = (P);
        RepCard.DataSource = page.GetPage(table);
        RepCard.DataBind();

        Pager.RecordCount = page.RecordCount(table);
        Pager.CurrentPageIndex = P;
        // For example, page 2 of 5 with 48 records at 10 per page gives "当前第2/5页 共48条记录 每页10条".
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    /// <summary>
    /// Called from the repeater markup; maps the stored state text to a coloured label: "0" gives
    /// green 未使用, "1" gives red 已使用, and any other value, null included, gives -未知-.
    /// </summary>
    public string GetState(string state)
    {
        switch (state)
        {
            case "0":
                return "<font color='green'>未使用</font>";
            case "1":
                return "<font color='red'>已使用</font>";
            default:
                return "-未知-";
        }
    }
    protected void RepCard_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument carries the card Id; Convert.ToInt32 throws if it is not numeric.
        int ID = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllCard.Delete(ID);
                break;
        }
        // The list is rebound for any command name, so an unrecognised command only refreshes the
        // list.
        BindCard();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string IdStr = GetIdStr();
        if (IdStr.Length == 0)
        {
            Function.AdminMsg(0, "<li>没有选中任何记录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        else
        {
            // The id list is rebuilt here from the same posted checkboxes that GetIdStr read
            // above.
            bllInfo.DeleteInfo("D_Card", "Id", GetIdStr());
            Function.AdminMsg(1, "<li>成功删除选中记录</li><li><a href='user/CardList.aspx'>返回上一页</a></li>", false);
        }
    }
    /// <summary>
    /// Builds a comma-separated list of the ids of ticked rows, each taken from the row's TextBox1.
    /// For example, ticked rows holding "5" and " 9 " give "5,9"; rows whose text does not parse as
    /// a long are skipped, and no ticked rows give an empty string.
    /// </summary>
    private string GetIdStr()
    {
        string IdStr = string.Empty;
        if (RepCard.Items.Count > 0)
        {
            for (int i = 0; i < RepCard.Items.Count; i++)
            {
                if (((CheckBox)RepCard.Items[i].FindControl("CheckBox1")).Checked)
                {
                    long id;
                    if (long.TryParse(((TextBox)RepCard.Items[i].FindControl("TextBox1")).Text.Trim(), out id))
                        IdStr = IdStr + id.ToString() + ",";
                }
            }
        }

        // Drops the trailing separator left by the loop, so "5,9," becomes "5,9".
        if (IdStr.EndsWith(","))
            IdStr = IdStr.Substring(0, IdStr.Length - 1);

        return IdStr;
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Having no "p" value, the redirect always lands on page 1 of the filtered list.
        Response.Redirect("CardList.aspx?keyword=" + txtKeyWord.Text.Trim());
    }

}
