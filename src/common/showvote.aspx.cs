/*
 * Shows the results of one vote. Page_Load loads the vote named by ItemId, sums the Number column
 * of its results into tatal and binds the results to RepVoteResult. JingDu builds a bar whose
 * width comes from getPer, which passes tatal and one result's count to B_Vote.BaiFenBi.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using D.Common;
using D.BLL;
using D.Model;

public partial class common_showvote : System.Web.UI.Page
{
    int ItemId;
    int tatal;//总票数
    B_Vote bllVote = new B_Vote();
    M_Vote modelVote = new M_Vote();
    B_VoteResult bllVoteResult = new B_VoteResult();


    /// <summary>
    /// 输出缓存有问题。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();

        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch { }
        }
        // This runs on postbacks too, but only the first load renders the title and binds the
        // results.
        modelVote = bllVote.GetModel(ItemId);
        if (!this.Page.IsPostBack)
        {
            Literal1.Text = "<b>" + modelVote.Name + "</b>";
            DataTable dt = new DataTable();
            dt = bllVoteResult.GetList(ItemId);
            // The total is summed before DataBind, so any getPer call made during binding uses the
            // full count.
            for (int i = 0; i < dt.Rows.Count; i++) tatal += int.Parse(dt.Rows[i]["Number"].ToString());
            RepVoteResult.DataSource = dt;
            RepVoteResult.DataBind();
        }
    }
    public string JingDu(string n, string style)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<div>");
        // A style that starts with # is used as a colour, so #f00 gives an inline
        // background-color; any other style becomes a CSS class name.
        if (style.StartsWith("#")) 
        {
            sb.Append("<font style=\"background-color:" + style + ";width:" + getPer(n) + "\"></font>");
        }
        else
        {
            sb.Append("<font class=\"" + style + "\" style=\"width:" + getPer(n) + "\"></font>");
        }
        sb.Append("</div>");
        return sb.ToString();
    }
    public string getPer(string n)
    {
        return bllVote.BaiFenBi(tatal, int.Parse(n));
    }
}
