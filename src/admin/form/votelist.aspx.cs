/*
 * Lists votes page by page from the D_Vote table, with the page number taken from the "p" query
 * value and defaulting to 1. The Delete command removes a vote and its results, then rebinds the
 * list. gettype and GetNumber are public helpers: gettype maps a vote type value to a label, and
 * GetNumber sums the Number column over a vote's results.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using D.BLL;
using D.Common;

public partial class admin_form_votelist : System.Web.UI.Page
{
    B_Vote bllVote = new B_Vote();
    B_VoteResult bllVoteResult = new B_VoteResult();
    B_Admin bllAdmin = new B_Admin();
    Pager page = new Pager();
    protected int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (Request.QueryString["p"] != null && !(string.IsNullOrEmpty(Request.QueryString["p"])))
        { try { P = Int32.Parse(Request.QueryString["p"]); }
        catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            VoteBind();
        }
    }
    private void VoteBind()
    {
       string strWhere = "";
        System.Data.DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Vote";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepVote.DataSource = page.GetPage(dt);
        RepVote.DataBind();
        // The record count and current index are set after binding, so the pager text reflects
        // this page's data.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepInsertWeb_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int Id = Int32.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Delete":
                bllVote.Delete(Id);
                // Deletes the vote's result rows by vote id after the vote itself.
                bllVoteResult.DeleteList(Id);
                break;
        }
        // Rebinds on the same page number P, which comes from the query string.
        VoteBind();
    }

    /// <summary>
    /// Maps "1" and "2" to fixed labels and returns an empty string for any other value.
    /// </summary>
    public string gettype(string t)
    {
        switch (t)
        {
            case "1":
                return "单选";
            case "2":
                return "多选";
        }
        return string.Empty;
    }

    /// <summary>
    /// Parses the vote id, then adds up Number over its result rows. Counts 3 and 5 give "8", and a
    /// vote with no results gives "0".
    /// </summary>
    public string GetNumber(string Id)
    {
        System.Data.DataTable dt= bllVoteResult.GetList(int.Parse(Id));
        int number=0;
        for (int i=0;i<dt.Rows.Count;i++)
        {
            number += int.Parse(dt.Rows[i]["Number"].ToString());
        }
        return number.ToString();
    }
}
