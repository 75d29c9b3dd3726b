using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Content: the welcome page, items through the generated model forms, static item pages, single pages, comments, view powers, form infos.</summary>
[Collection("Site")]
public class ContentTests
{
    public ContentTests() => Site.EnsureInstalled();

    static int ArticleModel => Convert.ToInt32(Site.Db("SELECT ModelId FROM D_InfoModel WHERE TableName='D_U_Article'"));

    static int ArticleId(string title) => Convert.ToInt32(Site.Db($"SELECT Id FROM D_U_Article WHERE Title=N'{title}'"));

    internal static Page AddArticle(Browser b, string title) =>
        b.PostBack(b.Get("admin/info/Set_Article.aspx"), "Button1", new() { ["ObriLin_Title"] = title, ["ObriLin_Content"] = "<p>" + title + "的内容</p>" });

    [Fact]
    public void WelcomePageShowsTheAdminAndCountsWithoutTheMakersServer()
    {
        var page = AdminTests.Admin().Get("admin/info.aspx");
        Assert.Contains("次登录", page.Html);
        Assert.Contains("ObriLin.SQL v7.1.0", page.Html);
        Assert.Matches("内容模型：</td><td>\\d+ 个", page.Html);
        Assert.Contains("info/SinglePageList.aspx", AdminTests.Admin().Get("admin/iframe/Left_1_5.aspx").Html);   // the back-office menu
    }

    [Fact]
    public void ItemsAreAddedListedEditedRecycledRestoredAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("成功添加信息", AddArticle(b, "第一篇文章").Html);
        Assert.Contains("成功添加信息", AddArticle(b, "第二篇文章").Html);
        var list = b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}");
        Assert.Contains("第一篇文章", list.Html);
        Assert.Contains("第二篇文章", list.Html);
        Assert.Contains("Set_Article.aspx", list.Html);   // the menu tree reaches the model's form

        int id = ArticleId("第一篇文章");
        var edit = b.Get($"admin/info/Set_Article.aspx?Id={id}");
        Assert.Equal("第一篇文章", edit.Fields["ObriLin_Title"]);
        Assert.Contains("成功修改信息", b.PostBack(edit, "Button1", new() { ["ObriLin_Title"] = "第一篇（改）" }).Html);
        Assert.Equal("第一篇（改）", Site.Db($"SELECT Title FROM D_U_Article WHERE Id={id}"));

        list = b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}");
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "第一篇（改）", "LinkDelete"));
        Assert.DoesNotContain("第一篇（改）", list.Html);
        var bin = b.Get($"admin/info/Recyclebin.aspx?ModelId={ArticleModel}");
        Assert.Contains("第一篇（改）", bin.Html);
        bin = b.PostBack(bin, eventTarget: ModelTests.RowButton(bin, "第一篇（改）", "LinkRcycle"));
        Assert.DoesNotContain("第一篇（改）", bin.Html);
        Assert.Contains("第一篇（改）", b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}").Html);

        list = b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}");
        b.PostBack(list, eventTarget: ModelTests.RowButton(list, "第一篇（改）", "LinkDelete"));
        bin = b.Get($"admin/info/Recyclebin.aspx?ModelId={ArticleModel}");
        b.PostBack(bin, eventTarget: ModelTests.RowButton(bin, "第一篇（改）", "LinkDelete"));
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_U_Article WHERE Id={id}")));
    }

    [Fact]
    public void AnItemWithoutTitleOrInAColumnClosedToTheGroupIsRefused()
    {
        var b = AdminTests.Admin();
        Assert.Contains("标题不能为空", AddArticle(b, "").Html);
        var set = b.Get("admin/column/SetColumn.aspx");
        var fields = new Dictionary<string, string> { ["txtCnName"] = "封闭栏目", ["txtEnName"] = "fblm" };
        foreach (Match m in Regex.Matches(set.Html, "name=\"(RepAdminGroup\\$ctl\\d+\\$Check(?:List|Insert|Edit))\"")) fields[m.Groups[1].Value] = null;
        b.PostBack(set, "ObriLin_Submit", fields);
        Assert.Contains("你所在的管理员组无录入权限", b.Get("admin/info/Set_Article.aspx?ColId=" + Site.Db("SELECT ColId FROM D_Column WHERE EnName='fblm'")).Html);
    }

    [Fact]
    public void ItemsSavedInAColumnThatGeneratesPagesAreWrittenLinkedAndListed()
    {
        var b = AdminTests.Admin();
        var col = ColumnTests.AddColumn("静态栏目", "jtlm", new() { ["InfoSaveDir"] = "1" });   // a new column generates its pages (the site's IsHtml)
        foreach (var title in new[] { "静态文章", "静态文章二" })
        {
            var page = b.PostBack(b.Get("admin/info/Set_Article.aspx"), "Button1", new() { ["ObriLin_Title"] = title, ["ObriLin_Content"] = "<p>静态内容</p>", ["ObriLin_suoshufenlei"] = "静态栏目", ["ObriLin_suoshufenlei_Id"] = col.ToString() });
            Assert.Contains("成功添加信息", page.Html);
            var html = File.ReadAllText(Path.Combine(Site.Root, "src", "html", "jtlm", ArticleId(title) + ".html"));   // written on save
            Assert.Contains($"<h1>{title}</h1>", html);
            Assert.Contains($"Column.aspx?ModelId={ArticleModel}&ColId={col}\">静态栏目</a> &gt; {title}</div>", html);   // the position: 首页 > its column > its title
        }
        File.Delete(Path.Combine(Site.Root, "src", "html", "index.html"));
        var v = new Browser();
        var link = Regex.Match(v.Get("Default.aspx").Html, "href=\"/([^\"]+)\">静态文章二</a>").Groups[1].Value;
        var item = v.Get(link.Replace("&amp;", "&"));
        Assert.EndsWith($"html/jtlm/{ArticleId("静态文章二")}.html", item.Url);   // through the item's column, to its page
        Assert.Contains("<h1>静态文章二</h1>", item.Html);
        var list = v.Get($"Column.aspx?ModelId={ArticleModel}&ColId={col}");   // written now, then shown
        Assert.EndsWith("html/jtlm/index.html", list.Url);
        Assert.Contains(">静态文章</a>", list.Html);
        Assert.Contains(">静态文章二</a>", list.Html);
        ColumnTests.SaveColumn(b, $"admin/column/SetColumn.aspx?ColId={col}", new() { ["IsCreate"] = "False" });
        Assert.Contains(">静态文章二</a>", v.Get($"Column.aspx?ModelId={ArticleModel}&ColId={col}").Html);
    }

    [Fact]
    public void TheBackOfficePreviewsAnItem()
    {
        var b = AdminTests.Admin();
        AddArticle(b, "预览文章");
        var page = b.Get($"admin/browse/Info.aspx?ModelId={ArticleModel}&Id={ArticleId("预览文章")}");
        Assert.Contains("<h1>预览文章</h1>", page.Html);
        Assert.Contains("<p>预览文章的内容</p>", page.Html);
    }

    [Fact]
    public void SinglePagesAndTheirClassesAreAddedWrittenCopiedAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("成功添加数据", b.PostBack(b.Get("admin/info/SinglePageClass.aspx"), "Button1", new() { ["txtName"] = "关于我们" }).Html);
        var cls = Site.Db("SELECT Id FROM D_Class WHERE Type='singlepage' AND Name=N'关于我们'").ToString();
        var page = b.PostBack(b.Get("admin/info/SetSinglePage.aspx"), "Button1", new() { ["SinglePageClass"] = cls, ["txtTitle"] = "公司简介", ["txtFilePath"] = "html/single", ["txtFileName"] = "about", ["txtContent"] = "<p>简介内容</p>" });
        Assert.Contains("成功添加并生成单页", page.Html);
        Assert.Contains("<p>简介内容</p>", File.ReadAllText(Path.Combine(Site.Root, "src", "html", "single", "about.html")));
        Assert.Contains("请输入单页标题", b.PostBack(b.Get("admin/info/SetSinglePage.aspx"), "Button2", new() { ["txtTitle"] = "" }).Html);
        var edit = b.Get($"admin/info/SetSinglePage.aspx?Id={Site.Id("SELECT Id FROM D_SinglePage WHERE Title=N'公司简介'")}");
        Assert.Equal("公司简介", edit.Fields["txtTitle"]);
        Assert.Contains("成功修改并生成单页", b.PostBack(edit, "Button1", new() { ["txtContent"] = "<p>新的简介</p>" }).Html);
        Assert.Contains("<p>新的简介</p>", File.ReadAllText(Path.Combine(Site.Root, "src", "html", "single", "about.html")));

        var list = b.Get($"admin/info/SinglePageList.aspx?ParentId={cls}");
        Assert.Contains("公司简介", list.Html);
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "公司简介", "LinkCopy"));
        Assert.Equal(2, Regex.Matches(list.Html, "公司简介").Count);
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "公司简介", "LinkDelete"));
        Assert.Single(Regex.Matches(list.Html, "公司简介"));
    }

    [Fact]
    public void CommentsAreListedAuditedRecommendedAndDeleted()
    {
        var b = AdminTests.Admin();
        AddArticle(b, "有评论的文章");
        int info = ArticleId("有评论的文章");
        // visitors post comments on the front end
        Site.Db($"INSERT INTO D_Comment (ModelId,InfoId,UserId,NickName,Content,Auditing,IsCommend,AddTime) VALUES ({ArticleModel},{info},0,N'访客甲',N'评论一',0,0,GETDATE())");
        Site.Db($"INSERT INTO D_Comment (ModelId,InfoId,UserId,NickName,Content,Auditing,IsCommend,AddTime) VALUES ({ArticleModel},{info},0,N'访客乙',N'评论二',0,0,GETDATE())");
        var list = b.Get("admin/info/CommentList.aspx?TypeId=2");
        Assert.Contains("评论一", list.Html);
        Assert.Contains("有评论的文章", list.Html);
        list = b.PostBack(list, eventTarget: ModelTests.RowButton(list, "评论一", "lnkAuditing"));
        Assert.DoesNotContain("评论一", list.Html);
        Assert.Contains("评论一", b.Get("admin/info/CommentList.aspx?TypeId=1").Html);
        list = b.Get("admin/info/CommentList.aspx");
        b.PostBack(list, eventTarget: ModelTests.RowButton(list, "评论二", "lnkCommend"));
        Assert.Equal(true, Site.Db("SELECT IsCommend FROM D_Comment WHERE Content=N'评论二'"));
        list = b.Get("admin/info/CommentList.aspx");
        Assert.DoesNotContain("评论二", b.PostBack(list, eventTarget: ModelTests.RowButton(list, "评论二", "lnkDelete")).Html);
    }

    [Fact]
    public void ViewPowersAreSetAndShowWhatAVisitorMaySee()
    {
        var b = AdminTests.Admin();
        AddArticle(b, "会员文章");
        var page = b.PostBack(b.Get("admin/info/SetPowerInfo.aspx"), "Button14", new() { ["txtName"] = "会员可读", ["DropModel"] = "D_U_Article", ["RadioPowerType"] = "2", ["txtPowerShow"] = "{D_F_Content}", ["txtNoLoginShow"] = "请登录后阅读《{D_F_Title}》", ["txtNoPowerShow"] = "无权阅读" });
        Assert.Contains("成功添加信息", page.Html);
        var id = Site.Db("SELECT Id FROM D_UserPowerInfo WHERE Name=N'会员可读'").ToString();
        Assert.Contains("会员可读", b.Get("admin/info/PowerInfoList.aspx").Html);
        var edit = b.Get($"admin/info/SetPowerInfo.aspx?Id={id}");
        Assert.Equal("2", Regex.Match(edit.Html, "value=\"(\\d)\" checked").Groups[1].Value);
        Assert.Equal("请登录后阅读《会员文章》", new Browser().Get($"common/UserPowerInfo.aspx?PowerInfoId={id}&InfoId={ArticleId("会员文章")}").Html.Trim());
    }

    [Fact]
    public void FormInfosAreAddedEditedAndDeleted()
    {
        var b = AdminTests.Admin();
        // forms themselves are made on the form pages
        Site.Db("INSERT INTO D_Form (FormName,TableName) VALUES (N'留言本',N'D_F_GuestBook')");
        var fields = new Dictionary<string, string> { ["txtName"] = "留言内容页", ["DropTable"] = "D_F_GuestBook", ["txtTemplate"] = "content.html", ["txtFolder"] = "guestbook" };
        Assert.Contains("成功添加表单内容页", b.PostBack(b.Get("admin/info/FormInfo.aspx"), "Button2", fields).Html);
        Assert.Contains("该表内容页已经创建", b.PostBack(b.Get("admin/info/FormInfo.aspx"), "Button2", fields).Html);
        var id = Site.Db("SELECT Id FROM D_FormInfo WHERE Name=N'留言内容页'").ToString();
        Assert.Contains("成功修改表单内容页", b.PostBack(b.Get($"admin/info/FormInfo.aspx?Id={id}"), "Button2", new() { ["txtName"] = "留言详情" }).Html);
        var list = b.Get("admin/info/FormInfoList.aspx");
        Assert.Contains("留言详情", list.Html);
        Assert.DoesNotContain("留言详情", b.PostBack(list, eventTarget: ModelTests.RowButton(list, "留言详情", "LinkDelete")).Html);
    }

    [Fact]
    public void ItemsAreSearchedCopiedBatchChangedAndExported()
    {
        var b = AdminTests.Admin();
        AddArticle(b, "批量文章");
        int id = ArticleId("批量文章");
        var list = b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}");
        var found = b.PostBack(list, "Button3", new() { ["DropFieldName"] = "Title", ["txtKeywords"] = "批量" });
        Assert.Contains("批量文章", found.Html);
        Assert.DoesNotContain("第二篇文章", found.Html);

        var row = Regex.Match(found.Html, "name=\"(RepModelList\\$ctl\\d+\\$CheckBox1)\"").Groups[1].Value;
        Assert.Contains("成功复制选中记录", b.PostBack(found, "Button10", new() { [row] = "on" }).Html);
        Assert.Equal(2, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_U_Article WHERE Title=N'批量文章'")));
        var export = b.PostBack(found, "Button4").Html;
        Assert.Contains("成功导出Excel", export);
        Assert.Equal(0xD0, b.GetBytes("admin/info/" + Regex.Match(export, "down\\.aspx\\?filepath=[^']+").Value)[0]);   // the .xls through down.aspx

        var replace = b.Get($"admin/info/BatchUpdateFieldInfo.aspx?ModelId={ArticleModel}&InfoId={id}");
        var title = Site.Db($"SELECT FieldId FROM D_Field WHERE TableName='D_U_Article' AND Name='Title'").ToString();
        Assert.Contains("成功替换选中记录", b.PostBack(replace, "Button1", new() { ["RadioField"] = title, ["txtEndCode"] = "批量", ["txtReplace"] = "替换" }).Html);
        Assert.Equal("替换文章", Site.Db($"SELECT Title FROM D_U_Article WHERE Id={id}"));

        var batch = b.Get($"admin/info/BatchSwitchData.aspx?ModelId={ArticleModel}&InfoId={id}");
        batch = b.PostBack(batch, eventTarget: "CheckModelField$1", fields: new() { ["CheckModelField$1"] = Site.Db("SELECT FieldId FROM D_Field WHERE TableName='D_U_Article' AND Name='Author'").ToString() });
        Assert.Contains("成功修改选中记录", b.PostBack(batch, "Button1", new() { ["RepField$ctl00$txtText"] = "新作者" }).Html);
        Assert.Equal("新作者", Site.Db($"SELECT Author FROM D_U_Article WHERE Id={id}"));
    }

    [Fact]
    public void ItemsAreSentToASiteAsJson()
    {
        var b = AdminTests.Admin();
        AddArticle(b, "推送文章");
        AddArticle(b, "推送文章二");
        var models = b.Get("admin/model/InfoModelList.aspx");
        Assert.Contains("成功生成ashx文件", b.PostBack(models, eventTarget: ModelTests.RowButton(models, "D_U_Article", "lnkAshx")).Html);
        var send = b.Get($"admin/info/sendjsontoserver.aspx?ModelId={ArticleModel}&InfoId={ArticleId("推送文章")},{ArticleId("推送文章二")}");
        // this same site receives both and stores a copy of each
        Assert.Contains("成功发送【2】条数据", b.PostBack(send, "Button1", new() { ["txturl"] = "http://127.0.0.1:8080" }).Html);
        Assert.Equal(2, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_U_Article WHERE Title=N'推送文章'")));
        Assert.Equal(2, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_U_Article WHERE Title=N'推送文章二'")));
        Assert.Equal("<p>推送文章的内容</p>", Site.Db("SELECT MAX(Id) FROM D_U_Article WHERE Title=N'推送文章'") is var last ? Site.Db($"SELECT Content FROM D_U_Article WHERE Id={last}") : null);
    }
    [Fact]
    public void ItemsAreAuditedAndMovedToAnotherColumn()
    {
        var b = AdminTests.Admin();
        // a model with the audit field: its items wait until the list's audit button gives them the admin's level
        ModelTests.AddModel(b, "稿件", "Draft", new() { ["FieldData$18"] = "Auditing" });
        ModelTests.SaveField(b, "D_U_Draft", new() { ["Alias"] = "标题", ["Name"] = "Title", ["FieldData"] = "Text" });
        Assert.Contains("成功添加信息", b.PostBack(b.Get("admin/info/Set_Draft.aspx"), "Button1", new() { ["ObriLin_Title"] = "待审稿件" }).Html);
        Assert.Equal(0, Site.Db("SELECT Auditing FROM D_U_Draft WHERE Title=N'待审稿件'"));
        var list = b.Get("admin/info/InfoList.aspx?ModelId=" + Site.Db("SELECT ModelId FROM D_InfoModel WHERE ModelEnName='Draft'"));
        var row = Regex.Match(list.Html, "name=\"(RepModelList\\$ctl\\d+\\$CheckBox1)\"").Groups[1].Value;
        Assert.Contains("成功审核选中记录", b.PostBack(list, "ButAuditing", new() { [row] = "on" }).Html);
        Assert.Equal(3, Site.Db("SELECT Auditing FROM D_U_Draft WHERE Title=N'待审稿件'"));

        // "批量转移": the batch change of the item's column field moves it
        b.PostBack(b.Get("admin/column/SetColumn.aspx"), "ObriLin_Submit", new() { ["txtCnName"] = "转入栏目", ["txtEnName"] = "zrlm" });
        AddArticle(b, "转移文章");
        int id = ArticleId("转移文章");
        list = b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}");
        var batch = UserExtraTests.Tick(b, list, "转移文章", "Button6");
        Assert.Contains($"InfoId={id}", batch.Url);
        var field = Site.Db("SELECT FieldId FROM D_Field WHERE TableName='D_U_Article' AND Name='suoshufenlei'").ToString();
        batch = b.PostBack(batch, eventTarget: "CheckModelField$5", fields: new() { ["CheckModelField$5"] = field });
        var col = Site.Db("SELECT ColId FROM D_Column WHERE EnName='zrlm'").ToString();
        var box = Regex.Match(batch.Html, "name=\"(RepField\\$ctl00\\$CheckBoxList\\$\\d+)\"[^>]*value=\"" + col + "\"").Groups[1].Value;
        Assert.Contains("成功修改选中记录", b.PostBack(batch, "Button1", new() { [box] = col }).Html);
        Assert.Equal($"|{col}|", Site.Db($"SELECT suoshufenlei_Id FROM D_U_Article WHERE Id={id}"));
        Assert.Equal("转入栏目", Site.Db($"SELECT suoshufenlei FROM D_U_Article WHERE Id={id}"));
        b.PostBack(b.Get($"admin/info/Set_Article.aspx?Id={id}"), "Button1");   // reopened and saved as it is
        Assert.Equal($"|{col}|", Site.Db($"SELECT suoshufenlei_Id FROM D_U_Article WHERE Id={id}"));
    }
}
