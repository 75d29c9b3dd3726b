using System.Text;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Pages that run on the third-party stand-ins: the QR code image, the special selection tree, the search dictionary, the log list's pager.</summary>
[Collection("Site")]
public class StandInPagesTests
{
    static string ReadQrCode(byte[] image) => Site.ReadImage(image, "zbarimg", "-q --raw {0}");

    [Fact]
    public void QrCodeImageHoldsTheText()
    {
        var t = Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes("ObriLin 二维码")));
        var b = new Browser();
        Assert.Equal("ObriLin 二维码", ReadQrCode(b.GetBytes($"common/erweima.aspx?t={t}&scale=3&version=10")));
        // a scale the encoder refuses falls back to the page's own default
        Assert.Equal("ObriLin 二维码", ReadQrCode(b.GetBytes($"common/erweima.aspx?t={t}&scale=0&version=10")));
    }

    [Fact]
    public void SpecialTreePopulatesOnDemandAndReturnsTheCheckedSpecials()
    {
        Site.EnsureInstalled();
        Site.Db("DELETE FROM D_Special; INSERT INTO D_Special (ParentId,CnName,EnName,OrderId) VALUES (0,N'体育','sport',0); SELECT 1");
        var parent = Site.Db("SELECT Id FROM D_Special WHERE EnName='sport'");
        Site.Db($"INSERT INTO D_Special (ParentId,CnName,EnName,OrderId) VALUES ({parent},N'足球','football',0); SELECT 1");
        var child = Site.Db("SELECT Id FROM D_Special WHERE EnName='football'");

        var b = new Browser();
        var page = b.Get("admin/special/selectspecial.aspx?ControlId=txtSpecial");
        Assert.Contains("选择专题", page.Html);
        Assert.DoesNotContain("体育", page.Html);
        page = b.PostBack(page, eventTarget: "SpecialTree", eventArgument: "p0");
        Assert.Contains("体育", page.Html);
        page = b.PostBack(page, eventTarget: "SpecialTree", eventArgument: "p0_0");
        Assert.Contains("足球", page.Html);
        page = b.PostBack(page, "Button1", new() { ["SpecialTree$c"] = "0_0_0" });
        Assert.Contains("ObriLin_$('txtSpecial').value='足球'", page.Html);
        Assert.Contains($"ObriLin_$('txtSpecial_Id').value='|{child}|'", page.Html);
    }

    [Fact]
    public void SearchDictionaryFindsAndAddsWords()
    {
        Site.EnsureInstalled();
        var dict = Path.Combine(Site.Root, "src", "Dict", "Dict.txt");
        var saved = File.ReadAllText(dict);
        try
        {
            var b = new Browser();
            AdminTests.SignIn(b);
            var found = b.PostBack(b.Get("admin/other/searchdic.aspx"), "Button1", new() { ["txtkeyword"] = "北" });
            Assert.Contains("<td class=\"word\">北京</td>", found.Html);
            Assert.DoesNotContain("奥运会", found.Html);
            var added = b.PostBack(b.Get("admin/other/searchdic.aspx"), "Button2", new() { ["txtkeyword1"] = "奥运会", ["txtfrequency"] = "50", ["dropPos"] = "8" });
            Assert.Contains("成功创建关键词", added.Html);
            Assert.Contains("<td class=\"word\">奥运会</td>", b.Get("admin/other/searchdic.aspx?keyword=" + Uri.EscapeDataString("运")).Html);
        }
        finally
        {
            File.WriteAllText(dict, saved);
        }
    }

    [Fact]
    public void AdminLogListPagesThroughTheLog()
    {
        Site.EnsureInstalled();
        var b = new Browser();
        AdminTests.SignIn(b);
        Site.Db("DELETE FROM D_AdminLog; SELECT 1");   // other tests' sign-ins must not add a third page
        for (int i = 1; i <= 25; i++)
            Site.Db($"INSERT INTO D_AdminLog (AdminId,UserName,LogType,Content,Ip,AddTime) VALUES (1,'admin','test',N'分页日志{i:00}','127.0.0.1',GETDATE()); SELECT 1");
        var count = Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_AdminLog"));
        var first = b.Get("admin/user/AdminLogList.aspx");
        Assert.Contains($"当前第1/{(count + 19) / 20}页 共{count}条记录 每页20条", first.Html);
        Assert.Contains("AdminLogList.aspx?p=2", first.Html);
        var second = b.Get("admin/user/AdminLogList.aspx?p=2");
        Assert.Contains($"当前第2/{(count + 19) / 20}页 共{count}条记录", second.Html);
        var onFirst = first.Has("分页日志25<") ? "分页日志25<" : "分页日志01<";
        Assert.DoesNotContain(onFirst, second.Html);
    }
}
