using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Content helpers in admin/other: dictionary, filter words, inside links, tags, links, regexes, item IP limits, memos, URL rewriting.</summary>
[Collection("Site")]
public class OtherTests
{
    public OtherTests() => Site.EnsureInstalled();

    /// <summary>The postback target of the button named id in the list row that holds text.</summary>
    internal static string RowButton(Page page, string text, string id = "lnkDel") =>
        Regex.Match(page.Html, "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(text) + "(?:(?!</tr>).)*__doPostBack\\(&#39;([^&]*" + id + ")&#39;", RegexOptions.Singleline).Groups[1].Value;

    static Page Delete(Browser b, string listUrl, string text)
    {
        var list = b.Get(listUrl);
        return b.PostBack(list, eventTarget: RowButton(list, text));
    }

    [Fact]
    public void DictionaryTreeIsAddedEditedImportedExportedAndDeleted()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/DictionaryList.aspx");
        Assert.Contains(">地区</a>", page.Html);                          // the installed first rows
        Assert.Contains("other/URLRewriting.aspx", b.Get("admin/iframe/iframeLeft.aspx?ParentId=11").Html);   // the menu
        Assert.Contains("Text值不能够为空", b.PostBack(page, "Button1", new() { ["txtText"] = "" }).Html);
        page = b.PostBack(page, "Button1", new() { ["txtText"] = "湖南", ["txtValue"] = "hn", ["txtOrderId"] = "9" });
        var hunan = Site.Id("SELECT Id FROM D_Dictionary WHERE Text=N'湖南' AND Value='hn' AND OrderId=9 AND ParentId=0");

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
        Assert.Equal(5, Site.Id($"SELECT OrderId FROM D_Dictionary WHERE ParentId={hunan} AND Text=N'长沙市'"));

        // import a list with indented children, then export the branch to Excel
        page = b.Get($"admin/other/DictionaryList.aspx?ParentId={hunan}");
        Assert.Contains("成功导入数据字典", b.PostBack(page, "Button5", new() { ["txtImportName"] = "湘西", ["txtDicTemplate"] = "吉首|js\n  乾州\n凤凰" }).Html);
        var xiangxi = Site.Id($"SELECT Id FROM D_Dictionary WHERE ParentId={hunan} AND Text=N'湘西'");
        var jishou = Site.Id($"SELECT Id FROM D_Dictionary WHERE ParentId={xiangxi} AND Text=N'吉首' AND Value='js'");
        Assert.Equal(1, Site.Id($"SELECT COUNT(*) FROM D_Dictionary WHERE ParentId={jishou} AND Text=N'乾州'"));
        Assert.Equal(1, Site.Id($"SELECT COUNT(*) FROM D_Dictionary WHERE ParentId={xiangxi} AND Text=N'凤凰'"));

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
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_Dictionary WHERE Id IN ({xiangxi},{jishou}) OR ParentId={jishou}"));
        Assert.Equal(2, Site.Id($"SELECT COUNT(*) FROM D_Dictionary WHERE ParentId={hunan}"));
    }

    [Fact]
    public void FilterWordsAndInsideLinksAreAddedEditedListedAndDeleted()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/SetFilterWord.aspx");
        Assert.Contains("请输入替换目标", b.PostBack(page, "Button1", new() { ["txtSourceWord"] = "", ["txtTargetWord"] = "**" }).Html);
        Assert.Contains("优先级别必须为数字", b.PostBack(page, "Button1", new() { ["txtSourceWord"] = "坏话", ["txtTargetWord"] = "**", ["txtPriority"] = "x" }).Html);
        Assert.Contains("成功添加字符过滤", b.PostBack(page, "Button1", new() { ["txtSourceWord"] = "坏话", ["txtTargetWord"] = "**", ["txtPriority"] = "3" }).Html);
        Assert.Contains("成功添加多个字符过滤", b.PostBack(page, "Button1", new() { ["RadioButtonList1"] = "2", ["TextBox1"] = "脏字,粗话\r\n骂人", ["txtTargetWord"] = "##" }).Html);
        Assert.Equal(3, Site.Id("SELECT COUNT(*) FROM D_FilterWord WHERE TargetWord='##' AND SourceWord IN (N'脏字',N'粗话',N'骂人')"));

        var id = Site.Id("SELECT Id FROM D_FilterWord WHERE SourceWord=N'坏话' AND Priority=3 AND IsEnabled=1");
        page = b.Get($"admin/other/SetFilterWord.aspx?Id={id}");
        Assert.Equal("坏话", page.Fields["txtSourceWord"]);
        Assert.Contains("成功修改字符过滤", b.PostBack(page, "Button1", new() { ["txtTargetWord"] = "[删]", ["IsEnabled"] = "False" }).Html);
        Assert.Equal(1, Site.Id($"SELECT COUNT(*) FROM D_FilterWord WHERE Id={id} AND TargetWord=N'[删]' AND IsEnabled=0"));

        var list = b.Get("admin/other/FilterWordList.aspx?keyword=" + Uri.EscapeDataString("话"));
        Assert.Contains("坏话", list.Html);
        Assert.Contains("粗话", list.Html);
        Assert.DoesNotContain("骂人", list.Html);
        Assert.DoesNotContain("粗话", Delete(b, "admin/other/FilterWordList.aspx", "粗话").Html);

        page = b.Get("admin/other/SetInsideLink.aspx");
        Assert.Contains("请输入链接地址", b.PostBack(page, "Button1", new() { ["txtSourceWord"] = "ObriLin", ["txtURL"] = "" }).Html);
        Assert.Contains("替换次数必须为数字", b.PostBack(page, "Button1", new() { ["txtSourceWord"] = "ObriLin", ["txtURL"] = "http://obrilin/", ["txtReplaceNum"] = "y" }).Html);
        Assert.Contains("成功添加站内连接", b.PostBack(page, "Button1", new() { ["txtSourceWord"] = "ObriLin", ["txtTitle"] = "官网", ["txtURL"] = "http://obrilin/", ["txtReplaceNum"] = "2", ["OpenType"] = "_self" }).Html);
        id = Site.Id("SELECT Id FROM D_InsideLink WHERE SourceWord='ObriLin' AND ReplaceNum=2 AND OpenType='_self' AND IsEnabled=1");
        page = b.Get($"admin/other/SetInsideLink.aspx?Id={id}");
        Assert.Equal("_self", page.Fields["OpenType"]);
        Assert.Contains("成功修改站内连接", b.PostBack(page, "Button1", new() { ["txtURL"] = "http://obrilin/cms/" }).Html);
        Assert.Contains("http://obrilin/cms/", b.Get("admin/other/InsideLinkList.aspx?keyword=Obri").Html);
        Assert.DoesNotContain("http://obrilin/cms/", Delete(b, "admin/other/InsideLinkList.aspx", "http://obrilin/cms/").Html);
    }

    [Fact]
    public void TagsLinksAndRegexesAreAddedEditedAndDeleted()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/SetTag.aspx");
        Assert.Contains("请输入关键字", b.PostBack(page, "Button1", new() { ["txtName"] = "" }).Html);
        foreach (var tag in new[] { "春节", "元宵", "端午" })
            Assert.Contains("成功添加关键字", b.PostBack(page, "Button1", new() { ["txtName"] = tag, ["txtHits"] = "4" }).Html);
        Assert.Contains("关键字已经存在", b.PostBack(page, "Button1", new() { ["txtName"] = "春节" }).Html);
        var id = Site.Id("SELECT TagId FROM D_Tag WHERE Name=N'春节' AND Hits=4");
        page = b.Get($"admin/other/SetTag.aspx?TagId={id}");
        Assert.Contains("成功修改关键字", b.PostBack(page, "Button1", new() { ["txtName"] = "新春", ["txtHits"] = "9" }).Html);
        Assert.Equal("新春", Site.Db($"SELECT Name FROM D_Tag WHERE TagId={id} AND Hits=9"));

        var list = b.Get("admin/other/TagList.aspx");
        var boxes = new Dictionary<string, string>();
        foreach (var tag in new[] { "元宵", "端午" })
            boxes[Regex.Match(list.Html, "name=\"([^\"]*CheckBox1)\"(?:(?!</tr>).)*" + tag, RegexOptions.Singleline).Groups[1].Value] = "on";
        Assert.Contains("成功删除选中内容", b.PostBack(list, "Button1", boxes).Html);
        Assert.Equal(0, Site.Id("SELECT COUNT(*) FROM D_Tag WHERE Name IN (N'元宵',N'端午')"));
        Assert.Contains("新春", b.Get("admin/other/TagList.aspx?key=" + Uri.EscapeDataString("新")).Html);

        page = b.Get("admin/other/SetLink.aspx");
        Assert.Contains("网址不能为空", b.PostBack(page, "Button1", new() { ["txtSiteName"] = "友站", ["txtUrl"] = "" }).Html);
        Assert.Contains("成功添加友情链接", b.PostBack(page, "Button1", new() { ["txtSiteName"] = "友站", ["txtUrl"] = "http://friend/", ["RadLinktype"] = "2", ["RadStatus"] = "1" }).Html);
        id = Site.Id("SELECT Id FROM D_Link WHERE SiteName=N'友站' AND Linktype=2");
        Assert.Contains("提交申请", b.Get("admin/other/LinkList.aspx").Html);
        page = b.Get($"admin/other/SetLink.aspx?Id={id}");
        Assert.Equal("2", page.Fields["RadLinktype"]);
        b.PostBack(page, "Button1", new() { ["RadStatus"] = "3", ["IsRecommend"] = "True" });
        Assert.Equal(1, Site.Id($"SELECT COUNT(*) FROM D_Link WHERE Id={id} AND Status=3 AND IsRecommend=1"));

        // a visitor's application: refused while the site takes none, and without the verify code
        Page Apply(Dictionary<string, string> form) => new Browser().PostBack(new Page { Url = Browser.Site, Html = "<form action=\"common/LinkForm.aspx\">" }, fields: form);
        Assert.Contains("本网站不提供友情链接申请", Apply(new() { ["ObriLin_SiteName"] = "来访", ["ObriLin_Url"] = "http://visitor/" }).Html);
        Site.Db("UPDATE D_SiteUser SET OpenLink=1");
        try
        {
            Assert.Contains("网站名称不能够为空", Apply(new() { ["ObriLin_Url"] = "http://visitor/" }).Html);
            Assert.Contains("验证码失效", Apply(new() { ["ObriLin_SiteName"] = "来访", ["ObriLin_Url"] = "http://visitor/", ["ObriLin_Code"] = "abcd" }).Html);
        }
        finally { Site.Db("UPDATE D_SiteUser SET OpenLink=0"); }

        page = b.Get("admin/other/SetRegex.aspx");
        Assert.Contains("成功添加正则表达式", b.PostBack(page, "Button1", new() { ["txtName"] = "邮编", ["txtValue"] = "^[0-9]{6}$" }).Html);
        id = Site.Id("SELECT RegexId FROM D_Regex WHERE Name=N'邮编'");
        page = b.Get($"admin/other/SetRegex.aspx?RegexId={id}");
        Assert.Equal("^[0-9]{6}$", page.Fields["txtValue"]);
        Assert.Contains("成功更新正则表达式", b.PostBack(page, "Button1", new() { ["txtValue"] = "^\\d{6}$" }).Html);
        Assert.Contains("^\\d{6}$", b.Get("admin/other/RegexList.aspx").Html);
        Assert.DoesNotContain("邮编", Delete(b, "admin/other/RegexList.aspx", "邮编").Html);
    }

    [Fact]
    public void ItemIpClassesAndTheirRules()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/SetInfoIpClass.aspx");
        Assert.Contains("成功添加分类", b.PostBack(page, "Button1", new() { ["txtName"] = "外网访客", ["DropClassId"] = "1" }).Html);
        Assert.Contains("成功添加分类", b.PostBack(page, "Button1", new() { ["txtName"] = "内网", ["DropClassId"] = "2", ["txtOrderId"] = "1" }).Html);
        var cls = Site.Id("SELECT Id FROM D_InfoIpClass WHERE Name=N'外网访客' AND Type=1");
        page = b.Get($"admin/other/SetInfoIpClass.aspx?Id={cls}");
        Assert.Contains("成功修改分类", b.PostBack(page, "Button1", new() { ["txtName"] = "可疑访客" }).Html);
        var classes = b.Get("admin/other/InfoIpClassList.aspx");
        Assert.Matches("可疑访客</td><td>黑名单", classes.Html);
        Assert.Matches("内网</td><td>白名单", classes.Html);

        page = b.Get("admin/other/SetInfoIpLimit.aspx");
        Assert.Contains($"<option value=\"{cls}\">可疑访客</option>", page.Html);
        Assert.Contains("成功添加Ip限制规则", b.PostBack(page, "Button1", new() { ["DropClassId"] = cls.ToString(), ["txtIp"] = "10.1.2.3\r\n192.168.9.*" }).Html);
        var rule = Site.Id($"SELECT Id FROM D_InfoIpLimit WHERE ClassId={cls} AND Ip LIKE '10.1.2.3,192.168.9.*'");
        Assert.Contains("可疑访客</td><td>10.1.2.3,192.168.9.*", b.Get("admin/other/InfoIpLimitList.aspx").Html);
        page = b.Get($"admin/other/SetInfoIpLimit.aspx?Id={rule}");
        Assert.Equal("10.1.2.3\r\n192.168.9.*", Regex.Match(page.Html, "<textarea[^>]*>\\s*(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value.Replace("\r\n", "\n").Replace("\n", "\r\n"));
        Assert.Contains("成功修改Ip限制规则", b.PostBack(page, "Button1", new() { ["txtIp"] = "10.1.2.4" }).Html);
        Assert.DoesNotContain("10.1.2.4", Delete(b, "admin/other/InfoIpLimitList.aspx", "10.1.2.4").Html);
        Assert.DoesNotContain("可疑访客", Delete(b, "admin/other/InfoIpClassList.aspx", "可疑访客").Html);
    }

    [Fact]
    public void MemosAndThoseFallingDue()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/SetNotandum.aspx");
        Assert.Contains("请输入主题", b.PostBack(page, "Button1", new() { ["txtTitle"] = "", ["txtContent"] = "x", ["txtDate"] = "2026-01-01" }).Html);
        var soon = DateTime.Now.AddDays(2).ToString("yyyy-MM-dd");
        Assert.Contains("添加成功", b.PostBack(page, "Button1", new() { ["txtTitle"] = "续费域名", ["txtContent"] = "域名到期前续费", ["txtDate"] = soon, ["txtDay"] = "3" }).Html);
        Assert.Contains("添加成功", b.PostBack(page, "Button1", new() { ["txtTitle"] = "年终总结", ["txtContent"] = "写总结", ["txtDate"] = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"), ["txtDay"] = "3" }).Html);
        var id = Site.Id("SELECT Id FROM D_Notandum WHERE Title=N'续费域名' AND AdminId>0 AND IsRead=0");

        var due = b.Get("admin/other/NotandumMaturity.aspx");
        Assert.Contains("续费域名", due.Html);
        Assert.DoesNotContain("年终总结", due.Html);
        Assert.Contains("年终总结", b.Get("admin/other/NotandumList.aspx").Html);

        Assert.Contains("域名到期前续费", b.Get($"admin/other/ShowNotandum.aspx?Id={id}").Html);
        Assert.Equal(1, Site.Id($"SELECT COUNT(*) FROM D_Notandum WHERE Id={id} AND IsRead=1"));
        page = b.Get($"admin/other/SetNotandum.aspx?Id={id}");
        Assert.Equal(soon, page.Fields["txtDate"]);
        Assert.Contains("修改成功", b.PostBack(page, "Button1", new() { ["txtTitle"] = "续费域名和空间" }).Html);
        Assert.DoesNotContain("续费域名和空间", Delete(b, "admin/other/NotandumMaturity.aspx", "续费域名和空间").Html);
        Assert.Equal(0, Site.Id($"SELECT COUNT(*) FROM D_Notandum WHERE Id={id}"));
    }

    [Fact]
    public void RewrittenAddressAnswersThePageItMapsTo()
    {
        var b = AdminTests.Admin();
        var file = Path.Combine(Site.Root, "src", "config", "URLRewriter.config");
        var original = File.ReadAllText(file);
        try
        {
            var page = b.Get("admin/other/URLRewriting.aspx");
            Assert.Contains("~/Column.aspx?ColId=$1", page.Html);
            Assert.Equal(System.Net.HttpStatusCode.NotFound, new HttpClient().GetAsync(Browser.Site + "regex/list.aspx").Result.StatusCode);
            var rules = page.Fields["txtURLRewriting"].TrimStart()   // as a browser drops the newline that opens a textarea
                .Replace("<Rules>", "<Rules><RewriterRule><LookFor>~/regex/list\\.aspx</LookFor><SendTo>~/admin/other/RegexList.aspx</SendTo></RewriterRule>"
                + "<RewriterRule><LookFor>~/regex/(\\d+)\\.aspx</LookFor><SendTo>~/admin/other/SetRegex.aspx?RegexId=$1</SendTo></RewriterRule>");
            Assert.Contains("成功修改URL重写配置文件", b.PostBack(page, "ObriLin_Submit", new() { ["txtURLRewriting"] = rules }).Html);
            Assert.Contains("~/regex/list\\.aspx", File.ReadAllText(file));

            Assert.Contains("手机号码", b.Get("regex/list.aspx").Html);
            var id = Site.Id("SELECT RegexId FROM D_Regex WHERE Name=N'网址'");
            Assert.Equal("网址", b.Get($"regex/{id}.aspx").Fields["txtName"]);
        }
        finally { File.WriteAllText(file, original); }
    }

    /// <summary>The repeater row prefix (RepX$ctlNN$) of the row whose hidden/text field idField holds the model id.</summary>
    static string Row(Page page, string rep, string idField, int modelId) =>
        Regex.Match(page.Html, "<input(?=[^>]*value=\"" + modelId + "\")[^>]*name=\"(" + rep + "\\$ctl\\d+\\$)" + idField + "\"").Groups[1].Value;

    [Fact]
    public void PagerStylesPageLikePagesThroughTheirTemplate()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/setpager.aspx");
        Assert.Contains("成功添加信息", b.PostBack(page, "Button1", new() { ["txtName"] = "圆点分页", ["txtFirstPageShow"] = "<a href=\"{PageUrl}\">[首]</a>", ["txtFirstPageHidden"] = "[首]",
            ["txtPrevPageShow"] = "", ["txtPrevPageHidden"] = "", ["txtPageNumShow"] = "<a href=\"{PageUrl}\">·{PageNum}</a>", ["txtPageNumHidden"] = "<b>·{PageNum}</b>",
            ["txtNextPageShow"] = "<a href=\"{PageUrl}\">[下]</a>", ["txtNextPageHidden"] = "[下]", ["txtLastPageShow"] = "", ["txtLastPageHidden"] = "",
            ["txtTatalPage"] = "共{PageCount}页", ["txtTatalCount"] = "", ["txtPageSize"] = "", ["txtHtml"] = "<p>{FirstPage}{PageNum}{NextPage}{TatalPage}</p>" }).Html);
        var pager = Site.Id("SELECT Id FROM D_Pager WHERE Name=N'圆点分页'");
        page = b.Get($"admin/other/setpager.aspx?Id={pager}");
        Assert.Equal("[下]", page.Fields["txtNextPageHidden"]);
        Assert.Contains("成功修改信息", b.PostBack(page, "Button1", new() { ["txtTatalPage"] = "共{PageCount}页{Count}条" }).Html);
        Assert.Contains("圆点分页", b.Get("admin/other/pagerlist.aspx").Html);

        var col = ColumnTests.AddColumn("lp", "lp");
        Site.Db($"DELETE FROM D_U_Article WHERE Col_Id={col}");   // items another test left under a column number used again
        for (int i = 1; i <= 3; i++) Site.Db($"INSERT INTO D_U_Article (Col_Id,Title,Content,AddTime) VALUES ({col},N'lp {i}',N'x',GETDATE())");
        var template = Path.Combine(Site.Root, "src", "template", $"{Site.Db("SELECT FolderName FROM D_TemplateProgram WHERE IsUse=1")}", "likepage_test.html");
        File.WriteAllText(template, "<div>{$D id=\"UltimateList\" ModelId=\"0\" ColId=\"1\" StyleId=\"900\" InfoNum=\"0\" PageSize=\"2\" PagerId=\"" + pager + "\" Layout=\"none\"/}</div>");
        try
        {
            page = b.Get("admin/other/setlikepage.aspx");
            Assert.Contains("请输入名称", b.PostBack(page, "Button2", new() { ["txtName"] = "", ["DropModel"] = "1", ["txtColId"] = "0", ["txtTemplate"] = "x.html" }).Html);
            Assert.Contains("成功添加信息", b.PostBack(page, "Button2", new() { ["txtName"] = "两条一页", ["DropModel"] = "1", ["txtColId"] = col.ToString(), ["txtTemplate"] = "likepage_test.html" }).Html);
            var like = Site.Id("SELECT Id FROM D_LikePage WHERE Name=N'两条一页'");
            var html = new Browser().Get($"LikePage.aspx?Id={like}").Html;
            Assert.Contains(">lp 3</a>", html);
            Assert.DoesNotContain(">lp 1</a>", html);
            Assert.Contains($"<p>[首]<b>·1</b><a href=\"/LikePage.aspx?Id={like}&p=2\">·2</a><a href=\"/LikePage.aspx?Id={like}&p=2\">[下]</a>共2页3条</p>", html);
            Assert.Contains(">lp 1</a>", new Browser().Get($"LikePage.aspx?Id={like}&p=2").Html);
            Assert.Contains("指定数据不存在", new Browser().Get("LikePage.aspx?Id=99999").Html);

            b.PostBack(b.Get("admin/other/likepagelist.aspx"), eventTarget: RowButton(b.Get("admin/other/likepagelist.aspx"), "两条一页", "lnkCopy"));
            Assert.Contains("两条一页复制", b.Get("admin/other/likepagelist.aspx").Html);
            Assert.DoesNotContain("两条一页复制", Delete(b, "admin/other/likepagelist.aspx", "两条一页复制").Html);
        }
        finally { File.Delete(template); Site.Db($"DELETE FROM D_U_Article WHERE Col_Id={col}; DELETE FROM D_Column WHERE ColId={col}"); }
        Assert.DoesNotContain("圆点分页", Delete(b, "admin/other/pagerlist.aspx", "圆点分页").Html);
    }

    [Fact]
    public void PlannedTasksRunWhenDueOrByHandAndAreLogged()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/SetPlanAssignment.aspx");
        Assert.Contains("成功添加计划任务", b.PostBack(page, "Button1", new() { ["txtName"] = "改名任务", ["RadPlanType"] = "20", ["txtSql"] = "UPDATE D_PlanAssignment SET Name=N'已执行的任务' WHERE Name=N'改名任务'",
            ["RadExecPlan"] = "4", ["txtStartTime"] = DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm") }).Html);
        Assert.Contains("成功添加计划任务", b.PostBack(page, "Button1", new() { ["txtName"] = "首页任务", ["RadPlanType"] = "1", ["RadExecPlan"] = "1", ["txtStartTime"] = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm") }).Html);
        var id = Site.Id("SELECT Id FROM D_PlanAssignment WHERE Name=N'首页任务' AND PlanType=1 AND ExecPlan=1 AND Content='1,0'");
        page = b.Get($"admin/other/SetPlanAssignment.aspx?Id={id}");
        Assert.Equal("1", page.Fields["RadPlanType"]);
        Assert.Contains("成功修改计划任务", b.PostBack(page, "Button1", new() { ["radCreateMobile1"] = "0", ["txtName"] = "生成首页任务" }).Html);

        var log = b.Get("admin/other/PlanAssignmentLog.aspx");
        b.PostBack(log, "Button1");   // runs what is due: the one-off task, not tomorrow's
        Assert.Equal(1, Site.Id("SELECT COUNT(*) FROM D_PlanAssignment WHERE Name=N'已执行的任务'"));
        Assert.Contains("已执行的任务", b.Get("admin/other/PlanAssignmentList.aspx").Html);

        var index = Path.Combine(Site.Root, "src", "html", "index.html");
        if (File.Exists(index)) File.Delete(index);
        var list = b.Get("admin/other/PlanAssignmentList.aspx");
        b.PostBack(list, eventTarget: RowButton(list, "生成首页任务", "lnkPlan"));
        Assert.True(File.Exists(index));
        Assert.Contains("生成首页任务：执行完成", b.Get("admin/other/PlanAssignmentLog.aspx").Fields["txtPlanLog"]);
        Assert.DoesNotContain("生成首页任务", Delete(b, "admin/other/PlanAssignmentList.aspx", "生成首页任务").Html);
    }

    /// <summary>The check box of a model's column field in a repeater row (its value the field's start column, 0 for all, or its name).</summary>
    static Match ColumnField(Page page, string row, string list = "CheckColumn") => Regex.Match(page.Html, "name=\"(" + Regex.Escape(row) + list + "\\$\\d+)\" value=\"([^\"]+)\"");

    [Fact]
    public void PlanGeneratesTheColumnPagesOfAModelsColumnField()
    {
        var b = AdminTests.Admin();
        var col = ColumnTests.AddColumn("计划栏目", "jihua");
        var page = b.Get("admin/other/SetPlanAssignment.aspx");
        var row = Row(page, "Repeater1", "txtModelId", 1);
        var field = ColumnField(page, row);   // 文章's 所属分类, from all columns
        Assert.Contains("成功添加计划任务", b.PostBack(page, "Button1", new() { ["txtName"] = "栏目页任务", ["RadPlanType"] = "3", [row + "RadioCreate"] = "1", [field.Groups[1].Value] = field.Groups[2].Value,
            ["RadExecPlan"] = "1", ["txtStartTime"] = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm") }).Html);
        try
        {
            var list = b.Get("admin/other/PlanAssignmentList.aspx");
            b.PostBack(list, eventTarget: RowButton(list, "栏目页任务", "lnkPlan"));
            Assert.Contains("栏目页任务：执行完成", b.Get("admin/other/PlanAssignmentLog.aspx").Fields["txtPlanLog"]);
            Assert.Contains("计划栏目", File.ReadAllText(Path.Combine(Site.Root, "src", "html", "jihua", "index.html")));
        }
        finally { Site.Db($"DELETE FROM D_Column WHERE ColId={col}"); }
    }

    [Fact]
    public void AutoCreateAndOneClickRulesAreSavedAndGenerate()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/other/addinfoautocreate.aspx");
        var row = Row(page, "RepModel", "ModelId", 1);
        string columnPage = ColumnField(page, row).Groups[1].Value, columnInfo = ColumnField(page, row, "CheckColumnInfo").Groups[1].Value;   // 文章's 所属分类
        Assert.Contains("成功设置自动生成", b.PostBack(page, "Button1", new() { [row + "CheckModelInfo"] = "on", [row + "txtSinglePageId"] = "3", [columnPage] = "suoshufenlei", [columnInfo] = "suoshufenlei" }).Html);
        page = b.Get("admin/other/addinfoautocreate.aspx");
        Assert.Equal("on", page.Fields.GetValueOrDefault(row + "CheckModelInfo"));
        Assert.False(page.Fields.ContainsKey(row + "CheckIndexPage"));
        Assert.Equal("3", page.Fields[row + "txtSinglePageId"]);
        Assert.Equal("suoshufenlei", page.Fields.GetValueOrDefault(columnPage));
        Assert.Equal("suoshufenlei", page.Fields.GetValueOrDefault(columnInfo));

        var col = ColumnTests.AddColumn("一键", "yijian", new() { ["CreateInfoPage"] = "True" });
        var folder = Path.Combine(Site.Root, "src", "html", "yijian");
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        Assert.Contains("成功添加信息", b.PostBack(b.Get("admin/info/Set_Article.aspx"), "Button1", new() { ["ObriLin_Title"] = "一键生成的内容", ["ObriLin_Content"] = "x", ["ObriLin_suoshufenlei"] = "一键", ["ObriLin_suoshufenlei_Id"] = col.ToString() }).Html);
        Assert.True(File.Exists(Path.Combine(folder, "index.html")));   // the column's page, written on save by the auto-create setting
        b.PostBack(page, "Button1", new() { [columnPage] = null, [columnInfo] = null });
        Directory.Delete(folder, true);
        var newest = Site.Id("SELECT MAX(Id) FROM D_U_Article");
        Site.Db("INSERT INTO D_SinglePage (Title,EnName,FilePath,FileName,ExpandName,Template,MobileTemplate,Content,OutUrl,Keywords,Description,Image,Memo,AddTime) VALUES (N'一键单页','','html/single','yjdy','','singlepage.html','',N'<p>一键单页的内容</p>','','','','','',GETDATE())");
        page = b.Get("admin/other/setcreatetatal.aspx");
        row = Row(page, "RepModelInfo", "txtModelId", 1);
        var single = Regex.Match(page.Html, "name=\"(CheckSinglePage\\$\\d+)\" value=\"(\\d+)\" /><label[^>]*>一键单页<");
        var column = ColumnField(page, Row(page, "RepColumn", "txtModelId", 1));
        Assert.Contains("成功设置一键生成", b.PostBack(page, "Button1", new() { ["RadIndex"] = "True", [row + "txtNum"] = "1", [single.Groups[1].Value] = single.Groups[2].Value, [column.Groups[1].Value] = column.Groups[2].Value }).Html);
        Assert.Equal("1", b.Get("admin/other/setcreatetatal.aspx").Fields[row + "txtNum"]);
        var index = Path.Combine(Site.Root, "src", "html", "index.html");
        if (File.Exists(index)) File.Delete(index);
        Assert.Contains("生成结束", b.Get("admin/create/createtatal.aspx").Html);
        Assert.True(File.Exists(index));
        Assert.Contains("<p>一键单页的内容</p>", File.ReadAllText(Path.Combine(Site.Root, "src", "html", "single", "yjdy.html")));
        Assert.Contains("一键生成的内容", File.ReadAllText(Directory.GetFiles(Path.Combine(Site.Root, "src", "html", "yijian"), newest + ".*", SearchOption.AllDirectories).Single()));
        Assert.True(File.Exists(Path.Combine(folder, "index.html")));   // the column's page, through 文章's column field

        page = b.Get("admin/other/setcreatetatal.aspx");   // only 栏目最新内容页: the newest item of 文章's columns
        var info = Row(page, "RepColumnInfo", "txtModelId", 1);
        var columnItems = ColumnField(page, info);
        Assert.Contains("成功设置一键生成", b.PostBack(page, "Button1", new() { ["RadIndex"] = "False", [row + "txtNum"] = "0", [single.Groups[1].Value] = null, [column.Groups[1].Value] = null, [columnItems.Groups[1].Value] = columnItems.Groups[2].Value, [info + "txtNum"] = "1" }).Html);
        Directory.Delete(folder, true);
        Assert.Contains("生成结束", b.Get("admin/create/createtatal.aspx").Html);
        string Item() => Directory.Exists(folder) ? Directory.GetFiles(folder, newest + ".*", SearchOption.AllDirectories).SingleOrDefault() : null;
        Assert.Contains("一键生成的内容", File.ReadAllText(Item()));
        Assert.False(File.Exists(Path.Combine(folder, "index.html")));

        Site.Db("UPDATE D_Site SET ServerThread=1");   // then createtatal hands over to CreateRule.aspx, which runs the rules in a thread
        try
        {
            File.Delete(Item());
            Assert.Contains("lblPercent", b.Get("admin/create/createtatal.aspx").Html);
            for (int i = 0; i < 50 && Item() == null; i++) Thread.Sleep(200);
            Assert.NotNull(Item());
        }
        finally { Site.Db($"UPDATE D_Site SET ServerThread=0; DELETE FROM D_U_Article WHERE Col_Id={col}; DELETE FROM D_Column WHERE ColId={col}"); }
    }
}
