using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Labels, styles and the label engine (admin/label, admin/style, B_Create.GetTemplateContent).</summary>
[Collection("Site")]
public class LabelTests
{
    public LabelTests() => Site.EnsureInstalled();

    static int Article(string title, int daysAgo = 0) =>
        Convert.ToInt32(Site.Db($"INSERT INTO D_U_Article (Col_Id,Title,Click,AddTime) VALUES (0,N'{title}',0,DATEADD(day,-{daysAgo},GETDATE())); SELECT SCOPE_IDENTITY()"));

    static int ArticleModel => Convert.ToInt32(Site.Db("SELECT ModelId FROM D_InfoModel WHERE TableName='D_U_Article'"));

    static int NewStyle(Browser b, string name, string html)
    {
        var page = b.Get("admin/style/SetStyle.aspx?TableName=D_U_Article");
        Assert.Contains("成功添加样式", b.PostBack(page, "ObriLin_Submit", new() { ["txtName"] = name, ["txtHtml"] = html }).Html);
        return Convert.ToInt32(Site.Db($"SELECT StyleId FROM D_Style WHERE Name=N'{name}'"));
    }

    static int NewLabel(Browser b, string name, string html)
    {
        var page = b.Get("admin/label/SetLabel.aspx");
        Assert.Contains("成功添加标签", b.PostBack(page, "Button5", new() { ["txtName"] = name, ["txtHtml"] = html, ["txtTypeId"] = "2" }).Html);
        return Convert.ToInt32(Site.Db($"SELECT LabelId FROM D_Label WHERE Name=N'{{D_L_{name}}}'"));
    }

    [Fact]
    public void ListLabelShowsTheNewestItemsThroughItsStyle()
    {
        var b = AdminTests.Admin();
        var style = NewStyle(b, "标题列表", "<li><a href=\"{D_F_InfoUrl}\">{D_F_Title}</a></li>");
        Assert.Contains("请输入样式名称", b.PostBack(b.Get("admin/style/SetStyle.aspx?TableName=D_U_Article"), "ObriLin_Submit", new() { ["txtName"] = "", ["txtHtml"] = "x" }).Html);
        Assert.Contains("该样式名称已经存在", b.PostBack(b.Get("admin/style/SetStyle.aspx?TableName=D_U_Article"), "ObriLin_Submit", new() { ["txtName"] = "标题列表", ["txtHtml"] = "x" }).Html);
        Assert.Contains("标题列表</a>", b.Get("admin/style/StyleList.aspx").Html);

        var old = Article("旧的一篇文章", 3);
        var a = Article("第一篇新文章");
        var c = Article("第二篇新文章");
        // the list label's wizard writes the {$D .../} tag the label stores
        var wizard = b.Get($"admin/label/putonglist.aspx?ModelId={ArticleModel}");
        var tag = b.PostBack(wizard, "Button1", new() { ["txtStyleId"] = style.ToString(), ["txtInfoNum"] = "2", ["txtOrderId"] = "Id desc", ["txtLength"] = "5", ["Layout"] = "div", ["txtDivRepP"] = "", ["txtColumn"] = "1" }).Html;
        Assert.Contains("{$D Id=\\\"InfoList\\\" ModelId=\\\"" + ArticleModel + "\\\"", tag);
        var html = Regex.Unescape(Regex.Match(tag, "ObriLin_InsertText\\(\"(.*?)\"\\)").Groups[1].Value);

        var label = NewLabel(b, "最新文章", html);
        Assert.Contains("该标签名称已经存在", b.PostBack(b.Get("admin/label/SetLabel.aspx"), "Button5", new() { ["txtName"] = "最新文章", ["txtHtml"] = "x" }).Html);
        Assert.Contains("请输入标签名称", b.PostBack(b.Get("admin/label/SetLabel.aspx"), "Button5", new() { ["txtName"] = "", ["txtHtml"] = "x" }).Html);
        Assert.Contains("{D_L_最新文章}", b.Get("admin/label/labelList.aspx").Html);

        var preview = b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html;
        Assert.Contains($"<li><a href=\"/Info.aspx?ModelId={ArticleModel}&ColId=0&Id={c}\">第二篇新文</a></li><li><a href=\"/Info.aspx?ModelId={ArticleModel}&ColId=0&Id={a}\">第一篇新文</a></li>", preview);
        Assert.DoesNotContain("旧的一篇", preview);
        Assert.Contains("js/ObriLin.js", preview);

        // the label edited: only items of the last two days, the older one drops out; then deleted
        Assert.Contains("成功修改标签", b.PostBack(b.Get($"admin/label/SetLabel.aspx?LabelId={label}"), "Button5", new() { ["txtHtml"] = html.Replace("InfoNum=\"2\"", "InfoNum=\"5\"").Replace("DateRange=\"\"", "DateRange=\"2\"") }).Html);
        preview = b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html;
        Assert.Contains("第一篇新文", preview);
        Assert.DoesNotContain("旧的一篇", preview);
        var list = b.Get("admin/label/labelList.aspx");
        var del = Regex.Match(list.Html, "href=\"javascript:__doPostBack\\(&#39;(RepLabel\\$ctl\\d+\\$LinkDel)&#39;").Groups[1].Value;
        b.PostBack(list, null, null, del);
        Assert.Equal("0", Site.Db($"SELECT COUNT(*) FROM D_Label WHERE LabelId={label}").ToString());
        Assert.Contains("标签参数错误", b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html);
    }
}
