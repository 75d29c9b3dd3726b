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

    static Page AddArticle(Browser b, string title, string query = "") =>
        b.PostBack(b.Get("admin/info/Set_Article.aspx" + query), "Button1", new() { ["ObriLin_Title"] = title, ["ObriLin_Content"] = "<p>" + title + "的内容</p>" });

    static string RowButton(Page list, string text, string button) =>
        Regex.Match(list.Html, Regex.Escape(text) + "<.*?__doPostBack\\((?:'|&#39;)([^'&]*" + button + ")", RegexOptions.Singleline).Groups[1].Value;

    [Fact]
    public void WelcomePageShowsTheAdminAndCountsWithoutTheMakersServer()
    {
        var page = AdminTests.Admin().Get("admin/info.aspx");
        Assert.Contains("次登录", page.Html);
        Assert.Contains("ObriLin.SQL v7.1.0", page.Html);
        Assert.Matches("内容模型：</td><td>\\d+ 个", page.Html);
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
        list = b.PostBack(list, eventTarget: RowButton(list, "第一篇（改）", "LinkDelete"));
        Assert.DoesNotContain("第一篇（改）", list.Html);
        var bin = b.Get($"admin/info/Recyclebin.aspx?ModelId={ArticleModel}");
        Assert.Contains("第一篇（改）", bin.Html);
        bin = b.PostBack(bin, eventTarget: RowButton(bin, "第一篇（改）", "LinkRcycle"));
        Assert.DoesNotContain("第一篇（改）", bin.Html);
        Assert.Contains("第一篇（改）", b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}").Html);

        list = b.Get($"admin/info/InfoList.aspx?ModelId={ArticleModel}");
        b.PostBack(list, eventTarget: RowButton(list, "第一篇（改）", "LinkDelete"));
        bin = b.Get($"admin/info/Recyclebin.aspx?ModelId={ArticleModel}");
        b.PostBack(bin, eventTarget: RowButton(bin, "第一篇（改）", "LinkDelete"));
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_U_Article WHERE Id={id}")));
    }

    [Fact]
    public void AnItemWithoutTitleIsRefused()
    {
        Assert.Contains("标题不能为空", AddArticle(AdminTests.Admin(), "").Html);
    }

    [Fact]
    public void SavingAnItemWritesItsStaticPageWhereTheColumnGeneratesPages()
    {
        var b = AdminTests.Admin();
        Assert.Contains("成功添加栏目", b.PostBack(b.Get("admin/column/SetColumn.aspx"), "ObriLin_Submit", new() { ["txtCnName"] = "静态栏目", ["txtEnName"] = "jtlm", ["CreateInfoPage"] = "True", ["InfoSaveDir"] = "1" }).Html);
        var col = Site.Db("SELECT ColId FROM D_Column WHERE EnName='jtlm'").ToString();
        var page = b.PostBack(b.Get("admin/info/Set_Article.aspx"), "Button1", new() { ["ObriLin_Title"] = "静态文章", ["ObriLin_Content"] = "<p>静态内容</p>", ["ObriLin_suoshufenlei"] = "静态栏目", ["ObriLin_suoshufenlei_Id"] = col });
        Assert.Contains("成功添加信息", page.Html);
        var file = Path.Combine(Site.Root, "src", "html", "jtlm", ArticleId("静态文章") + ".html");
        Assert.True(File.Exists(file));
        var html = File.ReadAllText(file);
        Assert.Contains("<h1>静态文章</h1>", html);
        Assert.Contains("<p>静态内容</p>", html);
        Assert.Contains("静态栏目", html);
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
}
