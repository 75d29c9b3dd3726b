using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Site settings, sub-sites, the search index, sitemaps and site export/import, from the back office of the installed site.</summary>
[Collection("Site")]
public class SiteTests
{
    readonly Browser b = new();

    public SiteTests()
    {
        Site.EnsureInstalled();
        AdminTests.SignIn(b);
    }

    static int PngWidth(byte[] png) => png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];

    /// <summary>Polls a progress page's timer until it stops; returns the last page.</summary>
    Page Poll(Page page)
    {
        for (int i = 0; i < 60 && !Regex.IsMatch(page.Html, "成功|失败|不存在"); i++)
        {
            Thread.Sleep(1000);
            page = b.PostBack(page, eventTarget: "Timer1");
        }
        return page;
    }

    [Fact]
    public void SiteSettingsSaveShowAgainAndSetTheVerifyCode()
    {
        var page = b.Get("admin/site/siteinfo.aspx");
        Assert.Contains("站点名称不能够为空", b.PostBack(page, "btnSubmit", new() { ["txtSiteName"] = " " }).Html);

        Assert.Contains("成功设置全站参数", b.PostBack(page, "btnSubmit", new() { ["txtSiteName"] = "我的网站", ["txtVerCodeLength"] = "6", ["txtVerCodeFontSize"] = "20" }).Html);
        page = b.Get("admin/site/siteinfo.aspx");
        Assert.Equal("我的网站", page.Fields["txtSiteName"]);
        Assert.Equal(6 * 24 + 16, PngWidth(b.GetBytes("Inc_VerifyCode.aspx")));
        var admin = new Browser();
        Assert.Matches("<input(?![^>]*maxlength=\"[1-5]\")[^>]*name=\"txtVerCode\"", admin.Get("admin/login.aspx").Html);   // the box takes the 6 characters
        Assert.EndsWith("admin/Default.aspx", AdminTests.SignIn(admin, codeLength: 6).Url);

        Assert.Contains("成功设置全站参数", b.PostBack(page, "btnSubmit", new() { ["txtVerCodeLength"] = "4", ["txtVerCodeFontSize"] = "18" }).Html);
        Assert.Equal(4 * 22 + 16, PngWidth(b.GetBytes("Inc_VerifyCode.aspx")));
    }

    [Fact]
    public void MemberShopAndTitleSettingsSaveAndShowAgain()
    {
        Assert.Contains("成功设置用户参数", b.PostBack(b.Get("admin/site/SiteUser.aspx"), "Button1", new() { ["txtPointName"] = "金币", ["IsReg"] = "False" }).Html);
        var user = b.Get("admin/site/SiteUser.aspx");
        Assert.Equal("金币", user.Fields["txtPointName"]);
        Assert.Equal("False", user.Fields["IsReg"]);
        Site.Db("UPDATE D_SiteUser SET IsReg=1");   // open again: the other tests register members

        var shop = b.Get("admin/site/siteshop.aspx");
        Assert.Contains("使用金币结算", shop.Html);
        Site.Db("UPDATE D_SiteUser SET PointName=N'点券'");   // back to the default name, which the other tests read
        Assert.Contains(">广东</option>", shop.Html);
        shop = b.PostBack(shop, fields: new() { ["DropProvince"] = "3" }, eventTarget: "DropProvince");
        Assert.Contains(">深圳</option>", shop.Html);
        Assert.Contains("成功设置商店参数", b.PostBack(shop, "Button1", new() { ["txtOrderPrefixNum"] = "SO", ["DropCity"] = "6" }).Html);
        shop = b.Get("admin/site/siteshop.aspx");
        Assert.Equal("SO", shop.Fields["txtOrderPrefixNum"]);
        Assert.Equal("6", shop.Fields["DropCity"]);

        Assert.Contains("成功设置全站提示内容", b.PostBack(b.Get("admin/site/siteTitle.aspx"), "Button1", new() { ["txtReadInfoNoLogin"] = "请先登录后再阅读 & 下载" }).Html);
        Assert.Equal("请先登录后再阅读 & 下载", b.Get("admin/site/siteTitle.aspx").Fields["txtReadInfoNoLogin"]);
    }

    [Fact]
    public void SubSitesAreAddedEditedCreatedAndDeleted()
    {
        var add = b.Get("admin/siteweb/setsite.aspx");
        Assert.Contains(">文章</option>", add.Html);
        foreach (var name in new[] { "北京站", "广州站" })
            Assert.Contains("成功添加站点", b.PostBack(add, "Button1", new() { ["txtSiteName"] = name, ["txtDomain"] = name + ".example.com", ["txtFolder"] = "sub_" + name.Length, ["txtFile"] = "config/api_discuz.config", ["Province"] = "3", ["City"] = "5", ["Area"] = "7", ["txtdatapassword"] = "dbpass" }).Html);
        var list = b.Get("admin/siteweb/sitelist.aspx");
        Assert.Contains("北京站", list.Html);
        var id = Site.Db("SELECT Id FROM D_Domain WHERE Name=N'广州站'").ToString();
        Assert.Equal("广州,天河区", Site.Db($"SELECT City+','+Area FROM D_Domain WHERE Id={id}"));

        var edit = b.Get($"admin/siteweb/setsite.aspx?Id={id}");
        Assert.Equal("广州站.example.com", edit.Fields["txtDomain"]);
        Assert.Contains("成功修改站点", b.PostBack(edit, "Button1", new() { ["txtSiteName"] = "广州分站", ["txtFolder"] = "sub_gz" }).Html);
        Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("dbpass")), Site.Db($"SELECT DataPassword FROM D_Domain WHERE Id={id}"));   // not typed again: kept

        list = b.Get("admin/siteweb/sitelist.aspx");
        var ctl = Regex.Match(list.Html, "广州分站(?:(?!<br).)*?(RepDomain\\$ctl\\d+)\\$lnkCreate", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains("成功生成站点", b.PostBack(list, eventTarget: ctl + "$lnkCreate").Html);
        Assert.True(File.Exists(Path.Combine(Site.Root, "src", "sub_gz", "api_discuz.config")));
        Directory.Delete(Path.Combine(Site.Root, "src", "sub_gz"), true);

        list = b.Get("admin/siteweb/sitelist.aspx");
        Assert.DoesNotContain("广州分站", b.PostBack(list, eventTarget: ctl + "$lnkDel").Html);
        Assert.Contains("北京站", b.Get("admin/siteweb/sitelist.aspx").Html);
    }

    static void NewArticle(string title, string content) =>
        Site.Db($"INSERT INTO D_U_Article (Col_Id,Title,Content,AddTime) VALUES (1,N'{title}',N'{content}',GETDATE())");

    [Fact]
    public void SearchIndexIsBuiltOverTheArticlesAndSearched()
    {
        NewArticle("北京产品发布", "<p>新的产品在北京发布</p>");
        NewArticle("上海天气", "<p>今天上海晴</p>");
        var set = b.Get("admin/site/sitelucene.aspx");
        var item = Regex.Match(set.Html, "name=\"(RepModel\\$ctl\\d+)\\$CheckOpen\"").Groups[1].Value;
        Assert.Contains("<option value=\"Content\">内容</option>", set.Html);
        Assert.Contains("成功设置参数并生成查询文件", b.PostBack(set, "Button17", new() { [item + "$CheckOpen"] = "on", [item + "$dropTitle"] = "Title", [item + "$dropContent"] = "Content" }).Html);

        var build = Poll(b.PostBack(b.Get("admin/site/createluceneindex.aspx"), "Button1"));
        Assert.Contains("成功生成索引文件", build.Html);

        var found = b.Get("search/search.aspx?keyword=" + Uri.EscapeDataString("北京产品"));
        Assert.Contains(">北京产品发布</a>", found.Html);
        Assert.DoesNotContain("上海天气", found.Html);
        Assert.Contains("共 0 条", b.Get("search/search.aspx?keyword=nothing").Html);
    }

    [Fact]
    public void SitemapIsAddedGeneratedListedAndDeleted()
    {
        NewArticle("地图里的文章", "内容");
        var add = b.Get("admin/sitemap/SetSitemap.aspx");
        Assert.Contains("名称不能够为空", b.PostBack(add, "Button1", new() { ["txtName"] = "", ["DropDownList1"] = "D_U_Article" }).Html);

        add = b.PostBack(add, fields: new() { ["DropDownList1"] = "D_U_Article" }, eventTarget: "DropDownList1");
        Assert.Equal("Article", add.Fields["txtPath"]);
        Assert.Contains("{D_F_Title}", add.Html);
        var done = b.PostBack(add, "Button2", new() { ["txtName"] = "文章地图", ["txtFileName"] = "sitemap.xml", ["txtInfoNum"] = "10", ["txtXML"] = "<loc>{D_F_InfoUrl}</loc><lastmod>{D_F_AddTime}</lastmod>" });
        Assert.Contains("成功添加并生成Sitemap", done.Html);
        var xml = File.ReadAllText(Path.Combine(Site.Root, "src", "Article", "sitemap.xml"));
        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>", xml);
        Assert.Matches("<url><loc>http://127.0.0.1:8080/Info.aspx\\?ModelId=1&amp;ColId=1&amp;Id=\\d+</loc><lastmod>", xml);

        var list = b.Get("admin/sitemap/SitemapList.aspx");
        Assert.Contains("文章地图", list.Html);
        var ctl = Regex.Match(list.Html, "(RepSitemap\\$ctl\\d+)\\$lnkDel").Groups[1].Value;
        Assert.DoesNotContain("文章地图", b.PostBack(list, eventTarget: ctl + "$lnkDel").Html);
    }

    [Fact]
    public void ExportedSiteIsImportedFromTheTemplateStore()
    {
        var folder = Path.Combine(Site.Root, "src", "exporttest");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "a.txt"), "导出的文件");
        var export = b.Get("admin/site/ExportSite.aspx");
        Assert.Contains("/exporttest.zip", Poll(b.PostBack(export, "Button1", new() { ["txtFolder"] = "exporttest", ["txtFile"] = "config/api_discuz.config" })).Html);

        Directory.Delete(folder, true);
        var store = Path.Combine(Site.Root, ".data", "store");
        Directory.CreateDirectory(store);
        File.Move(Path.Combine(Site.Root, "src", "exporttest.zip"), Path.Combine(store, "exporttest.zip"), true);
        var id = Regex.Match(b.Get("admin/template/onlinemuban.aspx").Html, "<b>exporttest</b>[^<]*<a[^>]*insite.aspx\\?siteid=(\\d+)").Groups[1].Value;

        Assert.Contains("成功导入站点", Poll(b.Get("admin/site/InSite.aspx?siteId=" + id)).Html);
        Assert.Equal("导出的文件", File.ReadAllText(Path.Combine(folder, "a.txt")));
        Directory.Delete(folder, true);
        File.Delete(Path.Combine(Site.Root, "src", "exporttest.zip"));

        Assert.Contains("站点包不存在", Poll(b.PostBack(b.Get("admin/site/InSite.aspx"), "Button1", new() { ["txtZipPath"] = "/none.zip" })).Html);
    }

    [Fact]
    public void CreateDefaultPageShowsAndPostsBack()
    {
        Assert.Contains("生成后台首页", b.PostBack(b.Get("admin/site/createdefault.aspx"), "Button1").Html);
    }
}
