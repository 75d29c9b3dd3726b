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
        Assert.Contains($"href=\\\"/Info.aspx?ModelId={ArticleModel}", b.Get($"common/GetLabelToJs.aspx?labelId={label}").Html);   // a string the script can read

        // the label edited: five items show the older one too, then only those of the last two days; then deleted
        var edit = b.Get($"admin/label/SetLabel.aspx?LabelId={label}");
        Assert.Contains("成功修改标签", b.PostBack(edit, "Button5", new() { ["txtHtml"] = html.Replace("InfoNum=\"2\"", "InfoNum=\"5\"") }).Html);
        Assert.Contains("旧的一篇", b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html);
        Assert.Contains("成功修改标签", b.PostBack(edit, "Button5", new() { ["txtHtml"] = html.Replace("InfoNum=\"2\"", "InfoNum=\"5\"").Replace("DateRange=\"\"", "DateRange=\"2\"") }).Html);
        preview = b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html;
        Assert.Contains("第一篇新文", preview);
        Assert.DoesNotContain("旧的一篇", preview);
        var list = b.Get("admin/label/labelList.aspx");
        var del = Regex.Match(list.Html, "href=\"javascript:__doPostBack\\(&#39;(RepLabel\\$ctl\\d+\\$LinkDel)&#39;").Groups[1].Value;
        b.PostBack(list, null, null, del);
        Assert.Equal("0", Site.Db($"SELECT COUNT(*) FROM D_Label WHERE LabelId={label}").ToString());
        Assert.Contains("标签参数错误", b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html);
    }

    [Fact]
    public void UltimateListPagesAndUnknownLabelsStay()
    {
        var b = AdminTests.Admin();
        var style = NewStyle(b, "编号标题", "[{D_F_Num}:{D_F_Title}]");
        foreach (var t in new[] { "分页甲", "分页乙", "分页丙" }) Article(t);
        var wizard = b.Get($"admin/label/ultimatelist.aspx?ModelId={ArticleModel}");
        var tag = b.PostBack(wizard, "Button5", new() { ["txtUltimateStyleId"] = style.ToString(), ["txtPageSize"] = "2", ["UltimateLayout"] = "div", ["txtDivRepP2"] = "", ["txtWhere"] = "" }).Html;
        var html = Regex.Unescape(Regex.Match(tag, "ObriLin_InsertText\\(\"(.*?)\"\\)").Groups[1].Value).Replace("Where=\"\"", "Where=\"[Title](like)<分页>\"");
        Assert.Contains("UltimateList", html);
        var label = NewLabel(b, "分页列表", html + "{D_L_没有这个标签}{$D id=\"NoSuchTag\" /}");

        var first = b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html;
        Assert.Contains("[1:分页丙][2:分页乙]", first);
        Assert.DoesNotContain("分页甲", first);
        Assert.Contains("共 3 条 1/2 页", first);
        Assert.Contains("{D_L_没有这个标签}{$D id=\"NoSuchTag\" /}", first);   // unknown labels are left as they are
        var second = b.Get($"admin/label/BrowseLabel.aspx?Id={label}&p=2").Html;
        Assert.Contains("[1:分页甲]", second);
        Assert.Contains("共 3 条 2/2 页", second);
    }

    [Fact]
    public void ParametersDataSourcesAndOutsideDatabasesFeedAVSLabel()
    {
        var b = AdminTests.Admin();
        var id = Article("参数选中的文章");
        Article("另一篇文章");
        var param = b.Get("admin/label/outparam.aspx");
        Assert.Contains("成功添加数据", b.PostBack(param, "Button1", new() { ["txtName"] = "aid", ["txtParamName"] = "aid", ["RadParamType"] = "int", ["radParamSource"] = "1", ["txtContent"] = "0" }).Html);
        Assert.Contains("该参数名称已被使用", b.PostBack(b.Get("admin/label/outparam.aspx"), "Button1", new() { ["txtName"] = "aid", ["txtParamName"] = "x" }).Html);
        Assert.Contains("{D_@_aid}", b.Get("admin/label/outparamlist.aspx").Html);

        var ds = b.Get("admin/label/datasource.aspx");
        ds = b.PostBack(ds, null, new() { ["DropHostTable"] = "D_U_Article" }, "DropHostTable");
        Assert.Contains(">Title</option>", ds.Html);
        Assert.Contains("该SQL语句存在错误", b.PostBack(ds, "Button1", new() { ["txtName"] = "坏的", ["txtSql"] = "SELECT Nope FROM Nowhere" }).Html);
        Assert.Contains("成功添加数据源", b.PostBack(ds, "Button1", new() { ["txtName"] = "按编号取文章", ["txtSql"] = "SELECT Id,Title FROM D_U_Article WHERE Id={D_@_aid}" }).Html);
        var source = Site.Db("SELECT Id FROM D_DataSource WHERE Name=N'按编号取文章'").ToString();
        Assert.Contains("数据源名称重复", b.PostBack(ds, "Button1", new() { ["txtName"] = "按编号取文章", ["txtSql"] = "SELECT 1" }).Html);
        Assert.Contains("成功修改数据源", b.PostBack(b.Get($"admin/label/datasource.aspx?Id={source}"), "Button1", new() { ["txtTopNum"] = "3" }).Html);
        b.PostBack(b.Get($"admin/label/copydatasource.aspx?Id={source}"), "Button1");
        Assert.Contains("按编号取文章_复制", b.Get("admin/label/datasourcelist.aspx").Html);

        // a VS label binds the data source; its SQL takes the parameter from the address
        var vs = b.Get("admin/label/vslabel.aspx");
        vs = b.PostBack(vs, null, new() { ["DropLinkType"] = "2", ["DropDataSource"] = source }, "DropDataSource");
        Assert.Contains("成功添加vs标签", b.PostBack(vs, "Button1", new() { ["txtName"] = "单篇", ["DropLinkType"] = "2", ["RadControl"] = "repeater", ["txtHeaderHtml"] = "<h3>文章</h3>", ["txtItemHtml"] = "<b><%# Eval(\"Title\") %></b>" }).Html);
        var vsId = Site.Db("SELECT Id FROM D_VSLabel WHERE Name=N'{D_VS_单篇}'").ToString();
        Assert.Contains($"<h3>文章</h3><b>参数选中的文章</b>", b.Get($"admin/label/BrowseLabel.aspx?Id={vsId}&TypeId=2&aid={id}").Html);
        Assert.DoesNotContain("<b>", b.Get($"admin/label/BrowseLabel.aspx?Id={vsId}&TypeId=2").Html.Split("<body>")[1]);

        // an outside database: the connection is checked before it is kept, and a data source can run there
        var outdb = b.Get("admin/label/SetOutdatabase.aspx");
        Assert.Contains("数据库连接失败", b.PostBack(outdb, "Button1", new() { ["txtName"] = "坏库", ["txtServer"] = "127.0.0.1", ["txtPort"] = "1", ["txtDatabase"] = "OutDb", ["txtUserId"] = "sa", ["txtPassWord"] = "x" }).Html);
        Assert.Contains("成功添加信息", b.PostBack(outdb, "Button1", new() { ["txtName"] = "外库", ["txtServer"] = "127.0.0.1", ["txtPort"] = "", ["txtDatabase"] = "OutDb", ["txtUserId"] = "sa", ["txtPassWord"] = "x" }).Html);
        Site.Scalar("OutDb", "CREATE TABLE [Goods] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL); INSERT INTO [Goods] ([Name]) VALUES (N'外库的商品'); SELECT 1");
        var outId = Site.Db("SELECT Id FROM D_Outdatabase WHERE Name=N'外库'").ToString();
        ds = b.PostBack(b.Get("admin/label/datasource.aspx"), null, new() { ["DropType"] = outId }, "DropType");
        Assert.Contains(">Goods</option>", ds.Html);
        ds = b.PostBack(ds, null, new() { ["DropHostTable"] = "Goods" }, "DropHostTable");
        Assert.Contains("成功添加数据源", b.PostBack(ds, "Button1", new() { ["txtName"] = "外库商品", ["txtSql"] = "SELECT Name FROM Goods" }).Html);
        var goods = Site.Db("SELECT Id FROM D_DataSource WHERE Name=N'外库商品'").ToString();
        Site.Db($"INSERT INTO D_VSLabel (Name,LinkType,DataSourceId,Control,TextField,ValueField,IsDefault,AddTime) VALUES (N'{{D_VS_商品}}',2,{goods},N'dropdownlist',N'Name',N'Name',1,GETDATE())");
        Assert.Contains("<option value=\"外库的商品\">外库的商品</option>", b.Get($"admin/label/BrowseLabel.aspx?Id={Site.Db("SELECT Id FROM D_VSLabel WHERE Name=N'{D_VS_商品}'")}&TypeId=2").Html);
    }

    [Fact]
    public void LabelOutputIsWrittenToAFile()
    {
        var b = AdminTests.Admin();
        var label = NewLabel(b, "站点名", "<p>{$D id=\"SiteName\" /}</p>");
        var page = b.Get($"admin/label/SetLabelToFile.aspx?LabelId={label}");
        Assert.Contains("请输入文件名称", b.PostBack(page, "Create", new() { ["txtFileName"] = "" }).Html);
        Assert.Contains("成功添加并生成文件", b.PostBack(page, "Create", new() { ["txtName"] = "站点名文件", ["txtFileName"] = "sitename", ["txtFilePath"] = "html/labels", ["ExpandName"] = "html" }).Html);
        var file = Path.Combine(Site.Root, "src", "html", "labels", "sitename.html");
        var siteName = Site.Db("SELECT SiteName FROM D_Site").ToString();
        Assert.Equal($"<p>{siteName}</p>", File.ReadAllText(file));
        Site.Db("UPDATE D_Site SET SiteName=N'新站名'");
        var list = b.Get("admin/label/LabelToFileList.aspx");
        Assert.Contains("{D_L_站点名}", list.Html);
        Assert.Contains("成功生成选中内容", b.PostBack(list, "Button2").Html);
        Assert.Equal("<p>新站名</p>", File.ReadAllText(file));
        Assert.Contains("成功删除选中内容", b.PostBack(b.Get("admin/label/LabelToFileList.aspx"), "Button1").Html);
        Assert.Equal("0", Site.Db($"SELECT COUNT(*) FROM D_LabelToFile WHERE LabelId={label}").ToString());
        Site.Db($"UPDATE D_Site SET SiteName=N'{siteName}'");
    }

    [Fact]
    public void VSLabelsAreAddedCopiedWrittenAndDeleted()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/label/vslabel.aspx");
        Assert.Contains("请输入标签名称", b.PostBack(page, "Button1", new() { ["txtName"] = "" }).Html);
        Assert.Contains("成功添加vs标签", b.PostBack(page, "Button1", new() { ["txtName"] = "公告", ["DropLinkType"] = "1", ["txtContent"] = "<marquee>今日公告</marquee>" }).Html);
        Assert.Contains("该标签名称已被使用", b.PostBack(page, "Button1", new() { ["txtName"] = "公告", ["DropLinkType"] = "1" }).Html);
        var id = Site.Db("SELECT Id FROM D_VSLabel WHERE Name=N'{D_VS_公告}'").ToString();
        Assert.Contains("<marquee>今日公告</marquee>", b.Get($"admin/label/BrowseLabel.aspx?Id={id}&TypeId=2").Html);
        Assert.Contains("成功修改vs标签", b.PostBack(b.Get($"admin/label/vslabel.aspx?Id={id}"), "Button1", new() { ["txtContent"] = "<marquee>明日公告</marquee>" }).Html);

        // the list writes its file; a label holding {D_VS_公告} shows it
        var list = b.Get("admin/label/vslabellist.aspx");
        var create = Regex.Match(list.Html, "__doPostBack\\(&#39;(RepLabel\\$ctl\\d+\\$LinkButton1)&#39;").Groups[1].Value;
        Assert.Contains("成功生成该条记录", b.PostBack(list, null, null, create).Html);
        Assert.Equal("<marquee>明日公告</marquee>", File.ReadAllText(Path.Combine(Site.Root, "src", "template", "vslabel", "公告.html")));
        var label = NewLabel(b, "含公告", "<div>{D_VS_公告}</div>");
        Assert.Contains("<div><marquee>明日公告</marquee></div>", b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html);

        b.PostBack(b.Get($"admin/label/copyvsfree.aspx?Id={id}"), "Button1");
        Assert.Equal("1", Site.Db("SELECT COUNT(*) FROM D_VSLabel WHERE Name=N'{D_VS_公告_复制}'").ToString());
        list = b.Get("admin/label/vslabellist.aspx");
        var del = Regex.Match(list.Html, "<a href=\"vslabel.aspx\\?Id=" + id + "\">.*?__doPostBack\\(&#39;(RepLabel\\$ctl\\d+\\$LinkDel)&#39;").Groups[1].Value;
        Assert.Contains("成功移除该条记录", b.PostBack(list, null, null, del).Html);
        Assert.Equal("0", Site.Db($"SELECT COUNT(*) FROM D_VSLabel WHERE Id={id}").ToString());
        Assert.False(File.Exists(Path.Combine(Site.Root, "src", "template", "vslabel", "公告.html")));
    }

    [Fact]
    public void StyleAndLabelClassesAndTheFrame()
    {
        var b = AdminTests.Admin();
        Assert.Contains("成功添加数据", b.PostBack(b.Get("admin/style/styleclass.aspx"), "Button1", new() { ["txtName"] = "列表样式" }).Html);
        Assert.Contains("请输入样式分类名称", b.PostBack(b.Get("admin/style/styleclass.aspx"), "Button1", new() { ["txtName"] = "" }).Html);
        var cls = Site.Db("SELECT Id FROM D_Class WHERE Name=N'列表样式' AND Type='style'").ToString();
        var common = b.Get($"admin/style/CommonageStyle.aspx?ParentId={cls}");
        Assert.Contains("成功添加样式", b.PostBack(common, "ObriLin_Submit", new() { ["txtName"] = "公共标题", ["txtHtml"] = "{D_F_Title}", ["StyleClass"] = cls }).Html);
        var list = b.Get($"admin/style/StyleList.aspx?ParentId={cls}");
        Assert.Contains("公共标题</a>", list.Html);
        Assert.Contains(">列表样式</a>", list.Html);
        Assert.Contains("公共标题", b.Get($"admin/label/putonglist.aspx?ModelId={ArticleModel}").Html);   // a common style is offered to every list label
        list = b.Get("admin/style/StyleList.aspx");
        var del = Regex.Match(list.Html, "ParentId=" + cls + "\">列表样式</a> <a [^>]*__doPostBack\\(&#39;(RepStyleClass\\$ctl\\d+\\$LinkDel)&#39;").Groups[1].Value;
        b.PostBack(list, null, null, del);
        Assert.Equal("0", Site.Db($"SELECT ClassId FROM D_Style WHERE Name=N'公共标题'").ToString());

        Assert.Contains("成功添加数据", b.PostBack(b.Get("admin/label/labelclass.aspx"), "Button1", new() { ["txtName"] = "首页标签" }).Html);
        Assert.Contains("首页标签", b.Get("admin/label/labelList.aspx").Html);
        Assert.Contains("src=\"iframe/top_1.aspx\"", b.Get("admin/ObriLin.aspx").Html);
        Assert.Contains("label/labelList.aspx", b.Get("admin/iframe/Left_1_7.aspx").Html);
    }

    static string Wizard(string html) => Regex.Unescape(Regex.Match(html, "ObriLin_InsertText\\(\"(.*?)\"\\)").Groups[1].Value);

    [Fact]
    public void ColumnSpecialAndSystemLabels()
    {
        var b = AdminTests.Admin();
        int model = ArticleModel;
        var news = ColumnTests.AddColumn("导航新闻", "dhxw");
        ColumnTests.AddColumn("导航体育", "dhty");

        // column navigation: the chosen column through a navigation style
        Assert.Contains("成功添加样式", b.PostBack(b.Get("admin/style/SetStyle.aspx?TableName=D_U_Article"), "ObriLin_Submit", new() { ["txtName"] = "栏目链接", ["txtHtml"] = "<a href=\"{D_F_ColUrl}\">{D_F_CnName}</a>", ["RadUsType"] = "2" }).Html);
        var styleId = Site.Db("SELECT StyleId FROM D_Style WHERE Name=N'栏目链接' AND UseType=2").ToString();
        var wizard = b.Get($"admin/label/columnzhanshi.aspx?ModelId={model}");
        Assert.Contains("栏目链接", wizard.Html);
        Assert.Contains($"value=\"{news}\">├ 导航新闻</option>", wizard.Html);   // the columns the model's column field offers
        var nav = Wizard(b.PostBack(wizard, "Button8", new() { ["txtColNavStyleId"] = styleId, ["RadTransfer"] = "1", ["ColumnList"] = news.ToString(), ["RadNavigationLayout"] = "div", ["txtDivRepP3"] = "" }).Html);
        Assert.Contains("Id=\"ColumnNavigation\"", nav);
        Assert.Contains($"Column.aspx?ModelId={model}&ColId={news}\">导航新闻</a>", b.Send(new HttpRequestMessage(HttpMethod.Post, "common/GetAjaxColumnNavigationLabel.aspx") { Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["paramStr"] = nav }) }));

        // a system label: SQL with a label parameter from the address, its default when there's none
        Site.Db("INSERT INTO D_LabelParam (Name,ParamName,ParamType,ParamSource,Content,ClassId) VALUES (N'sid',N'sid',N'int',1,N'0',0)");
        var id = Article("系统标签取的文章");
        var sql = Wizard(b.PostBack(b.Get("admin/label/SystemCommon.aspx"), "Button1", new() { ["txtType"] = "sql", ["txtSql"] = "SELECT Title FROM D_U_Article WHERE Id={D_@_sid}", ["txtSqlFieldName"] = "Title", ["txtSqlDefaultValue"] = "无此文章" }).Html);
        Assert.Contains("{$D id=\"Sql\"", sql);
        var login = b.Get("admin/label/SystemCommon.aspx?Html=" + Uri.EscapeDataString("{$D id=\"Login\" Direction=\"H\" /}"));
        Assert.Contains("{$D id=\\\"Login\\\"", b.PostBack(login, "Button1").Html);

        // a special list: the items whose special field holds the special
        Site.Db("ALTER TABLE D_U_Article ADD Special_Id nvarchar(100) NULL");
        var special = Convert.ToInt32(Site.Db("INSERT INTO D_Special (ParentId,CnName,EnName,AddTime) VALUES (0,N'专题甲','zta',GETDATE()); SELECT SCOPE_IDENTITY()"));
        Site.Db($"INSERT INTO D_U_Article (Col_Id,Title,Click,AddTime,Special_Id) VALUES (0,N'专题里的文章',0,GETDATE(),N'9,{special}')");
        var listStyle = NewStyle(b, "专题标题", "<i>{D_F_Title}</i>");
        var sw = b.PostBack(b.Get("admin/label/speciallabel.aspx"), null, new() { ["SpecialModel"] = model.ToString() }, "SpecialModel");
        Assert.Contains("专题标题", sw.Html);
        var sp = Wizard(b.PostBack(sw, "Button2", new() { ["txtSpecialId"] = special.ToString(), ["txtStyleId"] = listStyle.ToString() }).Html);

        var label = NewLabel(b, "三种标签", nav + "|" + sql + "|" + sp);
        var html = b.Get($"admin/label/BrowseLabel.aspx?Id={label}&sid={id}").Html;
        Assert.Contains($"<div><a href=\"/Column.aspx?ModelId={model}&ColId={news}\">导航新闻</a></div>|系统标签取的文章|<table><tr><td><i>专题里的文章</i></td></tr></table>", html);
        Assert.Contains("|无此文章|", b.Get($"admin/label/BrowseLabel.aspx?Id={label}").Html);

        // the page position follows the page's column; a sum; the items of a dictionary through its style
        var dict = Convert.ToInt32(Site.Db("INSERT INTO D_Dictionary (ParentId,Text,Value,OrderId) VALUES (0,N'颜色',N'',0); SELECT SCOPE_IDENTITY()"));
        Site.Db($"INSERT INTO D_Dictionary (ParentId,Text,Value,OrderId) VALUES ({dict},N'红',N'red',1); INSERT INTO D_Dictionary (ParentId,Text,Value,OrderId) VALUES ({dict},N'绿',N'green',2)");
        var dictStyle = Convert.ToInt32(Site.Db("INSERT INTO D_Style (Name,TableName,ClassId,UseType,Html) VALUES (N'字典项',N'',0,-10,N'<option value=\"{D_F_Value}\">{D_F_Text}</option>'); SELECT SCOPE_IDENTITY()"));
        var position = NewLabel(b, "当前位置", "{$D id=\"PagePosition\" PosText=\"位置：\" SpaceCharacter=\" / \" HomeText=\"首页\"/}|{$D id=\"JiSuan\" Number1=\"3\" Number2=\"4\" Type=\"*\" Format=\"0.0\"/}|{$D id=\"Dictionary\" ParentId=\"" + dict + "\" StyleId=\"" + dictStyle + "\"/}");
        var shown = b.Get($"admin/label/BrowseLabel.aspx?Id={position}&ModelId={model}&ColId={news}").Html;
        Assert.Contains($"位置：<a href=\"/\">首页</a> / <a href=\"/Column.aspx?ModelId={model}&ColId={news}\">导航新闻</a>", shown);
        Assert.Contains("|12.0|<option value=\"red\">红</option><option value=\"green\">绿</option>", shown);
    }
}
