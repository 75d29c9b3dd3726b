using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Votes' limits (admin/other VoteLimitList, SetVoteLimit) and votes (common voteform, submitvote, showvote).</summary>
[Collection("Site")]
public class SurveyTests
{
    public SurveyTests() => Site.EnsureInstalled();

    [Fact]
    public void VoteLimitsAreAddedEditedAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("other/VoteLimitList.aspx", b.Get("admin/iframe/Left_1_11.aspx").Html);
        var page = b.Get("admin/other/SetVoteLimit.aspx");
        Assert.Contains("请输入方案名称", b.PostBack(page, "Button1", new() { ["txtName"] = "" }).Html);
        Assert.Contains("成功添加限制方案", b.PostBack(page, "Button1", new() { ["txtName"] = "按IP", ["IsAdd"] = "2" }).Html);
        Assert.Contains("成功添加限制方案", b.PostBack(page, "Button1", new() { ["txtName"] = "会员", ["IsGuest"] = "False", ["IsReset"] = "True", ["txtMinutes"] = "30" }).Html);
        var id = Site.Db("SELECT Id FROM D_VoteLimit WHERE Name=N'会员' AND IsGuest=0 AND IsReset=1 AND Minutes=30").ToString();

        page = b.Get("admin/other/SetVoteLimit.aspx?Id=" + id);
        Assert.Equal("会员", page.Fields["txtName"]);
        Assert.Contains("成功修改限制方案", b.PostBack(page, "Button1", new() { ["txtName"] = "会员二" }).Html);
        var list = b.Get("admin/other/VoteLimitList.aspx");
        Assert.Contains("按IP", list.Html);
        Assert.Contains("会员二", list.Html);

        var del = Regex.Match(list.Html, "会员二(?:(?!</tr>).)*__doPostBack\\(&#39;([^&]*lnkDel)&#39;", RegexOptions.Singleline).Groups[1].Value;
        Assert.DoesNotContain("会员二", b.PostBack(list, eventTarget: del).Html);
        Assert.Equal(0L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_VoteLimit WHERE Name=N'会员二'")));
    }

    [Fact]
    public void AVisitorVotesOnceAsTheLimitSaysAndSeesThePercentages()
    {
        var limit = Site.Db("INSERT INTO D_VoteLimit (Name,IsGuest,Type,GroupIdStr,AddTime) VALUES (N'一个IP一票',1,2,',',GETDATE()); SELECT SCOPE_IDENTITY()");
        var vote = Site.Db($"INSERT INTO D_Vote (Name,VoteType,VoteLimitId) VALUES (N'喜欢的颜色',1,{limit}); SELECT SCOPE_IDENTITY()");
        var red = Site.Db($"INSERT INTO D_VoteResult (ItemId,Title,Style,Number,OrderId) VALUES ({vote},N'红色','#f00',1,1); SELECT SCOPE_IDENTITY()");
        Site.Db($"INSERT INTO D_VoteResult (ItemId,Title,Style,Number,OrderId) VALUES ({vote},N'蓝色','#00f',0,2)");
        var b = new Browser();
        var form = b.Get($"common/voteform.aspx?ItemId={vote}").Html;
        Assert.Contains("红色", form);
        Assert.Contains("蓝色", form);

        Assert.Contains("101☂请选择投票项", b.Get($"common/submitvote.aspx?ItemId={vote}&v=").Html);
        Assert.StartsWith("100☂" + vote, b.Get($"common/submitvote.aspx?ItemId={vote}&v={red},").Html);
        Assert.Contains("101☂你已经投过票了", new Browser().Get($"common/submitvote.aspx?ItemId={vote}&v={red},").Html);   // the same IP
        var result = b.Get($"common/showvote.aspx?ItemId={vote}").Html;
        Assert.Contains("喜欢的颜色", result);
        Assert.Contains("100%", result);
        Assert.Contains("2 票", result);

        var label = Site.Db($"INSERT INTO D_Label (Name,Html) VALUES (N'{{D_L_投票}}',N'{{$D id=\"SingleVote\" ItemId=\"{vote}\" StyleId=\"0\"/}}'); SELECT SCOPE_IDENTITY()");
        Assert.Contains("蓝色", b.Get($"common/labeltoajax.aspx?ModelId=1&Id={label}").Html);   // the label engine's tag

        Site.Db($"UPDATE D_VoteLimit SET IsGuest=0 WHERE Id={limit}; SELECT 1");
        Assert.StartsWith("102☂请登录后投票", new Browser().Get($"common/submitvote.aspx?ItemId={vote}&v={red},").Html);
    }
}
