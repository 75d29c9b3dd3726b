using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Q&amp;A: the back office's review of questions and answers, the asker's questions in the member centre.</summary>
[Collection("Site")]
public class AskTests
{
    public AskTests() => Site.EnsureInstalled();

    /// <summary>The postback target of the first (or last) link button whose id ends in name.</summary>
    internal static string Target(Page page, string name, bool last = false) =>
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
    public void AdminSetsTheQandAAndItsClasses()
    {
        var b = new Browser();
        AdminTests.SignIn(b);
        var site = b.Get("admin/ask/site.aspx");
        Assert.Contains("成功设置问答参数", b.PostBack(site, "Button1", new() { ["txtName"] = "站内问答", ["RadioReward"] = "2", ["txtAnswerIntegral"] = "2" }).Html);
        Assert.Equal("站内问答", Site.Db("SELECT Name FROM D_Ask_Site"));
        Assert.Equal(2, Convert.ToInt32(Site.Db("SELECT Reward FROM D_Ask_Site")));
        Site.Db("UPDATE D_Ask_Site SET Name=N'问答', Reward=3, AnswerIntegral=0");

        Assert.Contains("成功添加分类", b.PostBack(b.Get("admin/ask/setclass.aspx"), "Button2", new() { ["txtCnName"] = "数码", ["txtEnName"] = "digital" }).Html);
        int top = Convert.ToInt32(Site.Db("SELECT ClassId FROM D_Ask_Class WHERE CnName=N'数码'"));
        var batch = b.Get("admin/ask/BatchClass.aspx");
        Assert.Contains("成功批量添加分类", b.PostBack(batch, "Button2", new() { ["dropParentId"] = top.ToString(), ["txtCnColumn"] = "手机\r\n相机", ["txtEnColumn"] = "phone\r\ncamera" }).Html);
        var list = b.Get("admin/ask/classlist.aspx?ParentId=" + top);
        Assert.True(list.Has("手机") && list.Has("相机") && list.Has(">> <a href=\"classlist.aspx?ParentId=" + top + "\">数码</a>"));
        Assert.Contains("成功修改分类", b.PostBack(b.Get("admin/ask/setclass.aspx?ClassId=" + top), "Button2", new() { ["txtDescription"] = "数码产品" }).Html);
        Assert.Contains("数码产品", b.Get("ask/class.aspx?Id=" + top).Html);

        Assert.Contains("成功生成问答查询文件", b.PostBack(b.Get("admin/ask/createsearch.aspx"), "Button1").Html);
        Assert.Contains("ask/search.aspx", File.ReadAllText(Path.Combine(Site.Root, "src/html/ask/search.html")));
        list = b.Get("admin/ask/classlist.aspx?ParentId=" + top);
        b.PostBack(list, eventTarget: Target(list, "LinkBtnDel"));
        Assert.Equal(1, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_Ask_Class WHERE ParentId={top}")));
    }

    static int AddClass(string name)
    {
        Site.Db($"INSERT INTO D_Ask_Class (CnName, EnName) VALUES (N'{name}', '{name}')");
        return Convert.ToInt32(Site.Db($"SELECT ClassId FROM D_Ask_Class WHERE CnName=N'{name}'"));
    }

    static Page Ask(Browser b, int classId, string title, string reward = "0") =>
        b.PostBack(b.Get("ask/class.aspx?Id=" + classId), fields: new() { ["AskTitle"] = title, ["AskContent"] = title + "的内容", ["AskReward"] = reward });

    [Fact]
    public void MembersAskAnswerAndPickTheBest()
    {
        int pc = AddClass("电脑问答"), life = AddClass("生活问答");
        var asker = MemberTests.Member("askmember1");
        var answerer = MemberTests.Member("askmember2");
        Site.Db("UPDATE D_User SET Integral=20 WHERE UserName='askmember1'");
        Assert.Contains("成功提交问题", Ask(asker, pc, "电脑开不了机", "5").Html);
        Assert.Contains("成功提交问题", Ask(asker, life, "怎么做饭").Html);
        Assert.Equal(15, Convert.ToInt32(Site.Db("SELECT Integral FROM D_User WHERE UserName='askmember1'")));
        int q1 = Convert.ToInt32(Site.Db("SELECT Id FROM D_Ask_Question WHERE Title=N'电脑开不了机'"));
        int q2 = Convert.ToInt32(Site.Db("SELECT Id FROM D_Ask_Question WHERE Title=N'怎么做饭'"));

        var show = answerer.Get("ask/show.aspx?Id=" + q1);
        Assert.True(show.Has("电脑开不了机的内容") && show.Has("电脑问答"));
        Assert.Contains("成功提交回答", answerer.PostBack(show, fields: new() { ["AnswerContent"] = "换电源试试" }).Html);
        Assert.Contains("成功提交回答", answerer.PostBack(answerer.Get("ask/show.aspx?Id=" + q2), fields: new() { ["AnswerContent"] = "先煮米" }).Html);
        var guest = new Browser();
        Assert.True(guest.Get("ask/show.aspx?Id=" + q1).Has("换电源试试") && guest.Get("ask/class.aspx?Id=" + life).Has("怎么做饭"));
        var home = guest.Get("ask/Default.aspx");
        Assert.True(home.Has("电脑问答") && home.Has("生活问答") && home.Has("电脑开不了机"));
        Assert.True(guest.Get("ask/new.aspx").Has("怎么做饭"));
        var found = guest.Get("ask/search.aspx?keyword=" + Uri.EscapeDataString("做饭"));
        Assert.True(found.Has("怎么做饭") && !found.Has("电脑开不了机"));

        int before = Convert.ToInt32(Site.Db("SELECT Integral FROM D_User WHERE UserName='askmember2'"));
        // the member centre: the asker's own questions; he picks the best answer, which only he may
        Assert.True(asker.Get("user/ask/infolist.aspx").Has("电脑开不了机") && !answerer.Get("user/ask/infolist.aspx").Has("电脑开不了机"));
        Assert.Contains("权限错误", answerer.Get("user/ask/showquestion.aspx?Id=" + q1).Html);
        var mine = asker.Get("user/ask/showquestion.aspx?Id=" + q1);
        Assert.Contains("成功设置满意答案", asker.PostBack(mine, eventTarget: Target(mine, "LinkBtnStatus")).Html);
        Assert.Contains("该回答已设为满意答案", asker.Get("user/ask/showquestion.aspx?Id=" + q1).Html);
        Assert.Equal(before + 5, Convert.ToInt32(Site.Db("SELECT Integral FROM D_User WHERE UserName='askmember2'")));
        show = guest.Get("ask/show.aspx?Id=" + q1);
        Assert.True(show.Has("已解决") && show.Has("满意答案") && !show.Has("AnswerContent"));
    }

    [Fact]
    public void AskingAndAnsweringRules()
    {
        int c = AddClass("规则问答");
        Assert.Contains("请先登录会员再提问", Ask(new Browser(), c, "游客的问题").Html);
        var member = MemberTests.Member("askmember3");
        Assert.Contains("请输入问题标题", Ask(member, c, "").Html);
        Assert.Contains("您的积分不足", Ask(member, c, "悬赏太多", "1000").Html);
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_Ask_Question WHERE ClassId={c}")));
        Ask(member, c, "已关闭的问题");
        Site.Db("UPDATE D_Ask_Question SET Status=2 WHERE Title=N'已关闭的问题'");
        int q = Convert.ToInt32(Site.Db("SELECT Id FROM D_Ask_Question WHERE Title=N'已关闭的问题'"));
        var show = member.Get("ask/show.aspx?Id=" + q);
        Assert.Contains("不能再回答", show.Html);
        Assert.Contains("该问题已关闭，不能再回答", member.PostBack(show, fields: new() { ["AnswerContent"] = "迟到的回答" }).Html);
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_Ask_Answer WHERE QuestionId={q}")));
    }
}
