/*
 * Handles one vote submission: it reads the item id, the chosen options and a style id from the
 * query string, then checks that options were given and that the vote exists. If the vote has a
 * limit, it applies that limit before counting. Each distinct chosen option is then added to the
 * results. Every reply is a ☂-separated string whose first field is 100, 101 or 102.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI;
using D.Common;
using D.BLL;
using D.Model;
using D.SMS;
using D.Conn;
using D.Pager;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using D.Shop.BLL;
using D.Shop.Model;


public partial class common_submitvote : System.Web.UI.Page
{
    /// <summary>
    /// Stays 0 when the parameter is missing or is not an integer, because the parse exception is
    /// swallowed; styleId behaves the same way.
    /// </summary>
    int ItemId;
    int styleId;
    /// <summary>
    /// Holds comma-separated option ids; it starts empty so the length check below rejects requests
    /// that omit it.
    /// </summary>
    string v = string.Empty;
    B_Vote bllVote = new B_Vote();
    M_Vote modelVote = new M_Vote();
    B_VoteResult bllVoteResult = new B_VoteResult();
    M_VoteResult modelVoteResult = new M_VoteResult();
    B_VoteLimit bllVoteLimit = new B_VoteLimit();
    M_VoteLimit modelVoteLimit = new M_VoteLimit();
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
        if (!string.IsNullOrEmpty(Request.QueryString["v"]))
        {
            try
            {
                v = Request.QueryString["v"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["styleId"]))
        {
            try
            {
                styleId = int.Parse(Request.QueryString["styleId"]);
            }
            catch { }
        }
        // This runs before the vote lookup, so a missing selection is reported even when ItemId is
        // invalid.
        if (v.Length == 0)
        {
            Response.Write("101☂请选择投票项");
            return;
        }
        // An ItemId of 0 left by a failed parse is still looked up, and a null model ends the
        // request with a message.
        modelVote = bllVote.GetModel(ItemId);
        if (modelVote == null)
        {
            Response.Write("101☂该投票不存在");
            return;
        }


        //检查投票权限
        if (modelVote.VoteLimitId != 0)
        {
            // Only the value "cbj", compared case-insensitively, lets the vote continue; any other
            // value is sent back to the client after 101.
            string Power = bllVoteLimit.GetVotePower(modelVote.VoteLimitId);


            if (Power.ToLower() == "cbj")
            {
                // A false result means this voter may proceed; a true result ends with the
                // already-voted reply.
                if (bllVoteLimit.GetUserIsVote("D_Vote", ItemId, "Number", modelVote.VoteLimitId) == false)
                {
                    modelVoteLimit = bllVoteLimit.GetModel(modelVote.VoteLimitId);
                    if (modelVoteLimit.IsGuest == true)
                    {
                        // A Type other than 1, 2 or 3 records nothing for the guest, but the vote
                        // is still counted below.
                        switch (modelVoteLimit.Type)
                        {
                            case 1://cookie
                                if (modelVoteLimit.IsReset == true)
                                {
                                    // With IsReset the cookie lasts modelVoteLimit.Minutes;
                                    // otherwise it lasts 10 years.
                                    Function.SaveCookies("ObriLin_Vote_d_vote_number_" + ItemId, ItemId.ToString(), "Minutes", modelVoteLimit.Minutes);
                                }
                                else
                                {
                                    Function.SaveCookies("ObriLin_Vote_d_vote_number_" + ItemId, ItemId.ToString(), "Years", 10);
                                }
                                break;
                            case 2://ip
                                // Guest IP entries are logged with user id 0.
                                bllVoteLimit.AddVoteLog(0, "D_Vote", ItemId, "Number", Function.GetIp());
                                break;
                            case 3://cookies+ip
                                if (modelVoteLimit.IsReset == true)
                                {
                                    Function.SaveCookies("ObriLin_Vote_d_vote_number_" + ItemId, ItemId.ToString(), "Minutes", modelVoteLimit.Minutes);
                                }
                                else
                                {
                                    Function.SaveCookies("ObriLin_Vote_d_vote_number_" + ItemId, ItemId.ToString(), "Years", 10);
                                }
                                bllVoteLimit.AddVoteLog(0, "D_Vote", ItemId, "Number", Function.GetIp());
                                break;
                        }
                    }
                    else
                    {
                        //判断是否登陆
                        M_User modelUser = new M_User();
                        B_User bllUser = new B_User();
                        // Non-guest limits need a logged-in user, whose id is stored in the log;
                        // otherwise the reply carries 102 and the application root path.
                        if (bllUser.IsLogin())
                        {
                            modelUser = bllUser.GetLoginModel();
                            bllVoteLimit.AddVoteLog(modelUser.UserId, "D_Vote", ItemId, "Number", Function.GetIp());
                        }
                        else
                        {
                            Response.Write("102☂请登录后投票☂" + Param.ApplicationRootPath);
                            return;
                        }
                    }
                }
                else
                {
                    Response.Write("101☂你已经投过票了");
                    return;
                }

            }
            else
            {
                Response.Write("101☂" + Power);
                return;
            }
        }

        // Trims one trailing comma, e.g. "3,5," becomes "3,5", so Split yields no empty entry.
        if (v.EndsWith(",")) v = v.Substring(0, v.Length - 1);
        // Distinct makes "3,3,5" add one count each to options 3 and 5.
        foreach (int i in v.Split(',').Select(int.Parse).Distinct()) bllVoteResult.AddNumber(i, ItemId);
        // Success reply: 100, then the item id, the style id and the application root path.
        Response.Write("100☂" + ItemId + "☂" + styleId + "☂" + Param.ApplicationRootPath);
    }

}
