using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Exams: the exam back office, settings and classes, questions, papers and their generated pages, a member taking a paper, results.</summary>
[Collection("Site")]
public class ExamTests
{
    public ExamTests() => Site.EnsureInstalled();

    static Browser ExamAdmin()
    {
        var b = new Browser();
        Assert.EndsWith("admin/exam.aspx", AdminTests.SignIn(b, url: "admin/exam/login.aspx").Url);
        return b;
    }

    static string Target(Page page, string name) => Regex.Match(page.Html, "__doPostBack\\(&#39;([^&]*" + name + ")&#39;").Groups[1].Value;

    static int Id(string sql) => Convert.ToInt32(Site.Db(sql));

    /// <summary>Three questions put in directly: a single choice (answer B), a multiple choice (A,C), a fill-in (北京).</summary>
    static (int single, int multi, int blank) Themes()
    {
        if (Id("SELECT COUNT(*) FROM D_Exam_Theme WHERE Question=N'规则单选'") == 0)
            Site.Db("INSERT INTO D_Exam_Theme (Question, TypeValue, SelectType, Content, Answer, Status) VALUES (N'规则单选', 'select', 1, N'一☂二☂三', 'B', 1);" +
                    "INSERT INTO D_Exam_Theme (Question, TypeValue, SelectType, Content, Answer, Status) VALUES (N'规则多选', 'select', 2, N'甲☂乙☂丙', 'A,C', 1);" +
                    "INSERT INTO D_Exam_Theme (Question, TypeValue, Answer, Status) VALUES (N'首都是{input_1}', 'input', N'北京', 1)");
        return (Id("SELECT Id FROM D_Exam_Theme WHERE Question=N'规则单选'"), Id("SELECT Id FROM D_Exam_Theme WHERE Question=N'规则多选'"), Id("SELECT Id FROM D_Exam_Theme WHERE Question=N'首都是{input_1}'"));
    }

    /// <summary>A paper of the three questions (single 40, multiple 30 or 10 for fewer, fill-in 30), put in directly under Id <paramref name="id"/>
    /// with <paramref name="set"/> applied, and its page generated from the paper list.</summary>
    static (int single, int multi, int blank) Paper(Browser admin, int id, string set = "")
    {
        var t = Themes();
        Site.Db($"SET IDENTITY_INSERT [D_Exam_Paper] ON; INSERT INTO D_Exam_Paper (ItemId, Name, Number, TimeLimit, TotalFraction, Power, IsStart) VALUES ({id}, N'试卷{id}', 'P{id}', 60, 100, 2, 1); SET IDENTITY_INSERT [D_Exam_Paper] OFF;" +
                $"INSERT INTO D_Exam_PaperItem (ItemId, Title, ThemeType, ThemeValue, HandTheme, OrderId) VALUES ({id}, N'单选题', 1, 40, '{t.single}', 1);" +
                $"INSERT INTO D_Exam_PaperItem (ItemId, Title, ThemeType, ThemeValue, LessValue, HandTheme, OrderId) VALUES ({id}, N'多选题', 3, 30, 10, '{t.multi}', 2);" +
                $"INSERT INTO D_Exam_PaperItem (ItemId, Title, ThemeType, ThemeValue, HandTheme, OrderId) VALUES ({id}, N'填空题', 4, 30, '{t.blank}', 3)" + (set.Length > 0 ? $"; UPDATE D_Exam_Paper SET {set} WHERE ItemId={id}" : ""));
        Generate(admin, id);
        return (Id($"SELECT Id FROM D_Exam_PaperItem WHERE ItemId={id} AND OrderId=1"), Id($"SELECT Id FROM D_Exam_PaperItem WHERE ItemId={id} AND OrderId=2"), Id($"SELECT Id FROM D_Exam_PaperItem WHERE ItemId={id} AND OrderId=3"));
    }

    /// <summary>"生成" on the paper's row of the paper list.</summary>
    static void Generate(Browser admin, int id)
    {
        var list = admin.Get("admin/exam/exampaperlist.aspx");
        var target = Regex.Match(list.Html, $"exam/{id}\\.aspx\".*?__doPostBack\\(&#39;([^&]*LinkCreate)&#39;", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains("成功生成试卷", admin.PostBack(list, eventTarget: target).Html);
    }

    /// <summary>The member answers the paper's page: single, multiple (the boxes ticked), fill-in.</summary>
    static Page Answer(Browser member, int paper, (int single, int multi, int blank) items, string single, int[] multi, string blank)
    {
        var t = Themes();
        var page = member.Get($"Garvanex/aspx/exam/{paper}.aspx");
        var fields = new Dictionary<string, string> { [$"ObriLin_Exam_{items.single}_{t.single}"] = single, [$"ObriLin_Exam_{items.blank}_{t.blank}_1"] = blank };
        foreach (var i in multi) fields[$"ObriLin_Exam_{items.multi}_{t.multi}${i}"] = "ABC"[i].ToString();
        return member.PostBack(page, "ObriLin_Submit", fields);
    }

    [Fact]
    public void ExamBackOfficeSignInShowsTheFrame()
    {
        var b = ExamAdmin();
        Assert.Contains("exam/main.aspx", b.Get("admin/exam.aspx").Html);
        Assert.Contains("您是第[", b.Get("admin/exam/top.aspx").Html);
        Assert.Contains("themelist.aspx", b.Get("admin/exam/left.aspx").Html);
        Assert.Contains("在线考试系统", b.Get("admin/exam/info.aspx").Html);   // the maker's version check finds no server
        Assert.EndsWith("admin/exam/login.aspx", b.Get("admin/exam/logout.aspx").Url);
        Assert.EndsWith("admin/exam/login.aspx", b.Get("admin/exam/info.aspx").Url);
    }

    [Fact]
    public void AdminWithoutExamPowerIsRefused()
    {
        var admin = new Browser();
        AdminTests.SignIn(admin);
        AdminTests.NewGroup(admin, "无考试权限组");
        AdminTests.NewAdmin(admin, "noexam", "noexam1", "无考试权限组");
        var b = new Browser();
        AdminTests.SignIn(b, "noexam", "noexam1", url: "admin/exam/login.aspx");
        Assert.Contains("没有此项操作权限", b.Get("admin/exam/settheme.aspx").Html);
    }

    [Fact]
    public void MemberTakesAPaperAndIsMarked()
    {
        var items = Paper(ExamAdmin(), 101, "AnswerNum=1, Integral=2");
        var member = MemberTests.Member("examtaker");
        int user = Id("SELECT UserId FROM D_User WHERE UserName='examtaker'");
        Site.Db($"UPDATE D_User SET Integral=5 WHERE UserId={user}");
        Assert.Contains("成功提交试卷，得分：100", Answer(member, 101, items, "B", new[] { 0, 2 }, "北京").Html);
        Assert.Equal(100m, Convert.ToDecimal(Site.Db($"SELECT TotalScore FROM D_Exam_Result WHERE ItemId=101 AND UserId={user} AND Status=1")));
        Assert.Equal(3, Id($"SELECT Integral FROM D_User WHERE UserId={user}"));   // the paper charges 2 points
        Assert.Contains("不能再参加该考试", member.Get("Garvanex/aspx/exam/101.aspx").Html);   // one submission allowed
    }

    [Fact]
    public void AWrongAnswerScoresNothing()
    {
        var items = Paper(ExamAdmin(), 102);
        var member = MemberTests.Member("examwrong");
        Assert.Contains("得分：10<", Answer(member, 102, items, "A", new[] { 0 }, "上海").Html);   // wrong single 0, fewer choices 10, wrong blank 0
        Assert.Equal($"{items.single}=0;{items.multi}=10;{items.blank}=0", Site.Db("SELECT Subtotal FROM D_Exam_Result WHERE ItemId=102 AND Status=1"));
    }

    [Fact]
    public void AMemberWithoutThePapersPowerIsRefused()
    {
        Paper(ExamAdmin(), 103, "Power=3, UserGroup='999'");
        Assert.Contains("您没有参加该考试的权限", MemberTests.Member("examnopower").Get("Garvanex/aspx/exam/103.aspx").Html);
    }

    [Fact]
    public void ALateSubmissionIsRefused()
    {
        var items = Paper(ExamAdmin(), 104, "TimeLimit=1");
        var member = MemberTests.Member("examlate");
        var t = Themes();
        var page = member.Get("Garvanex/aspx/exam/104.aspx");
        Site.Db("UPDATE D_Exam_Result SET AddTime='2020-01-01' WHERE ItemId=104 AND Status=0");   // opened long ago
        Assert.Contains("已超过考试时间", member.PostBack(page, "ObriLin_Submit", new() { [$"ObriLin_Exam_{items.single}_{t.single}"] = "B" }).Html);
        Assert.Equal(0, Id("SELECT COUNT(*) FROM D_Exam_Result WHERE ItemId=104 AND Status=1"));
    }
}
