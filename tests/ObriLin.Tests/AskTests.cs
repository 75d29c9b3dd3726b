using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Q&amp;A: the back office's review of questions and answers, the asker's questions in the member centre.</summary>
[Collection("Site")]
public class AskTests
{
    public AskTests() => Site.EnsureInstalled();

    static string Target(Page page, string name, bool last = false) =>
        (last ? Regex.Matches(page.Html, "__doPostBack\\(&#39;([^&]*" + name + ")&#39;").Last() : Regex.Match(page.Html, "__doPostBack\\(&#39;([^&]*" + name + ")&#39;")).Groups[1].Value;

    [Fact]
    public void AdminAuditsClosesAndDeletes()
    {
        Site.Db("INSERT INTO D_User (UserName, Integral) VALUES ('askanswerer', 0)");
        int answerer = Convert.ToInt32(Site.Db("SELECT UserId FROM D_User WHERE UserName='askanswerer'"));
        Site.Db("INSERT INTO D_Ask_Question (ClassName, Title, Content, Reward, ReplyTime) VALUES (N'电脑', N'问题甲', N'内容甲', 5, '2026-01-01')");
        Site.Db("INSERT INTO D_Ask_Question (ClassName, Title, Content, Reward, ReplyTime) VALUES (N'生活', N'问题乙', N'内容乙', 0, '2026-01-02')");
        int q = Convert.ToInt32(Site.Db("SELECT Id FROM D_Ask_Question WHERE Title=N'问题甲'"));
        Site.Db($"INSERT INTO D_Ask_Answer (QuestionId, UserId, Content) VALUES ({q}, {answerer}, N'回答一')");
        Site.Db($"INSERT INTO D_Ask_Answer (QuestionId, UserId, Content) VALUES ({q}, {answerer}, N'回答二')");
        var b = new Browser();
        AdminTests.SignIn(b);

        var list = b.Get("admin/ask/infolist.aspx");
        Assert.True(list.Has("问题甲") && list.Has("问题乙") && list.Has("ask/show.aspx?Id=" + q));
        list = b.PostBack(list, eventTarget: Target(list, "LinkBtnAuditing"));   // the newest reply first: 问题乙
        Assert.Equal(1, Convert.ToInt32(Site.Db("SELECT Auditing FROM D_Ask_Question WHERE Title=N'问题乙'")));

        var show = b.Get("admin/ask/showquestion.aspx?Id=" + q);
        Assert.True(show.Has("内容甲") && show.Has("回答一") && show.Has("待解决"));
        show = b.PostBack(show, eventTarget: Target(show, "LinkBtnAuditing"));
        Assert.Equal(1, Convert.ToInt32(Site.Db($"SELECT Auditing FROM D_Ask_Answer WHERE Content=N'回答一'")));
        show = b.PostBack(show, eventTarget: Target(show, "LinkBtnDel"));
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_Ask_Answer WHERE Content=N'回答一'")));
        Assert.Contains("成功设置满意答案", b.PostBack(show, eventTarget: Target(show, "LinkBtnStatus")).Html);
        Assert.Equal(1, Convert.ToInt32(Site.Db($"SELECT Status FROM D_Ask_Question WHERE Id={q}")));
        Assert.Equal(5, Convert.ToInt32(Site.Db($"SELECT Integral FROM D_User WHERE UserId={answerer}")));
        show = b.Get("admin/ask/showquestion.aspx?Id=" + q);
        Assert.True(show.Has("已解决") && show.Has("该回答已设为满意答案") && !show.Has("设为满意答案</a>"));

        list = b.Get("admin/ask/infolist.aspx");
        Assert.DoesNotContain("问题甲", b.PostBack(list, eventTarget: Target(list, "LinkBtnDel", true)).Html);   // 问题甲 replied earliest: last
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_Ask_Answer WHERE QuestionId={q}")));
    }

    [Fact]
    public void AskerPicksTheBestAnswer()
    {
        var asker = new Browser();
        MemberTests.Register(asker, "askasker");
        MemberTests.SignIn(asker, "askasker");
        int me = Convert.ToInt32(Site.Db("SELECT UserId FROM D_User WHERE UserName='askasker'"));
        Site.Db($"INSERT INTO D_Ask_Question (UserId, Title, Content, ReplyTime) VALUES ({me}, N'我的问题', N'我的内容', '2026-01-01')");
        Site.Db("INSERT INTO D_Ask_Question (UserId, Title, Content) VALUES (0, N'别人的问题', N'别的')");
        int q = Convert.ToInt32(Site.Db("SELECT Id FROM D_Ask_Question WHERE Title=N'我的问题'"));
        int other = Convert.ToInt32(Site.Db("SELECT Id FROM D_Ask_Question WHERE Title=N'别人的问题'"));
        Site.Db($"INSERT INTO D_Ask_Answer (QuestionId, Content) VALUES ({q}, N'好回答')");

        var list = asker.Get("user/ask/infolist.aspx");
        Assert.True(list.Has("我的问题") && !list.Has("别人的问题"));
        var show = asker.Get("user/ask/showquestion.aspx?Id=" + q);
        Assert.Contains("成功设置满意答案", asker.PostBack(show, eventTarget: Target(show, "LinkBtnStatus")).Html);
        Assert.Equal(1, Convert.ToInt32(Site.Db($"SELECT Status FROM D_Ask_Question WHERE Id={q}")));
        Assert.Contains("该回答已设为满意答案", asker.Get("user/ask/showquestion.aspx?Id=" + q).Html);
        Assert.Contains("权限错误", asker.Get("user/ask/showquestion.aspx?Id=" + other).Html);
    }
}
