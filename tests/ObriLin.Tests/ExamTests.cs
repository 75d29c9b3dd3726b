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

    /// <summary>Three questions put in directly: a single choice (answer B), an indefinite multiple choice (A,C; fewer right ones score 10), a fill-in (北京).</summary>
    static (int single, int multi, int blank) Themes()
    {
        if (Site.Id("SELECT COUNT(*) FROM D_Exam_Theme WHERE Question=N'规则单选'") == 0)
            Site.Db("INSERT INTO D_Exam_Theme (Question, TypeValue, SelectType, Content, Answer, Status) VALUES (N'规则单选', 'select', 1, N'一☂二☂三', 'B', 1);" +
                    "INSERT INTO D_Exam_Theme (Question, TypeValue, SelectType, Content, Answer, Status) VALUES (N'规则多选', 'select', 3, N'甲☂乙☂丙', 'A,C', 1);" +
                    "INSERT INTO D_Exam_Theme (Question, TypeValue, Answer, Status) VALUES (N'首都是{input_1}', 'input', N'北京', 1)");
        return (Site.Id("SELECT Id FROM D_Exam_Theme WHERE Question=N'规则单选'"), Site.Id("SELECT Id FROM D_Exam_Theme WHERE Question=N'规则多选'"), Site.Id("SELECT Id FROM D_Exam_Theme WHERE Question=N'首都是{input_1}'"));
    }

    /// <summary>A paper of the three questions (single 40, indefinite 30 or 10 for fewer, fill-in 30), put in directly under a new ItemId
    /// with <paramref name="set"/> applied, and its page generated from the paper list.</summary>
    static (int paper, int single, int multi, int blank) Paper(Browser admin, string set = "")
    {
        var t = Themes();
        int id = Site.Id("SELECT ISNULL(MAX(ItemId), 100) + 1 FROM D_Exam_Paper");   // far from 4, the shipped generated paper
        Site.Db($"SET IDENTITY_INSERT [D_Exam_Paper] ON; INSERT INTO D_Exam_Paper (ItemId, Name, Number, TimeLimit, TotalFraction, Power, IsStart) VALUES ({id}, N'试卷{id}', 'P{id}', 60, 100, 2, 1); SET IDENTITY_INSERT [D_Exam_Paper] OFF;" +
                $"INSERT INTO D_Exam_PaperItem (ItemId, Title, ThemeType, ThemeValue, HandTheme, OrderId) VALUES ({id}, N'单选题', 1, 40, '{t.single}', 1);" +
                $"INSERT INTO D_Exam_PaperItem (ItemId, Title, ThemeType, ThemeValue, LessValue, HandTheme, OrderId) VALUES ({id}, N'不定项', 3, 30, 10, '{t.multi}', 2);" +
                $"INSERT INTO D_Exam_PaperItem (ItemId, Title, ThemeType, ThemeValue, HandTheme, OrderId) VALUES ({id}, N'填空题', 4, 30, '{t.blank}', 3)" + (set.Length > 0 ? $"; UPDATE D_Exam_Paper SET {set} WHERE ItemId={id}" : ""));
        Generate(admin, id);
        return (id, Site.Id($"SELECT Id FROM D_Exam_PaperItem WHERE ItemId={id} AND OrderId=1"), Site.Id($"SELECT Id FROM D_Exam_PaperItem WHERE ItemId={id} AND OrderId=2"), Site.Id($"SELECT Id FROM D_Exam_PaperItem WHERE ItemId={id} AND OrderId=3"));
    }

    /// <summary>"生成" on the paper's row of the paper list.</summary>
    static void Generate(Browser admin, int id)
    {
        var list = admin.Get("admin/exam/exampaperlist.aspx");
        var target = Regex.Match(list.Html, $"exam/{id}\\.aspx\".*?__doPostBack\\(&#39;([^&]*LinkCreate)&#39;", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains("成功生成试卷", admin.PostBack(list, eventTarget: target).Html);
    }

    /// <summary>The member answers the paper's page: single, multiple (the boxes ticked), fill-in.</summary>
    static Page Answer(Browser member, (int paper, int single, int multi, int blank) items, string single, int[] multi, string blank)
    {
        var t = Themes();
        var page = member.Get($"Garvanex/aspx/exam/{items.paper}.aspx");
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
        // a member's account, from the exam back office
        MemberTests.Member("exam_ann");
        var id = Site.Db("SELECT UserId FROM D_User WHERE UserName='exam_ann'");
        Assert.Contains("成功修改用户资料", b.PostBack(b.Get($"admin/exam/SetUser.aspx?ModelId=1&UserId={id}"), "Button1", new() { ["txtNickName"] = "考生安" }).Html);
        Assert.Equal("考生安", Site.Db($"SELECT NickName FROM D_User WHERE UserId={id}"));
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
        Assert.Contains("没有考试系统的权限", b.Get("admin/exam.aspx").Html);
        Site.Db("UPDATE D_PowerGroup SET ExamPower='ExamSite' WHERE GroupName=N'无考试权限组'");   // one exam power: the settings only
        Assert.Contains("保存设置", b.Get("admin/exam/site.aspx").Html);
        Assert.Contains("没有此项操作权限", b.Get("admin/exam/settheme.aspx").Html);
    }

    [Fact]
    public void MemberTakesAPaperAndIsMarked()
    {
        var items = Paper(ExamAdmin(), "AnswerNum=1, Integral=2");
        var member = MemberTests.Member("examtaker");
        int user = Site.Id("SELECT UserId FROM D_User WHERE UserName='examtaker'");
        Site.Db($"UPDATE D_User SET Integral=5 WHERE UserId={user}");
        Assert.Contains("成功提交试卷，得分：100", Answer(member, items, "B", new[] { 0, 2 }, "北京").Html);
        Assert.Equal(100m, Convert.ToDecimal(Site.Db($"SELECT TotalScore FROM D_Exam_Result WHERE ItemId={items.paper} AND UserId={user} AND Status=1")));
        Assert.Equal(3, Site.Id($"SELECT Integral FROM D_User WHERE UserId={user}"));   // the paper charges 2 points
        Assert.Contains("不能再参加该考试", member.Get($"Garvanex/aspx/exam/{items.paper}.aspx").Html);   // one submission allowed
    }

    [Fact]
    public void AWrongAnswerScoresNothing()
    {
        var items = Paper(ExamAdmin());
        var member = MemberTests.Member("examwrong");
        Assert.Contains("得分：10<", Answer(member, items, "A", new[] { 0 }, "上海").Html);   // wrong single 0, fewer choices 10, wrong blank 0
        Assert.Equal($"{items.single}=0;{items.multi}=10;{items.blank}=0", Site.Db($"SELECT Subtotal FROM D_Exam_Result WHERE ItemId={items.paper} AND Status=1"));
    }

    [Fact]
    public void AMemberWithoutThePapersPowerIsRefused()
    {
        var items = Paper(ExamAdmin(), "Power=3, UserGroup='999'");
        Assert.Contains("您没有参加该考试的权限", MemberTests.Member("examnopower").Get($"Garvanex/aspx/exam/{items.paper}.aspx").Html);
    }

    [Fact]
    public void ALateSubmissionIsRefused()
    {
        var items = Paper(ExamAdmin(), "TimeLimit=1");
        var member = MemberTests.Member("examlate");
        var t = Themes();
        var page = member.Get($"Garvanex/aspx/exam/{items.paper}.aspx");
        Site.Db($"UPDATE D_Exam_Result SET AddTime='2020-01-01' WHERE ItemId={items.paper} AND Status=0");   // opened long ago
        Assert.Contains("已超过考试时间", member.PostBack(page, "ObriLin_Submit", new() { [$"ObriLin_Exam_{items.single}_{t.single}"] = "B" }).Html);
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_Exam_Result WHERE ItemId={items.paper} AND Status=1"));
    }

    [Fact]
    public void SettingsAndClasses()
    {
        var b = ExamAdmin();
        var site = b.Get("admin/exam/site.aspx");
        Assert.Contains("成功设置考试参数", b.PostBack(site, "Button1", new() { ["txtName"] = "校内考试", ["txtIntegral"] = "3" }).Html);
        Assert.Equal("校内考试", Site.Db("SELECT Name FROM D_SiteExam"));
        Assert.Contains("成功添分类", b.PostBack(b.Get("admin/exam/ExamClass.aspx"), "Button1", new() { ["txtName"] = "数学" }).Html);
        Assert.Contains("成功添分类", b.PostBack(b.Get("admin/exam/ExamClass.aspx"), "Button1", new() { ["txtName"] = "语文" }).Html);
        var list = b.Get("admin/exam/examclasslist.aspx");
        Assert.True(list.Has("数学") && list.Has("语文"));
        Assert.DoesNotContain("语文", b.PostBack(list, eventTarget: AskTests.Target(list, "LinkDelete", true)).Html);
        Assert.Contains("请输入试题分类名称", b.PostBack(b.Get("admin/exam/ExamClass.aspx"), "Button1", new() { ["txtName"] = "" }).Html);
        Assert.Contains("成功添加分类", b.PostBack(b.Get("admin/exam/setclass.aspx"), "ObriLin_Submit", new() { ["txtCnName"] = "期末试卷", ["txtEnName"] = "qimo" }).Html);
        Assert.Equal("qimo", Site.Db("SELECT EnName FROM D_ExamClass WHERE CnName=N'期末试卷'"));
        var pick = b.Get("admin/exam/SelectColumn.aspx?ControlId=txtWhere");
        var path = Regex.Match(pick.Html, "value=\"([0-9_]+)\" /> <label[^>]*>期末试卷<").Groups[1].Value;
        pick = b.PostBack(pick, "Button1", new() { ["ColTree$c"] = path });
        var qimo = Site.Db("SELECT Id FROM D_ExamClass WHERE CnName=N'期末试卷'");
        Assert.Contains("ObriLin_$(\"txtWhere\").value = \"ColId[int](=)" + qimo + "\"", b.PostBack(pick, "Button2").Html);
        Assert.Contains("\"ColId[int](in)\\u003c" + qimo + "\\u003e\"", b.PostBack(pick, "Button2", new() { ["Repeater1$ctl00$RadioButtonList1"] = "1" }).Html);
    }

    [Fact]
    public void QuestionsOfEachTypeAreAddedEditedAndDeleted()
    {
        var b = ExamAdmin();
        var options = new Dictionary<string, string> { ["RepRadio$ctl00$txtItemValue"] = "红", ["RepRadio$ctl01$txtItemValue"] = "绿", ["RepRadio$ctl02$txtItemValue"] = "蓝", ["RepRadio$ctl03$txtItemValue"] = "黑" };
        Assert.Contains("成功添加试题", b.PostBack(b.Get("admin/exam/settheme.aspx"), "ObriLin_Submit", new(options) { ["txtQuestion"] = "页面单选", ["RadioAnswer"] = "B" }).Html);
        var multi = b.PostBack(b.Get("admin/exam/settheme.aspx"), fields: new() { ["RadSelectType"] = "2" }, eventTarget: "RadSelectType");
        Assert.Contains("成功添加试题", b.PostBack(multi, "ObriLin_Submit", new(options) { ["txtQuestion"] = "页面多选", ["CheckAnswer$0"] = "A", ["CheckAnswer$2"] = "C" }).Html);
        Assert.Contains("成功添加试题", b.PostBack(b.Get("admin/exam/settheme.aspx"), "ObriLin_Submit", new() { ["txtQuestion"] = "页面判断", ["RadQuestionType"] = "bool", ["RadBoolAnswer"] = "0" }).Html);
        Assert.Equal("B|A,C|0", $"{Site.Db("SELECT Answer FROM D_Exam_Theme WHERE Question=N'页面单选'")}|{Site.Db("SELECT Answer FROM D_Exam_Theme WHERE Question=N'页面多选'")}|{Site.Db("SELECT Answer FROM D_Exam_Theme WHERE Question=N'页面判断'")}");
        Assert.Equal("红☂绿☂蓝☂黑", Site.Db("SELECT Content FROM D_Exam_Theme WHERE Question=N'页面单选'"));

        int id = Site.Id("SELECT Id FROM D_Exam_Theme WHERE Question=N'页面判断'");
        Assert.Contains("成功修改试题", b.PostBack(b.Get("admin/exam/settheme.aspx?Id=" + id), "ObriLin_Submit", new() { ["txtQuestion"] = "页面判断二", ["RadBoolAnswer"] = "1" }).Html);
        Assert.Equal("1", Site.Db($"SELECT Answer FROM D_Exam_Theme WHERE Id={id}"));
        var list = b.Get("admin/exam/themelist.aspx");
        Assert.True(list.Has("页面单选") && list.Has("页面多选") && list.Has("页面判断二"));
        Assert.DoesNotContain("页面判断二", b.PostBack(list, eventTarget: AskTests.Target(list, "LinkDelete")).Html);   // newest first
        Assert.Contains("请输入题目名称", b.PostBack(b.Get("admin/exam/settheme.aspx"), "ObriLin_Submit", new() { ["txtQuestion"] = "" }).Html);
    }

    [Fact]
    public void APaperWithItemsIsGenerated()
    {
        var b = ExamAdmin();
        var t = Themes();
        Assert.Contains("成功添加试卷", b.PostBack(b.Get("admin/exam/SetExamPaper.aspx"), "Button3", new() { ["txtName"] = "页面试卷", ["txtTotalFraction"] = "70" }).Html);
        int paper = Site.Id("SELECT ItemId FROM D_Exam_Paper WHERE Name=N'页面试卷'");
        var item = b.Get("admin/exam/setexampapertheme.aspx?ItemId=" + paper);
        Assert.Contains("成功添加试卷题型", b.PostBack(item, "Button1", new() { ["txtTitle"] = "单选", ["RadThemeType"] = "1", ["txtThemeValue"] = "40", ["txtThemeId"] = t.single.ToString() }).Html);
        Assert.Contains("成功添加试卷题型", b.PostBack(item, "Button1", new() { ["txtTitle"] = "填空", ["RadThemeType"] = "4", ["txtThemeValue"] = "30", ["txtThemeId"] = t.blank.ToString() }).Html);
        var items = b.Get("admin/exam/exampaperitemlist.aspx?ItemId=" + paper);
        Assert.Matches(">40(\\.0+)?<", items.Html);
        Assert.Matches(">30(\\.0+)?<", items.Html);
        var edit = b.Get("admin/exam/SetExamPaper.aspx?ItemId=" + paper);
        Assert.Contains("试卷各题总分数：70", edit.Html);
        Assert.Contains("成功修改试卷", b.PostBack(edit, "Button3", new() { ["RadIsStart"] = "1" }).Html);
        Assert.Equal(1, Site.Id($"SELECT IsStart FROM D_Exam_Paper WHERE ItemId={paper}"));
        Generate(b, paper);
        var page = MemberTests.Member("exampaperpage").Get($"Garvanex/aspx/exam/{paper}.aspx");
        Assert.True(page.Has("规则单选") && page.Has("首都是") && page.Has("交卷"));
        Assert.Contains("请输入试卷名称", b.PostBack(b.Get("admin/exam/SetExamPaper.aspx"), "Button3", new() { ["txtName"] = "" }).Html);
    }

    [Fact]
    public void ResultsShowTheMarkedPaper()
    {
        var items = Paper(ExamAdmin());
        var member = MemberTests.Member("examresult");
        Answer(member, items, "B", new[] { 0 }, "北京");
        int result = Site.Id($"SELECT Id FROM D_Exam_Result WHERE ItemId={items.paper} AND Status=1");
        var admin = ExamAdmin();
        var list = admin.Get($"admin/exam/resultlist.aspx?Id={items.paper}");
        Assert.True(list.Has("examresult") && list.Has(">80<"));
        var shown = admin.Get("admin/exam/showresult.aspx?Id=" + result);
        Assert.True(shown.Has("总分：80") && shown.Has("考生答案：A") && shown.Has("正确答案：A,C") && shown.Has("得分：10"));
        Assert.Contains("showresult.aspx?Id=" + result, member.Get("user/exam/resultlist.aspx").Html);
        Assert.Contains("考生答案：北京", member.Get("user/exam/showresult.aspx?Id=" + result).Html);
        Assert.Contains("权限读取错误", MemberTests.Member("examother").Get("user/exam/showresult.aspx?Id=" + result).Html);
    }

    [Fact]
    public void ThePapersHtmlFormIsMarkedByExamForm()
    {
        var items = Paper(ExamAdmin());
        var t = Themes();
        var html = ExamAdmin().Get($"admin/exam/html.aspx?ItemId={items.paper}").Html;
        Assert.Contains($"common/examform.aspx?ItemId={items.paper}", html);
        Assert.Contains($"name=&quot;ObriLin_Exam_{items.blank}_{t.blank}_1&quot;", html);
        var member = MemberTests.Member("examform");
        var form = new FormUrlEncodedContent(new[] { KeyValuePair.Create($"ObriLin_Exam_{items.single}_{t.single}", "B"), KeyValuePair.Create($"ObriLin_Exam_{items.multi}_{t.multi}", "A"),
            KeyValuePair.Create($"ObriLin_Exam_{items.multi}_{t.multi}", "C"), KeyValuePair.Create($"ObriLin_Exam_{items.blank}_{t.blank}_1", "北京") });
        var request = new HttpRequestMessage(HttpMethod.Post, $"common/examform.aspx?ItemId={items.paper}") { Content = form };
        request.Headers.Referrer = new Uri("http://127.0.0.1:8080/");
        Assert.Contains("成功提交成绩", member.Send(request));
        Assert.Equal(100m, Convert.ToDecimal(Site.Db($"SELECT TotalScore FROM D_Exam_Result WHERE ItemId={items.paper} AND Status=1")));
    }

    [Fact]
    public void TheExamPagesShowTheirTemplatesAndAreGenerated()
    {
        Site.Db("INSERT INTO D_ExamClass (ParentId, CnName, EnName, ExpandName) VALUES (0, N'模拟考', 'moni', 'html')");
        int cls = Site.Id("SELECT Id FROM D_ExamClass WHERE EnName='moni'");
        var items = Paper(ExamAdmin(), $"ColId={cls}");
        var visitor = new Browser();
        Assert.Contains($"exam/{items.paper}.aspx\">试卷{items.paper}</a>", visitor.Get("exam/Default.aspx").Html);   // the exam list label
        var classPage = visitor.Get($"exam/Class.aspx?Id={cls}").Html;   // the class's name and the position through the exam labels
        Assert.True(classPage.Contains("试卷分类：模拟考") && classPage.Contains($"exam/Class.aspx?Id={cls}\">模拟考</a>") && classPage.Contains($"试卷{items.paper}</a>"));
        var transition = visitor.Get($"exam/transitionpage.aspx?ItemId={items.paper}").Html;
        Assert.True(transition.Contains($"试卷{items.paper}") && transition.Contains($"Garvanex/aspx/exam/{items.paper}.aspx"));

        Site.Db("UPDATE D_SiteExam SET IsCreatePage=1");
        try
        {
            var admin = new Browser();
            AdminTests.SignIn(admin);
            var create = admin.Get("admin/create/CreateExam.aspx");
            admin.PostBack(create, "Button3");
            admin.PostBack(create, "Button1", new() { ["ColumnList"] = cls.ToString() });
            Assert.True(File.Exists(Path.Combine(Site.Root, "src", "exam", "index.html")) && File.Exists(Path.Combine(Site.Root, "src", "exam", "moni", "index.html")));
            Assert.EndsWith("exam/index.html", visitor.Get("exam/Default.aspx").Url);
        }
        finally
        {
            Site.Db("UPDATE D_SiteExam SET IsCreatePage=0");
            File.Delete(Path.Combine(Site.Root, "src", "exam", "index.html"));
            Directory.Delete(Path.Combine(Site.Root, "src", "exam", "moni"), true);
        }
    }

    [Fact]
    public void AMemberAddsAQuestionForReview()
    {
        var member = MemberTests.Member("examauthor");
        var options = new Dictionary<string, string> { ["RepRadio$ctl00$txtItemValue"] = "春", ["RepRadio$ctl01$txtItemValue"] = "夏", ["RepRadio$ctl02$txtItemValue"] = "秋", ["RepRadio$ctl03$txtItemValue"] = "冬" };
        Assert.Contains("成功添加试题", member.PostBack(member.Get("user/exam/settheme.aspx"), "ObriLin_Submit", new(options) { ["txtQuestion"] = "会员单选", ["RadioAnswer"] = "C" }).Html);
        Assert.Equal(0, Site.Id("SELECT Status FROM D_Exam_Theme WHERE Question=N'会员单选'"));
        Assert.Contains("会员单选", member.Get("user/exam/themelist.aspx").Html);
    }
}
