using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>The front end (Default, Column, Info...) through the shipped template program, and static generation (admin/create).</summary>
[Collection("Site")]
public class FrontendTests
{
    public FrontendTests() => Site.EnsureInstalled();

    /// <summary>A column made through admin/column/SetColumn, its pages not generated unless the given fields say so, and n items titled "{name} 1".."{name} n".</summary>
    static int NewColumn(string name, int items, Dictionary<string, string> fields = null)
    {
        var form = new Dictionary<string, string> { ["IsCreate"] = "False", ["CreateInfoPage"] = "False" };
        foreach (var f in fields ?? new()) form[f.Key] = f.Value;
        var col = ColumnTests.AddColumn(name, name, form);
        for (int i = 1; i <= items; i++)
            Site.Db($"INSERT INTO D_U_Article (Col_Id,Title,Content,AddTime) VALUES ({col},N'{name} {i}',N'正文{i}',GETDATE())");
        return col;
    }

    static int ItemId(string title) => Convert.ToInt32(Site.Db($"SELECT Id FROM D_U_Article WHERE Title=N'{title}'"));

    [Fact]
    public void HomeColumnAndItemPagesAreShownWithPaging()
    {
        var col = NewColumn("fe1", 11);
        File.Delete(Path.Combine(Site.Root, "src", "html", "index.html"));   // not generated: the home page renders on each request
        var b = new Browser();
        var home = b.Get("Default.aspx");
        Assert.Contains($"<h1>{Site.Db("SELECT SiteName FROM D_Site")}</h1>", home.Html);
        Assert.Contains($"Column.aspx?ModelId=1&ColId={col}\">fe1</a>", home.Html);
        Assert.Contains(">fe1 11</a>", home.Html);
        var phone = new Browser(Browser.Phone).Get("Default.aspx").Html;
        Assert.Contains("width=device-width", phone);                       // the site's phone home template, mobile/default.html
        Assert.Contains(">fe1 11</a>", phone);

        var list = b.Get($"Column.aspx?ModelId=1&ColId={col}");
        Assert.Contains(">fe1 11</a>", list.Html);
        Assert.DoesNotContain(">fe1 1</a>", list.Html);
        Assert.Contains("共 11 条 1/2 页", list.Html);
        var last = b.Get($"Column.aspx?ModelId=1&ColId={col}&P=2");
        Assert.Contains(">fe1 1</a>", last.Html);
        Assert.Contains("共 11 条 2/2 页", b.Get($"Column.aspx?ModelId=1&ColId={col}&P=99").Html);   // past the last page: the last page

        var id = ItemId("fe1 3");
        var item = b.Get($"Info.aspx?ModelId=1&ColId={col}&Id={id}");
        Assert.Contains("<h1>fe1 3</h1>", item.Html);
        Assert.Contains("<div>正文3</div>", item.Html);
        Assert.Contains($"Column.aspx?ModelId=1&ColId={col}\">fe1</a>", item.Html);   // where the visitor is
        b.Get($"Info.aspx?ModelId=1&ColId={col}&Id={id}");
        Assert.Equal(2, Convert.ToInt32(Site.Db($"SELECT Click FROM D_U_Article WHERE Id={id}")));
        Assert.Contains("访问的内容不存在或已经被删除", b.Get($"Info.aspx?ModelId=1&ColId={col}&Id=99999").Html);

        Assert.Contains(">fe1 11</a>", b.Get("Model.aspx?ModelId=1").Html);
        var special = Site.Db("INSERT INTO D_Special (CnName,EnName,Template,AddTime) VALUES (N'专题',N'zt',N'special.html',GETDATE()); SELECT SCOPE_IDENTITY()");
        Assert.Contains($"<h1>{Site.Db("SELECT SiteName FROM D_Site")}</h1>", b.Get($"Special.aspx?Id={special}").Html);
    }

    [Fact]
    public void GuestIsRefusedAMembersColumnItsItemsAndPaidDownloads()
    {
        var col = NewColumn("fe2", 1, new() { ["RadioReadColumn"] = "1" });
        var b = new Browser();
        Assert.Contains("该栏目只对会员开放", b.Get($"Column.aspx?ModelId=1&ColId={col}").Html);
        Assert.Contains("该栏目只对会员开放", b.Get($"Info.aspx?ModelId=1&ColId={col}&Id={ItemId("fe2 1")}").Html);

        // a column with the IP limit on, and the visitor's address on a black list
        var limited = NewColumn("fe2c", 0, new() { ["RadioIpLimit"] = "1" });
        Assert.Contains("fe2c", b.Get($"Column.aspx?ModelId=1&ColId={limited}").Html);
        var black = Site.Db("INSERT INTO D_InfoIpClass (Name,Type) VALUES (N'黑名单',1); SELECT SCOPE_IDENTITY()");
        Site.Db($"INSERT INTO D_InfoIpLimit (ClassId,Ip) VALUES ({black},'127.0.*.*')");
        try { Assert.Contains("不能访问该内容", b.Get($"Column.aspx?ModelId=1&ColId={limited}").Html); }
        finally { Site.Db($"DELETE FROM D_InfoIpLimit WHERE ClassId={black}"); }

        // a download: the item's field names the file; a column that charges points for files refuses a guest
        var open = NewColumn("fe2b", 1);
        var id = ItemId("fe2b 1");
        Site.Db($"UPDATE D_U_Article SET ImageText='/template/default/model.html' WHERE Id={id}");
        Assert.Contains("UltimateList", b.Get($"Down.aspx?ModelId=1&ColId={open}&Id={id}&fieldname=ImageText").Html);
        Site.Db($"UPDATE D_Column SET Charge='Auditing=0,ReadColumn=0,ReadInfo=1,ConsumePoint=0,FileConsumePoint=5,IPLimit=0' WHERE ColId={open}");
        Assert.Contains("下载该内容要扣 5 点", b.Get($"Down.aspx?ModelId=1&ColId={open}&Id={id}&fieldname=ImageText").Html);
    }

    [Fact]
    public void HomeColumnAndItemsAreGeneratedToTheHtmlFolder()
    {
        var col = NewColumn("fe3", 12, new() { ["CreateInfoPage"] = "True", ["InfoSaveDir"] = "1" });   // item pages generated, no date folders
        var html = Path.Combine(Site.Root, "src", "html");
        var b = AdminTests.Admin();
        var index = b.Get("admin/create/CreateIndex.aspx");
        Assert.Contains("生成完成", b.PostBack(index, "Button1").Html);
        Assert.Contains(">fe3 12</a>", File.ReadAllText(Path.Combine(html, "index.html")));
        Assert.Contains(">fe3 12</a>", new Browser().Get("Default.aspx").Html);   // now from html/index.html
        Assert.EndsWith("html/index.html", new Browser().Get("Default.aspx").Url);

        var columns = b.Get("admin/create/CreateColumn.aspx");   // the columns the model's column field offers (all)
        var box = Regex.Match(columns.Html, $"name=\"(ColumnList\\$\\d+)\"[^>]*value=\"{col}\"").Groups[1].Value;
        Assert.Contains("生成进度", b.PostBack(columns, "Button1", new() { [box] = col.ToString() }).Html);
        Assert.Contains(">fe3 12</a>", File.ReadAllText(Path.Combine(html, "fe3", "index.html")));
        var page2 = File.ReadAllText(Path.Combine(html, "fe3", "list_2.html"));
        Assert.Contains(">fe3 1</a>", page2);
        Assert.Contains("href=\"/html/fe3/index.html\">上一页</a>", page2);
        Assert.Contains(">fe3 1</a>", new Browser().Get("html/fe3/list_2.html").Html);

        var first = ItemId("fe3 1");
        var infos = b.Get("admin/create/CreateInfo.aspx");
        Assert.Contains("生成进度", b.PostBack(infos, "Button4", new() { ["txtStartID"] = first.ToString(), ["txtEndID"] = (first + 1).ToString() }).Html);
        Assert.Contains("<h1>fe3 2</h1>", File.ReadAllText(Path.Combine(html, "fe3", (first + 1) + ".html")));
        Assert.False(File.Exists(Path.Combine(html, "fe3", (first + 2) + ".html")));
        Assert.Contains("<h1>fe3 1</h1>", new Browser().Get($"html/fe3/{first}.html").Html);

        // with the settings' generation thread: a model's page, while Create.aspx polls the progress
        Site.Db("UPDATE D_Site SET ServerThread=1; UPDATE D_InfoModel SET IsCreate=1 WHERE ModelId=1");
        try
        {
            var status = b.PostBack(b.Get("admin/create/CreateModel.aspx"), "Button1", new() { ["ModelListBox"] = "1" });
            Assert.EndsWith("admin/create/Create.aspx", status.Url);
            for (int i = 0; i < 20 && !status.Has("100%"); i++) { Thread.Sleep(500); status = b.PostBack(status, eventTarget: "Timer2"); }
            Assert.Contains("100%", status.Html);
        }
        finally { Site.Db("UPDATE D_Site SET ServerThread=0; UPDATE D_InfoModel SET IsCreate=0 WHERE ModelId=1"); }
        Assert.Contains(">fe3 12</a>", File.ReadAllText(Path.Combine(html, "model", "Article", "index.html")));

        Assert.Contains("生成栏目内容", b.Get("admin/create/CreateColumnInfo.aspx").Html);
        var log = b.Get("admin/create/CreateLog.aspx").Html;
        Assert.Contains("/html/index.html", log);
        Assert.Contains($"/html/fe3/{first}.html", log);
    }

    [Fact]
    public void ClicksAreCountedAndLabelsAnsweredForThePagesScripts()
    {
        var col = NewColumn("fe4", 2);
        var id = ItemId("fe4 1");
        var b = new Browser();
        b.Get($"common/ColumnClick.aspx?ColId={col}");
        Assert.Equal(1, Convert.ToInt32(Site.Db($"SELECT Click FROM D_Column WHERE ColId={col}")));
        Assert.Equal("document.write(\"1\")", b.Get($"common/PageClick.aspx?ModelId=1&Id={id}").Html);
        Assert.Equal("document.write(\"1\")", b.Get($"common/OtherClick.aspx?ModelId=1&Id={id}&fieldName=Click").Html);
        var count = Convert.ToInt32(Site.Db("SELECT [Count] FROM D_Count WHERE Id=1"));
        b.Get("common/sitecount.aspx");
        Assert.Equal($"document.write(\"{count + 1}\")", b.Get("common/showsitecount.aspx").Html);

        string Label(string page, string tag) => b.Send(new HttpRequestMessage(HttpMethod.Post, page) { Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["paramStr"] = tag }) });
        var list = Label($"common/GetAjaxLabel.aspx?ModelId=1&ColId={col}", "{$D id=\"InfoList\" ColId=\"1\" StyleId=\"900\" Layout=\"none\"/}");
        Assert.Contains(">fe4 2</a>", list);
        Assert.Contains(">fe4 1</a>", list);
        Assert.Contains($"Column.aspx?ModelId=1&ColId={col}\">fe4</a>", Label("common/GetAjaxColumnNavigationLabel.aspx", "{$D id=\"ColumnNavigation\" StyleId=\"901\" Layout=\"none\"/}"));
    }

    static string Post(Browser b, int col, int id, string content) =>
        b.Send(new HttpRequestMessage(HttpMethod.Post, "ajaxpro/D.BLL.B_Comment,D.BLL.ashx") { Headers = { { "X-AjaxPro-Method", "AddComment" } },
            Content = new StringContent($"{{\"modelId\":1,\"colId\":{col},\"infoId\":{id},\"content\":\"{content}\",\"position\":1,\"star\":4,\"code\":\"\"}}") });

    [Fact]
    public void CommentsArePostedAuditedListedWithPagingAndCounted()
    {
        var col = NewColumn("fe5", 1);
        var id = ItemId("fe5 1");
        var b = new Browser();
        var form = b.Get($"common/Comment.aspx?ModelId=1&ColId={col}&InfoId={id}");
        Assert.Contains("D.BLL.B_Comment.AddComment(", form.Html);
        Assert.Contains("评论发表成功", Post(b, col, id, "第一条评论"));
        Assert.Contains("评论发表成功", Post(b, col, id, "第二条评论"));
        Assert.Contains("请输入评论内容", Post(b, col, id, " "));
        Site.Db("UPDATE D_SiteUser SET IsAuditingComment=1");
        try { Assert.Contains("评论已提交，审核后显示", Post(b, col, id, "待审核的评论")); }
        finally { Site.Db("UPDATE D_SiteUser SET IsAuditingComment=0"); }

        Assert.Equal("document.write(\"2\")", b.Get($"common/CommentNum.aspx?ModelId=1&Id={id}&TypeId=1").Html);
        Assert.Equal("document.write(\"3\")", b.Get($"common/CommentNum.aspx?ModelId=1&Id={id}").Html);
        var page2 = b.Get($"common/commentlistpager.aspx?ModelId=1&ColId={col}&InfoId={id}&InfoNum=1&P=2").Html;
        Assert.Contains("第一条评论", page2);
        Assert.DoesNotContain("第二条评论", page2);
        Assert.Contains("共 2 条 2/2 页", page2);
        var list = b.Get($"Comment.aspx?ModelId=1&ColId={col}&Id={id}").Html;
        Assert.Contains(">fe5 1</a>", list);
        Assert.Contains("第二条评论", list);
        Assert.DoesNotContain("待审核的评论", list);
        Assert.Contains("第二条评论", b.Get($"common/commentlist.aspx?ModelId=1&ColId={col}&InfoId={id}").Html);
    }

    [Fact]
    public void TemplateIsEditedInTheVisualEditor()
    {
        var file = Path.Combine(Site.Root, "src", "template", "default", "fe_edit.html");
        File.WriteAllText(file, "<p>旧内容</p>");
        try
        {
            var b = AdminTests.Admin();
            var page = b.Get("admin/template/HtmlEdit.aspx?path=/fe_edit.html");
            Assert.Equal("<p>旧内容</p>", page.Fields["HtmlEditor1$txtContent"].Trim());
            Assert.Contains(">Red</option>", page.Html);
            b.PostBack(page, "ObriLin_Submit", new() { ["HtmlEditor1$txtContent"] = "<p>新内容</p>" });
            Assert.Equal("<p>新内容</p>", File.ReadAllText(file));
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void SongsArePlayedFromAMusicModel()
    {
        Site.Db("CREATE TABLE D_U_fesong (Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, Title nvarchar(255) NULL, MusicUrl nvarchar(255) NULL, Click int NOT NULL DEFAULT (0))");
        var model = Site.Db("INSERT INTO D_InfoModel (ModelName,ModelEnName,TableName,Charge) VALUES (N'音乐','fesong','D_U_fesong','IPLimit=0'); SELECT SCOPE_IDENTITY()");
        Site.Db("INSERT INTO D_U_fesong (Title,MusicUrl) VALUES (N'第一首','a.mp3'); INSERT INTO D_U_fesong (Title,MusicUrl) VALUES (N'第二首','http://example.com/b.mp3')");
        var b = new Browser();
        Assert.Contains($"LoadPlayList('{model}','1,2')", b.Get($"PlaySong.aspx?ModelId={model}&Id=1_2").Html);
        var list = b.Send(new HttpRequestMessage(HttpMethod.Post, "ajaxpro/D.Music.B_Common,D.BLL.ashx") { Headers = { { "X-AjaxPro-Method", "GetPlayList" } }, Content = new StringContent($"{{\"modelId\":{model},\"ids\":\"1,2\"}}") });
        Assert.Contains("第二首", list);
        Assert.Contains("<Ref href=\"/upload/fesong/a.mp3\" />", b.Get($"common/song.aspx?ModelId={model}&Id=1").Html);
        Assert.Contains("<Ref href=\"http://example.com/b.mp3\" />", b.Get($"common/song.aspx?ModelId={model}&Id=2").Html);
        Assert.Equal(1, Convert.ToInt32(Site.Db("SELECT Click FROM D_U_fesong WHERE Id=1")));
    }

    [Fact]
    public void SinglePageAndFormInfoAreShownAndTheFormInfoGenerated()
    {
        var b = new Browser();
        var single = Site.Db("INSERT INTO D_SinglePage (Title,EnName,Content,AddTime) VALUES (N'关于我们','fe_about',N'<p>单页的内容</p>',GETDATE()); SELECT SCOPE_IDENTITY()");
        var page = b.Get($"SinglePage.aspx?Id={single}").Html;
        Assert.Contains("<h1>关于我们</h1>", page);
        Assert.Contains("<div><p>单页的内容</p></div>", page);
        Assert.Contains("单页不存在或已删除", b.Get("SinglePage.aspx?Id=99999").Html);

        Site.Db("CREATE TABLE D_F_fe (Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, Title nvarchar(255) NULL, Content ntext NULL, Click int NOT NULL DEFAULT (0), AddTime datetime NULL)");
        var id = Site.Db("INSERT INTO D_F_fe (Title,Content,AddTime) VALUES (N'一条留言',N'留言的内容',GETDATE()); SELECT SCOPE_IDENTITY()");
        var form = Site.Db("INSERT INTO D_FormInfo (Name,TableName,Folder,InfoSaveDir,ExpandName,IsCreateHtml) VALUES (N'留言','D_F_fe','feform',1,'html',0); SELECT SCOPE_IDENTITY()");
        var shown = b.Get($"FormInfo.aspx?FormInfoId={form}&Id={id}").Html;
        Assert.Contains("<div>一条留言</div>", shown);
        Assert.Contains("<div>留言的内容</div>", shown);
        Assert.Equal(1, Convert.ToInt32(Site.Db($"SELECT Click FROM D_F_fe WHERE Id={id}")));

        var admin = AdminTests.Admin();
        var create = admin.Get("admin/create/CreateFormInfo.aspx");
        Assert.Contains("生成结束", admin.PostBack(create, "Button4", new() { ["RadTableInfo"] = "D_F_fe", ["txtStartID"] = "1", ["txtEndID"] = "100" }).Html);
        Assert.Contains("<div>一条留言</div>", File.ReadAllText(Path.Combine(Site.Root, "src", "html", "feform", id + ".html")));
        Site.Db($"UPDATE D_FormInfo SET IsCreateHtml=1 WHERE Id={form}");
        Assert.Contains("<div>一条留言</div>", b.Get($"FormInfo.aspx?FormInfoId={form}&Id={id}").Html);   // sent to the generated file
    }

    [Fact]
    public void ADiggIsCountedAndASecondInsideTheVoteLimitRefused()
    {
        Site.Db("CREATE TABLE D_U_fedig (Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, Title nvarchar(255) NULL, Ding int NOT NULL DEFAULT (0))");
        var model = Site.Db("INSERT INTO D_InfoModel (ModelName,ModelEnName,TableName,Charge) VALUES (N'顶踩','fedig','D_U_fedig','IPLimit=0'); SELECT SCOPE_IDENTITY()");
        var id = Site.Db("INSERT INTO D_U_fedig (Title) VALUES (N'可顶的'); SELECT SCOPE_IDENTITY()");
        var limit = Site.Db("INSERT INTO D_VoteLimit (Name,IsGuest,Type,GroupIdStr,AddTime) VALUES (N'顶一个IP一次',1,2,',',GETDATE()); SELECT SCOPE_IDENTITY()");
        var content = $"VoteLimitId={limit},Dig={Uri.EscapeDataString("<a onclick=\"{SetDig}\">顶</a>{DigNum}")},Dig2={Uri.EscapeDataString("已顶{DigNum}")},Loading=1,DigNum=1,IsVoteGroup=0,VoteGroupName=";
        Site.Db($"INSERT INTO D_Field (TableName,Name,Alias,FieldData,DataType,Content) VALUES ('D_U_fedig','Ding',N'顶','dig','int','{content}')");
        var b = new Browser();
        Assert.Contains($"SetDig('{model}','{id}','Ding','1',", b.Get($"common/Dig.aspx?ModelId={model}&Id={id}&fieldName=Ding").Html);
        string Dig() => b.Send(new HttpRequestMessage(HttpMethod.Post, "ajaxpro/D.BLL.B_Dig,D.BLL.ashx") { Headers = { { "X-AjaxPro-Method", "SetDig" } },
            Content = new StringContent($"{{\"modelId\":{model},\"id\":{id},\"fieldName\":\"Ding\"}}") });
        Assert.Contains("\"value\":\"1\"", Dig());
        Assert.Contains("你已经投过票了", Dig());
        Assert.Equal(1, Convert.ToInt32(Site.Db($"SELECT Ding FROM D_U_fedig WHERE Id={id}")));
        Assert.Contains("已顶1", b.Get($"common/Dig.aspx?ModelId={model}&Id={id}&fieldName=Ding").Html);
    }

    [Fact]
    public void AMovieIsPlayedThroughTheModelsMovieTemplate()
    {
        Site.Db("CREATE TABLE D_U_femovie (Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, Title nvarchar(255) NULL, Video ntext NULL, Video_Click int NOT NULL DEFAULT (0), AddTime datetime NULL, IsDelete bit NOT NULL DEFAULT (0))");
        var model = Site.Db("INSERT INTO D_InfoModel (ModelName,ModelEnName,TableName,UploadPath,Charge) VALUES (N'影视','femovie','D_U_femovie','femovie','IPLimit=0'); SELECT SCOPE_IDENTITY()");
        Site.Db("INSERT INTO D_Field (TableName,Name,Alias,FieldData,DataType,Content) VALUES ('D_U_femovie','Video',N'视频','movie','ntext','Columns=1$Width=320$Height=240$')");
        var id = Site.Db("INSERT INTO D_U_femovie (Title,Video,AddTime) VALUES (N'一部电影',N'第一集|a.mp4,第二集|http://example.com/b.mp4',GETDATE()); SELECT SCOPE_IDENTITY()");
        var b = new Browser();
        var page = b.Get($"PlayMovie.aspx?ModelId={model}&Id={id}&fieldname=Video&Index=1").Html;
        Assert.Contains("<h1>一部电影</h1>", page);
        Assert.Contains("<video src=\"http://example.com/b.mp4\" width=\"320\" height=\"240\"", page);
        Assert.Contains("<video src=\"/upload/femovie/a.mp4\"", b.Get($"PlayMovie.aspx?ModelId={model}&Id={id}&fieldname=Video").Html);
        Assert.Equal(2, Convert.ToInt32(Site.Db($"SELECT Video_Click FROM D_U_femovie WHERE Id={id}")));
        var members = NewColumn("femovie", 0, new() { ["RadioReadColumn"] = "1" });
        Assert.Contains("该栏目只对会员开放", b.Get($"PlayMovie.aspx?ModelId={model}&ColId={members}&Id={id}&fieldname=Video").Html);
        Site.Db($"UPDATE D_U_femovie SET IsDelete=1 WHERE Id={id}");   // in the recycle bin
        Assert.Contains("内容数据读取错误或已删除", b.Get($"PlayMovie.aspx?ModelId={model}&Id={id}&fieldname=Video").Html);
    }
}
