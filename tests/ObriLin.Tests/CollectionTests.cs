using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Collection (admin/collection): items and rules, filters, list data, a run over HTTP and its history.</summary>
[Collection("Site")]
public class CollectionTests
{
    public CollectionTests() => Site.EnsureInstalled();

    static readonly string Dir = Path.Combine(Site.Root, "src", "collecttest");

    /// <summary>Writes the source site: a list page linking to its pages, each with a title and a content.</summary>
    static string Source(string name, params (string page, string title, string content)[] pages)
    {
        Directory.CreateDirectory(Path.Combine(Dir, name));
        foreach (var p in pages)
            File.WriteAllText(Path.Combine(Dir, name, p.page), $"<html><body><h1>{p.title}</h1><div id=\"c\">{p.content}</div></body></html>");
        File.WriteAllText(Path.Combine(Dir, name, "list.html"), "<html><body><ul id=\"list\">"
            + string.Concat(pages.Select(p => $"<li><a href=\"{p.page}\">{p.title}</a></li>")) + "</ul><a href=\"/\">首页</a></body></html>");
        return $"http://127.0.0.1:8080/collecttest/{name}/";
    }

    static int ModelId => Convert.ToInt32(Site.Db("SELECT ModelId FROM D_InfoModel WHERE TableName='D_U_Article'"));
    static int FieldId(string name) => Convert.ToInt32(Site.Db($"SELECT FieldId FROM D_Field WHERE TableName='D_U_Article' AND Name='{name}'"));

    /// <summary>An item through its three steps: the item, the list page rules, the rules of Title and Content.</summary>
    static int NewItem(Browser b, string name, string site, string contentFilter = null, string seconds = "0")
    {
        var page = b.Get("admin/Collection/SetCollection.aspx");
        var saved = b.PostBack(page, "Button2", new() { ["txtName"] = name, ["DropInfoModel"] = ModelId.ToString(), ["txtWebSite"] = site, ["txtUrl"] = site + "list.html", ["txtColId"] = "0", ["txtJianGeTime"] = seconds });
        Assert.Contains("成功添加采集项目", saved.Html);
        var id = Convert.ToInt32(Site.Db($"SELECT ItemId FROM D_Collection_Item WHERE Name=N'{name}'"));
        page = b.Get($"admin/Collection/setcollection2.aspx?ItemId={id}");
        Assert.Contains("&lt;ul id=&quot;list&quot;&gt;", page.Html);
        var fields = new Dictionary<string, string> { ["txtListBeginCode"] = "<ul id=\"list\">", ["txtListEndCode"] = "</ul>", ["txtUrlBeginCode"] = "<a href=\"", ["txtUrlEndCode"] = "\"" };
        Assert.Contains(site + "a.html", b.PostBack(page, "Button2", fields).Html);
        Assert.Contains("成功添加采集项目列表", b.PostBack(b.Get($"admin/Collection/setcollection2.aspx?ItemId={id}"), "Button3", fields).Html);
        foreach (var (field, begin, end, filter) in new[] { ("Title", "<h1>", "</h1>", null), ("Content", "<div id=\"c\">", "</div>", contentFilter) })
        {
            page = b.Get($"admin/Collection/SetCollectionRule.aspx?ItemId={id}&FieldId={FieldId(field)}");
            Assert.Contains("frameElement.api.close()", b.PostBack(page, "Button3", new() { ["txtFieldBeginCode"] = begin, ["txtFieldEndCode"] = end, ["ListFilter"] = filter }).Html);
        }
        return id;
    }

    /// <summary>Starts a run on the progress page and waits till it ends; returns the progress page's timer update after a second.</summary>
    static string Run(Browser b, int id)
    {
        b.Get($"admin/collection/collection.aspx?ItemId={id}");
        Thread.Sleep(1000);
        var tick = b.PostBack(b.Get("admin/collection/collection.aspx"), null, new() { ["ScriptManager1"] = "UpdatePanel2|Timer2" }, "Timer2").Html;
        for (int i = 0; i < 100 && !b.Get("admin/collection/collection.aspx").Has("当前没有运行的采集项目"); i++)
            Thread.Sleep(200);
        return tick;
    }

    static int Count(string title) => Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_U_Article WHERE Title=N'{title}'"));

    [Fact]
    public void CollectionMenuLinksOpen()
    {
        var b = AdminTests.Admin();
        var tab = Regex.Match(b.Get("admin/iframe/top_1.aspx").Html, "href=\"/([^\"]+)\" target=\"LeftFrame\">扩展功能<").Groups[1].Value;
        var menu = Regex.Match(b.Get(tab).Html, ">采集管理</dt>(.*?)</dd>", RegexOptions.Singleline).Groups[1].Value;
        var links = Regex.Matches(menu, "href=\"/([^\"]+)\"").Select(m => m.Groups[1].Value).ToList();
        Assert.Contains("admin/collection/CollectionList.aspx", links);
        foreach (var link in links)
            Assert.True(b.Get(link).Fields.ContainsKey("__VIEWSTATE"), link);   // the page itself, not a 404 or an error
    }

    [Fact]
    public void ItemCollectsTheListsPagesIntoArticlesOnceOnly()
    {
        var b = AdminTests.Admin();
        var site = Source("one", ("a.html", "采集甲", "甲的内容"), ("b.html", "采集乙", "乙的内容"));
        Assert.Contains("请输入项目名称", b.PostBack(b.Get("admin/Collection/SetCollection.aspx"), "Button2", new() { ["txtName"] = "", ["txtUrl"] = site }).Html);
        var id = NewItem(b, "测试采集", site, seconds: "1");
        Assert.Contains("测试采集", b.Get("admin/Collection/CollectionList.aspx").Html);

        // the item moved into a new class; Source given a fixed value on the content page
        Assert.Contains("请输入分类名称", b.PostBack(b.Get("admin/collection/collectionclass.aspx"), "Button1", new() { ["txtName"] = "" }).Html);
        Assert.Contains("成功添加数据", b.PostBack(b.Get("admin/collection/collectionclass.aspx"), "Button1", new() { ["txtName"] = "新闻类" }).Html);
        var cls = Site.Db("SELECT Id FROM D_Class WHERE Type='collection' AND Name=N'新闻类'").ToString();
        Assert.Contains("成功修改采集项目", b.PostBack(b.Get($"admin/Collection/SetCollection.aspx?ItemId={id}"), "Button2", new() { ["DropClass"] = cls }).Html);
        Assert.Contains("测试采集", b.Get($"admin/Collection/CollectionList.aspx?ParentId={cls}").Html);
        var content = b.Get($"admin/Collection/SetCollection3.aspx?ItemId={id}");
        Assert.Contains("成功设置内容采集", b.PostBack(content, "Button1", new() { ["RepField$ctl02$SetValue"] = "RadDesignated", ["RepField$ctl02$txtDesignated"] = "采集来源" }).Html);

        // "generate HTML": each collected item's page is written where its column says
        var col = ColumnTests.AddColumn("采集栏目", "collected", new() { ["CreateInfoPage"] = "True", ["InfoSaveDir"] = "1" });
        Site.Db($"UPDATE D_Collection_Item SET IsCreate=1, ColId='{col}' WHERE ItemId={id}");
        var html = Path.Combine(Site.Root, "src", "html", "collected");
        if (Directory.Exists(html)) Directory.Delete(html, true);

        // the progress page's timer shows the page being collected and the share done
        var progress = Run(b, id);
        Assert.Contains("%</span>", progress);
        Assert.Contains($"value=\"{site}", progress);
        Assert.Equal("甲的内容", Site.Db("SELECT Content FROM D_U_Article WHERE Title=N'采集甲'"));
        Assert.Equal("乙的内容", Site.Db("SELECT Content FROM D_U_Article WHERE Title=N'采集乙'"));
        Assert.Equal("采集来源", Site.Db("SELECT Source FROM D_U_Article WHERE Title=N'采集甲'"));
        Assert.Contains("采集乙", b.Get($"admin/info/InfoList.aspx?ModelId={ModelId}").Html);   // fields with no rule keep their defaults (IsDelete)
        Assert.Contains("甲的内容", File.ReadAllText(Directory.GetFiles(html, Site.Db("SELECT Id FROM D_U_Article WHERE Title=N'采集甲'") + ".*").Single()));
        var history = b.Get("admin/collection/collectionhistorylist.aspx").Html;
        Assert.Contains(site + "a.html", history);
        Assert.Contains("采集成功", history);

        // a page collected once only: the second run skips what the history holds
        Run(b, id);
        Assert.Equal(1, Count("采集甲"));
        Assert.Equal(1, Count("采集乙"));

        // an address that answers nothing: collected again from the history, the page says why
        File.Delete(Path.Combine(Dir, "one", "b.html"));
        var page = b.Get("admin/collection/collectionhistorylist.aspx");
        var target = Regex.Matches(page.Html, "__doPostBack\\(&#39;([^&]+Collect)&#39;").Select(m => m.Groups[1].Value)
            .First(t => Regex.IsMatch(page.Html, Regex.Escape(site + "b.html") + "[\\s\\S]*?" + Regex.Escape(t)));
        Assert.Contains("没有获取到页面内容：" + site + "b.html", b.PostBack(page, null, null, target).Html);

        // the item copied, then deleted
        var list = b.Get($"admin/Collection/CollectionList.aspx?ParentId={cls}");
        var copy = Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]+Copy)&#39;").Groups[1].Value;
        Assert.Contains("测试采集(复制)", b.PostBack(list, null, null, copy).Html);
        Assert.Equal(Site.Db($"SELECT COUNT(*) FROM D_Collection_Field WHERE ItemId={id}"), Site.Db("SELECT COUNT(*) FROM D_Collection_Field WHERE ItemId=(SELECT MAX(ItemId) FROM D_Collection_Item)"));
    }

    [Fact]
    public void FilterIsAppliedToTheCollectedField()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/Collection/SetCollectionFilter.aspx");
        Assert.Contains("成功添加采集过滤", b.PostBack(page, "Button1", new() { ["txtName"] = "去广告", ["RadType"] = "2", ["txtBeginCode"] = "<span>", ["txtEndCode"] = "</span>", ["txtReplace"] = "" }).Html);
        Assert.Contains("该名称已被使用", b.PostBack(b.Get("admin/Collection/SetCollectionFilter.aspx"), "Button1", new() { ["txtName"] = "去广告", ["txtBeginCode"] = "x" }).Html);
        Assert.Contains("去广告", b.Get("admin/Collection/CollectionFilterList.aspx").Html);
        var filter = Site.Db("SELECT ID FROM D_Collection_Filter WHERE Name=N'去广告'").ToString();

        var site = Source("two", ("a.html", "过滤甲", "正文<span>广告</span>结束"), ("b.html", "过滤乙", "乙<span>广告</span>"));
        Run(b, NewItem(b, "过滤采集", site, filter));
        Assert.Equal("正文结束", Site.Db("SELECT Content FROM D_U_Article WHERE Title=N'过滤甲'"));
        Assert.Equal("乙", Site.Db("SELECT Content FROM D_U_Article WHERE Title=N'过滤乙'"));
    }

    [Fact]
    public void ListDataSavesEachRowsColumnsIntoFields()
    {
        var b = AdminTests.Admin();
        Directory.CreateDirectory(Path.Combine(Dir, "three"));
        File.WriteAllText(Path.Combine(Dir, "three", "list.html"), "<table><tr><td>行甲</td><td>作者一</td></tr><tr><td>行乙</td><td>作者二</td></tr></table>");
        var page = b.PostBack(b.Get("admin/collection/setlistdata.aspx"), "Button2", new() { ["txtName"] = "列表数据", ["DropInfoModel"] = ModelId.ToString(), ["txtUrl"] = "http://127.0.0.1:8080/collecttest/three/list.html", ["txtColId"] = "0" });
        Assert.Contains("成功添加采集列表数据", page.Html);
        var id = Site.Db("SELECT MAX(ItemId) FROM D_Collection_ListData").ToString();
        page = b.PostBack(b.Get($"admin/collection/setlistdata2.aspx?ItemId={id}"), "Button3", new() { ["txtListBeginCode"] = "<table>", ["txtListEndCode"] = "</table>", ["txtRowBeginCode"] = "<tr>", ["txtRowEndCode"] = "</tr>", ["txtJianGeCode"] = "</td><td>" });
        Assert.Contains("成功设置项目列表", page.Html);
        // Title from the first column, Author from the second, Source a fixed value
        page = b.Get($"admin/Collection/setlistdata3.aspx?ItemId={id}");
        Assert.Contains("[1]作者", page.Html);
        page = b.PostBack(page, "Button1", new() { ["RepField$ctl00$SetValue"] = "RadZhiDing", ["RepField$ctl00$dropData"] = "0", ["RepField$ctl01$SetValue"] = "RadZhiDing", ["RepField$ctl01$dropData"] = "1", ["RepField$ctl02$SetValue"] = "RadDesignated", ["RepField$ctl02$txtDefaultValue"] = "列表来源" });
        Assert.Contains("成功设置字段采集", page.Html);

        b.Get($"admin/collection/collectionlistdata.aspx?ItemId={id}");
        for (int i = 0; i < 100 && !b.Get("admin/collection/collectionlistdata.aspx").Has("当前没有运行的采集项目"); i++)
            Thread.Sleep(200);
        Assert.Equal("作者一", Site.Db("SELECT Author FROM D_U_Article WHERE Title=N'行甲'"));
        Assert.Equal("列表来源", Site.Db("SELECT Source FROM D_U_Article WHERE Title=N'行乙'"));
    }
}
