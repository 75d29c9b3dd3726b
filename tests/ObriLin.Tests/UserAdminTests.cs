using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Member administration in admin/user: notices to members.</summary>
[Collection("Site")]
public class UserAdminTests
{
    public UserAdminTests() => Site.EnsureInstalled();

    [Fact]
    public void NoticesAreAddedEditedAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("user/NoticeList.aspx", b.Get("admin/iframe/Left_1_8.aspx").Html);   // the back-office menu
        string Save(string id, string title, string priority)
        {
            var done = b.PostBack(b.Get("admin/user/Notice.aspx" + id), "Button1", new() { ["txtTitle"] = title, ["txtContent"] = "<p>" + title + "</p>", ["txtPriority"] = priority, ["RadState"] = "3" });
            Assert.Contains(id == "" ? "成功添加公告" : "成功修改公告", done.Html);
            return Regex.Match(done.Html, "notice.aspx\\?id=(\\d+)").Groups[1].Value;
        }
        var first = Save("", "停电通知", "1");
        Save("", "放假通知", "5");
        var list = b.Get("admin/user/NoticeList.aspx");
        Assert.True(list.Html.IndexOf("放假通知") < list.Html.IndexOf("停电通知"));
        Assert.Contains("终审通过", list.Html);

        Save("?Id=" + first, "停水通知", "1");
        Assert.Equal("停水通知", Site.Db("SELECT Title FROM D_Notice WHERE Id=" + first));
        Assert.Contains("停水通知", b.Get("admin/user/Notice.aspx?Id=" + first).Html);

        list = b.Get("admin/user/NoticeList.aspx");
        var del = Regex.Matches(list.Html, "__doPostBack\\(&#39;([^&]*lnkDelete)&#39;").Last().Groups[1].Value;
        list = b.PostBack(list, eventTarget: del);
        Assert.DoesNotContain("停水通知", list.Html);
        Assert.Contains("放假通知", list.Html);
    }
}
