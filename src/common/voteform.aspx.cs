/*
 * Writes the HTML of one vote item in a given style straight into the response, using ItemId and
 * StyleId from the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;

public partial class common_voteform : System.Web.UI.Page
{
    int ItemId;
    int StyleId;

    D.BLL.B_Vote bllVote = new D.BLL.B_Vote();
    D.BLL.B_VoteResult bllVoteResult = new D.BLL.B_VoteResult();

    protected void Page_Load(object sender, EventArgs e)
    {        
        // Stops browsers and proxies from storing the page, so each load is rebuilt from current
        // vote data.
        Response.Cache.SetNoStore();

        //获得参数
        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                StyleId = int.Parse(Request.QueryString["StyleId"]);
            }
            catch { }
        }

        // Only the first request writes the markup; postbacks write nothing. Missing or bad ids
        // stay 0.
        if (!Page.IsPostBack)
            Response.Write(bllVote.GetSingleVoteHtml(ItemId, StyleId));
    }
}
