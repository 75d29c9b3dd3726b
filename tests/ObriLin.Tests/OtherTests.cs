using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Content helpers in admin/other: dictionary, filter words, inside links, tags, links, regexes, item IP limits, memos, URL rewriting.</summary>
[Collection("Site")]
public class OtherTests
{
    public OtherTests() => Site.EnsureInstalled();

    /// <summary>The postback target of the button named id in the list row that holds text.</summary>
    static string RowButton(Page page, string text, string id = "lnkDel") =>
        Regex.Match(page.Html, "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(text) + "(?:(?!</tr>).)*__doPostBack\\(&#39;([^&]*" + id + ")&#39;", RegexOptions.Singleline).Groups[1].Value;

    static Page Delete(Browser b, string listUrl, string text)
    {
        var list = b.Get(listUrl);
        return b.PostBack(list, eventTarget: RowButton(list, text));
    }

    static int Id(string sql) => Convert.ToInt32(Site.Db(sql));

    [Fact]
    public void DictionaryTreeIsAddedEditedImportedExportedAndDeleted()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/DictionaryList.aspx");
        Assert.Contains(">地区</a>", page.Html);                          // the installed first rows
        Assert.Contains("Text值不能够为空", b.PostBack(page, "Button1", new() { ["txtText"] = "" }).Html);
        page = b.PostBack(page, "Button1", new() { ["txtText"] = "湖南", ["txtValue"] = "hn", ["txtOrderId"] = "9" });
        var hunan = Id("SELECT Id FROM D_Dictionary WHERE Text=N'湖南' AND Value='hn' AND OrderId=9 AND ParentId=0");

        page = b.Get($"admin/other/DictionaryList.aspx?ParentId={hunan}");
        Assert.Contains($">湖南</a>", page.Html);
        Assert.Equal("1", page.Fields["txtOrderId"]);
        page = b.PostBack(page, "Button2", new() { ["txtMultLineName"] = "长沙|cs\r\n株洲" });
        Assert.Equal("cs,1;株洲,2", string.Join(";", new[] { "长沙", "株洲" }.Select(t => Site.Db($"SELECT Value + ',' + CAST(OrderId AS nvarchar) FROM D_Dictionary WHERE ParentId={hunan} AND Text=N'{t}'"))));

        // edit the first row (长沙) in the grid
        var edit = b.PostBack(page, eventTarget: "GridView1", eventArgument: "Edit$0");
        var box = Regex.Match(edit.Html, "name=\"([^\"]*TextBox1)\"").Groups[1].Value;
        var update = Regex.Match(edit.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">更新").Groups[1].Value;
        b.PostBack(edit, eventTarget: update, fields: new() { [box] = "长沙市", [box.Replace("TextBox1", "TextBox3")] = "5" });
        Assert.Equal(5, Id($"SELECT OrderId FROM D_Dictionary WHERE ParentId={hunan} AND Text=N'长沙市'"));

        // import a list with indented children, then export the branch to Excel
        page = b.Get($"admin/other/DictionaryList.aspx?ParentId={hunan}");
        Assert.Contains("成功导入数据字典", b.PostBack(page, "Button5", new() { ["txtImportName"] = "湘西", ["txtDicTemplate"] = "吉首|js\n  乾州\n凤凰" }).Html);
        var xiangxi = Id($"SELECT Id FROM D_Dictionary WHERE ParentId={hunan} AND Text=N'湘西'");
        var jishou = Id($"SELECT Id FROM D_Dictionary WHERE ParentId={xiangxi} AND Text=N'吉首' AND Value='js'");
        Assert.Equal(1, Id($"SELECT COUNT(*) FROM D_Dictionary WHERE ParentId={jishou} AND Text=N'乾州'"));
        Assert.Equal(1, Id($"SELECT COUNT(*) FROM D_Dictionary WHERE ParentId={xiangxi} AND Text=N'凤凰'"));

        page = b.Get($"admin/other/DictionaryList.aspx?ParentId={hunan}");
        var done = b.PostBack(page, eventTarget: RowButton(page, "湘西", "lnkExport"));
        Assert.Contains("成功导出Excel", done.Html);
        var xls = b.GetBytes(Regex.Match(done.Html, "/common/excel/\\d+\\.xls").Value.TrimStart('/'));
        Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, xls.Take(4).ToArray());   // an OLE2 (xls) workbook
        Assert.Contains(Convert.ToHexString(System.Text.Encoding.Unicode.GetBytes("乾州")), Convert.ToHexString(xls));

        // delete 湘西 with its children
        page = b.Get($"admin/other/DictionaryList.aspx?ParentId={hunan}");
        var row = Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Skip(1).Select(m => m.Value).ToList().FindIndex(r => r.Contains("湘西"));
        b.PostBack(page, eventTarget: "GridView1", eventArgument: "Delete$" + row);
        Assert.Equal(0, Id($"SELECT COUNT(*) FROM D_Dictionary WHERE Id IN ({xiangxi},{jishou}) OR ParentId={jishou}"));
        Assert.Equal(2, Id($"SELECT COUNT(*) FROM D_Dictionary WHERE ParentId={hunan}"));
    }
}
