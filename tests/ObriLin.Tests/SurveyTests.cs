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

        var del = OtherTests.RowButton(list, "会员二");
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

    /// <summary>Adds a survey through setsurvey (no limit unless given), answers "" when added.</summary>
    static string AddSurvey(Browser b, string name, string enName, string limit = "0")
    {
        var page = b.PostBack(b.Get("admin/survey/setsurvey.aspx"), "btnSubmit", new() { ["txtName"] = name, ["txtEnName"] = enName, ["DropVoteLimit"] = limit });
        Assert.Contains("成功添加调查", page.Html);
        return Site.Db($"SELECT Id FROM D_Survey WHERE EnName=N'{enName}'").ToString();
    }

    /// <summary>A visitor posts the survey's form (as its generated page does) from the survey's page; returns the page shown after.</summary>
    static string Answer(string survey, params (string, string)[] fields)
    {
        var post = new HttpRequestMessage(HttpMethod.Post, $"common/setsurvey.aspx?Id={survey}") { Content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))) };
        post.Headers.Referrer = new Uri(Browser.Site + "html/survey/page.html");
        return new Browser().Send(post);
    }

    [Fact]
    public void ASurveyWithItemsIsGeneratedAnsweredTwiceAndItsResultsCounted()
    {
        var b = AdminTests.Admin();
        var survey = AddSurvey(b, "服务满意度", "manyi");
        var page = b.Get($"admin/survey/SetSurveyItem.aspx?SurveyId={survey}");
        page = b.PostBack(page, "Button1", new() { ["txtName"] = "很好" });
        page = b.PostBack(page, "Button1", new() { ["txtName"] = "一般", ["txtOrderId"] = "1" });
        Assert.Contains("成功添加调查选项", b.PostBack(page, "btnSubmit", new() { ["txtTitle"] = "服务如何", ["radIsOther"] = "1" }).Html);
        page = b.Get($"admin/survey/SetSurveyItem.aspx?SurveyId={survey}");
        Assert.Contains("成功添加调查选项", b.PostBack(page, "btnSubmit", new() { ["txtTitle"] = "会再来吗", ["radClass"] = "bit", ["txtOrderId2"] = "1" }).Html);
        var items = b.Get($"admin/survey/SurveyItemList.aspx?surveyid={survey}").Html;
        Assert.Contains("服务如何", items);
        Assert.Contains("会再来吗", items);

        var list = b.Get("admin/survey/surveylist.aspx");
        var create = OtherTests.RowButton(list, "服务满意度", "lnkCreate");
        Assert.Contains("成功生成问卷调查", b.PostBack(list, eventTarget: create).Html);
        var html = File.ReadAllText(Path.Combine(Site.Root, "src/html/survey/manyi.html"));
        Assert.Contains("common/setsurvey.aspx?Id=" + survey, b.Get($"admin/survey/html.aspx?Id={survey}").Fields["txtHtml"]);
        var q1 = Site.Db($"SELECT Id FROM D_Survey_Item WHERE Title=N'服务如何'").ToString();
        var q2 = Site.Db($"SELECT Id FROM D_Survey_Item WHERE Title=N'会再来吗'").ToString();
        var good = Site.Db($"SELECT Id FROM D_Survey_ItemTitle WHERE ItemId={q1} AND Title=N'很好'").ToString();
        var so = Site.Db($"SELECT Id FROM D_Survey_ItemTitle WHERE ItemId={q1} AND Title=N'一般'").ToString();
        Assert.Contains($"name=\"ObriLin_Survey_{q1}\" value=\"{good}\"", html);
        Assert.Contains($"name=\"ObriLin_Survey_{q2}\" value=\"True\"", html);

        Assert.Contains("感谢您参与调查", Answer(survey, ($"ObriLin_Survey_{q1}", good), ($"ObriLin_Survey_{q2}", "True")));
        Assert.Contains("感谢您参与调查", Answer(survey, ($"ObriLin_Survey_{q1}", so), ($"ObriLin_Survey_{q1}_other", "快一点"), ($"ObriLin_Survey_{q2}", "True")));
        var answers = b.Get($"admin/survey/infolist.aspx?Id={survey}");
        Assert.Contains("很好；是", answers.Html);
        Assert.Contains("一般；快一点；是", answers.Html);
        var result = b.Get($"admin/survey/ShowSurveyResult.aspx?Id={survey}").Html;
        Assert.Contains("共 2 份答卷", result);
        Assert.Contains("<td>很好</td><td>1</td><td>50%</td>", result);
        Assert.Contains("<td>是</td><td>2</td><td>100%</td>", result);

        var del = OtherTests.RowButton(answers, "快一点");
        Assert.DoesNotContain("快一点", b.PostBack(answers, eventTarget: del).Html);
    }

    [Fact]
    public void ASurveyWithoutNameIsRefusedAndAVisitorAnswersOnceAsTheLimitSays()
    {
        var b = AdminTests.Admin();
        Assert.Contains("调查名称不能为空", b.PostBack(b.Get("admin/survey/setsurvey.aspx"), "btnSubmit", new() { ["txtName"] = "", ["txtEnName"] = "noname" }).Html);
        var limit = Site.Db("INSERT INTO D_VoteLimit (Name,IsGuest,Type,GroupIdStr,AddTime) VALUES (N'调查一个IP一次',1,2,',',GETDATE()); SELECT SCOPE_IDENTITY()").ToString();
        var survey = AddSurvey(b, "一次调查", "once", limit);
        Assert.Contains("感谢您参与调查", Answer(survey));
        Assert.Contains("您已经提交过调查", Answer(survey));
        Assert.Equal(1L, Convert.ToInt64(Site.Db("SELECT COUNT(*) FROM D_Survey_U_once")));
    }
}
