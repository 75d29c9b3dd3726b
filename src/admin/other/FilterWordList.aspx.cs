/*
 * Lists filter words from D_FilterWord with paging and an optional keyword search on SourceWord.
 * The search box does not filter directly: it redirects with the keyword in the query string.
 * Page_Load reads it back, so the search lives in the URL. The "Del" row command deletes a word
 * and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;
public partial class admin_other_FilterWordList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    Pager page = new Pager();
    protected int P = 1;
    B_FilterWord bllFilterWord = new B_FilterWord();
    /// <summary>
    /// This is the search keyword after Function.Filter. It is empty when no keyword was given,
    /// which means no condition.
    /// </summary>
    string keyword = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("FilterWord");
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
            try { keyword = Function.Filter(Request.QueryString["keyword"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            FilterWordBind();
        }
    }

    private void FilterWordBind()
    {
        string strWhere = "";
        // The condition is added only for a non-empty keyword. For example, "abc" gives
        // "SourceWord[navachar](like)abc".
        if (keyword.Length > 0) strWhere = "SourceWord[navachar](like)" + keyword;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_FilterWord";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepFilterWord.DataSource = page.GetPage(dt);
        RepFilterWord.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepFilterWord_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int Id = int.Parse(e.CommandArgument.ToString());
        // This match is case-sensitive, so only "Del" deletes. Other names just rebind.
        switch (e.CommandName)
        {
            case "Del":
                bllFilterWord.Delete(Id);
                break;
        }
        FilterWordBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The trimmed text is URL-encoded so spaces and symbols survive the redirect into the
        // keyword parameter.
        Response.Redirect("FilterWordList.aspx?keyword=" + Server.UrlEncode(txtKeyWord.Text.Trim()));
    }
}
