using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Content models, their fields, the generated input pages (admin/model, admin/field, admin/info/Set_*).</summary>
[Collection("Site")]
public class ModelTests
{
    public ModelTests() => Site.EnsureInstalled();

    internal static Page AddModel(Browser b, string name, string enName, Dictionary<string, string> more = null)
    {
        var fields = new Dictionary<string, string> { ["txtModelName"] = name, ["txtModelEnName"] = enName, ["txtTableName"] = enName, ["txtUploadPath"] = enName };
        foreach (var f in more ?? new()) fields[f.Key] = f.Value;
        return b.PostBack(b.Get("admin/model/SetInfoModel.aspx"), "ObriLin_Submit", fields);
    }

    static int ModelId(string enName) => Convert.ToInt32(Site.Db($"SELECT ModelId FROM D_InfoModel WHERE ModelEnName='{enName}'"));

    static bool HasColumn(string table, string column) =>
        Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='{table}' AND COLUMN_NAME='{column}'")) > 0;

    internal static bool HasTable(string table) => Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM sysobjects WHERE name='{table}'")) > 0;

    [Fact]
    public void ModelsAreAddedEditedCopiedExportedImportedAndDeleted()
    {
        var b = AdminTests.Admin();
        Assert.Contains("成功添加内容模型", AddModel(b, "新闻", "News").Html);
        Assert.Contains("成功添加内容模型", AddModel(b, "下载", "Down", new() { ["txtModelUnit"] = "个" }).Html);
        Assert.True(HasColumn("D_U_News", "AddTime") && HasColumn("D_U_News", "InsertWeb") && HasColumn("D_U_Down", "Click"));
        var list = b.Get("admin/model/InfoModelList.aspx");
        Assert.Contains("D_U_News", list.Html);
        Assert.Contains("D_U_Down", list.Html);

        var news = ModelId("News");
        Assert.Contains($"<h1>{Site.Db("SELECT SiteName FROM D_Site")}</h1>", b.Get($"Model.aspx?ModelId={news}").Html);   // the shipped templates
        var edit = b.Get($"admin/model/SetInfoModel.aspx?ModelId={news}");
        Assert.Equal("新闻", edit.Fields["txtModelName"]);
        Assert.Contains("成功修改内容模型", b.PostBack(edit, "ObriLin_Submit", new() { ["txtModelName"] = "新闻中心", ["FieldData$7"] = null }).Html);
        Assert.Equal("新闻中心", Site.Db($"SELECT ModelName FROM D_InfoModel WHERE ModelId={news}"));
        Assert.False(HasColumn("D_U_News", "Click"));   // unticked system field: its column goes

        // a table name that exists is refused
        Assert.Contains("该表名已经存在", AddModel(b, "新闻2", "News2", new() { ["txtTableName"] = "News" }).Html);

        var copy = b.Get($"admin/model/CopyModel.aspx?ModelId={news}");
        Assert.Equal("D_U_", copy.Fields["txtTableName"]);
        Assert.Contains("window.parent.location.reload()", b.PostBack(copy, "Button1", new() { ["txtTableName2"] = "News3", ["txtModelEnName"] = "News3" }).Html);
        Assert.True(HasColumn("D_U_News3", "AddTime"));
        Assert.Equal("新闻中心_复制", Site.Db("SELECT ModelName FROM D_InfoModel WHERE ModelEnName='News3'"));

        // export one, then import it again under another name from the template folder
        list = b.Get("admin/model/InfoModelList.aspx");
        Assert.Contains("成功导出模型", b.PostBack(list, eventTarget: RowButton(list, "D_U_Down", "lnkExport")).Html);
        var template = Path.Combine(Site.Root, "src", "template", "default", "model_down.xml");
        File.Copy(Path.Combine(Site.Root, "src", "config", "model", "D_U_Down.xml"), template, true);
        try
        {
            var import = b.PostBack(b.Get("admin/model/Import.aspx"), "Button2", new() { ["txtTemplate"] = "model_down.xml", ["Type"] = "1", ["txtModelName"] = "下载2", ["txtModelEnName"] = "Down2", ["txtTableName"] = "Down2" });
            Assert.Contains("成功导入内容模型", import.Html);
        }
        finally { File.Delete(template); }
        Assert.Equal("个", Site.Db("SELECT ModelUnit FROM D_InfoModel WHERE ModelEnName='Down2'"));
        Assert.True(HasColumn("D_U_Down2", "Click"));
        var web = Site.Db("SELECT Id FROM D_InsertWeb WHERE TableName='D_U_Down2' AND IsSystem=1");
        Assert.Contains("admin/info/Set_Down2.aspx", string.Join(",", Directory.GetFiles(Path.Combine(Site.Root, "src", "admin", "info"))).Replace('\\', '/'));
        Assert.Contains("txtHtml", b.Get($"admin/model/Html.aspx?Id={web}").Html);

        // delete: the model, its fields and its table go
        list = b.Get("admin/model/InfoModelList.aspx");
        b.PostBack(list, eventTarget: RowButton(list, "D_U_Down2", "lnkDelete"));
        Assert.False(HasTable("D_U_Down2"));
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_Field WHERE TableName='D_U_Down2'")));
        Assert.DoesNotContain("D_U_Down2", b.Get("admin/model/InfoModelList.aspx").Html);
    }

    /// <summary>The postback target of a row's link button in a list (the row that shows text).</summary>
    internal static string RowButton(Page list, string text, string button) =>
        Regex.Match(list.Html, Regex.Escape(text) + "<.*?__doPostBack\\((?:'|&#39;)([^'&]*" + button + ")", RegexOptions.Singleline).Groups[1].Value;

    internal static Page SaveField(Browser b, string table, Dictionary<string, string> fields, int fieldId = 0) =>
        b.PostBack(b.Get($"admin/field/SetField.aspx?TableName={table}" + (fieldId > 0 ? $"&FieldId={fieldId}" : "")), "ObriLin_Submit", fields);

    static int FieldId(string table, string name) => Convert.ToInt32(Site.Db($"SELECT FieldId FROM D_Field WHERE TableName='{table}' AND Name='{name}'"));

    [Fact]
    public void FieldsAreAddedEditedMovedCopiedAndDeleted()
    {
        var b = AdminTests.Admin();
        AddModel(b, "图书", "Book");
        AddModel(b, "期刊", "Journal");
        Assert.Contains("成功添加字段", SaveField(b, "D_U_Book", new() { ["Alias"] = "书名", ["Name"] = "Title", ["IsNotNull"] = "True", ["FieldData"] = "Text" }).Html);
        Assert.Contains("成功添加字段", SaveField(b, "D_U_Book", new() { ["Alias"] = "简介", ["Name"] = "Intro", ["FieldData"] = "Multiple" }).Html);
        Assert.Contains("成功添加字段", SaveField(b, "D_U_Book", new() { ["Alias"] = "页数", ["Name"] = "Pages", ["FieldData"] = "Int", ["txtInt"] = "80px" }).Html);
        Assert.True(HasColumn("D_U_Book", "Title") && HasColumn("D_U_Book", "Intro") && HasColumn("D_U_Book", "Pages"));
        Assert.Equal("ntext", Site.Db("SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='D_U_Book' AND COLUMN_NAME='Intro'"));
        Assert.Contains("{D_F_Intro}", Site.Db("SELECT Html FROM D_InsertWeb WHERE TableName='D_U_Book'").ToString());
        Assert.Contains("该字段名称已经存在", SaveField(b, "D_U_Book", new() { ["Alias"] = "书名2", ["Name"] = "Title", ["FieldData"] = "Text" }).Html);

        var title = FieldId("D_U_Book", "Title");
        var edit = b.Get($"admin/field/SetField.aspx?TableName=D_U_Book&FieldId={title}");
        Assert.Equal("书名", edit.Fields["Alias"]);
        Assert.Equal("Text", edit.Fields["FieldData"]);
        Assert.Contains("成功修改字段", b.PostBack(edit, "ObriLin_Submit", new() { ["Alias"] = "图书名称", ["Text_TextLength"] = "400px" }).Html);
        Assert.Equal("TextLength=400px,IsPassWord=text,DefaultValue=,Exists=0", Site.Db($"SELECT Content FROM D_Field WHERE FieldId={title}"));

        // the list, moving a field down, copying two to another model, deleting one
        var list = b.Get("admin/field/FieldList.aspx?TableName=D_U_Book");
        Assert.Contains("图书名称", list.Html);
        var order = Convert.ToInt32(Site.Db($"SELECT OrderId FROM D_Field WHERE FieldId={title}"));
        list = b.PostBack(list, eventTarget: RowButton(list, "图书名称", "lnkDown"));
        Assert.Equal(order + 1, Convert.ToInt32(Site.Db($"SELECT OrderId FROM D_Field WHERE FieldId={title}")));
        var copy = b.Get($"admin/field/CopyField.aspx?tableName=D_U_Book&FieldId={title},{FieldId("D_U_Book", "Pages")}");
        Assert.Contains("成功复制字段到指定模型", b.PostBack(copy, "Button1", new() { [Regex.Match(copy.Html, "name=\"(CheckInfoModel\\$\\d+)\"[^>]*value=\"D_U_Journal\"").Groups[1].Value] = "D_U_Journal" }).Html);
        Assert.True(HasColumn("D_U_Journal", "Title") && HasColumn("D_U_Journal", "Pages"));
        b.PostBack(list, eventTarget: RowButton(list, "页数", "lnkDelete"));
        Assert.False(HasColumn("D_U_Book", "Pages"));
        Assert.DoesNotContain("{D_F_Pages}", Site.Db("SELECT Html FROM D_InsertWeb WHERE TableName='D_U_Book'").ToString());
    }

    [Fact]
    public void GeneratedInputPageAddsAndEditsAnItem()
    {
        var b = AdminTests.Admin();
        AddModel(b, "菜谱", "Recipe");
        SaveField(b, "D_U_Recipe", new() { ["Alias"] = "菜名", ["Name"] = "Title", ["IsNotNull"] = "True", ["FieldData"] = "Text" });
        SaveField(b, "D_U_Recipe", new() { ["Alias"] = "做法", ["Name"] = "Steps", ["FieldData"] = "Multiple" });
        SaveField(b, "D_U_Recipe", new() { ["Alias"] = "推荐", ["Name"] = "Good", ["FieldData"] = "Bit", ["IsList"] = "on" });

        var page = b.Get("admin/info/Set_Recipe.aspx");
        Assert.Contains("录入信息", page.Html);
        Assert.Contains("请填写菜名", b.PostBack(page, "Button1", new() { ["ObriLin_Title"] = "" }).Html);
        var done = b.PostBack(page, "Button1", new() { ["ObriLin_Title"] = "红烧肉", ["ObriLin_Steps"] = "<p>慢炖</p>", ["ObriLin_Good"] = "on" });
        Assert.Contains("成功添加信息", done.Html);
        var id = Convert.ToInt32(Site.Db("SELECT Id FROM D_U_Recipe WHERE Title=N'红烧肉' AND AdminName='admin' AND InsertWeb='set_recipe.aspx'"));
        Assert.Equal(true, Site.Db($"SELECT Good FROM D_U_Recipe WHERE Id={id}"));

        var edit = b.Get($"admin/info/Set_Recipe.aspx?Id={id}");
        Assert.Equal("红烧肉", edit.Fields["ObriLin_Title"]);
        Assert.Equal("<p>慢炖</p>", edit.Fields["ObriLin_Steps"].TrimStart());   // a browser drops the textarea's first line break
        Assert.Contains("成功修改信息", b.PostBack(edit, "Button1", new() { ["ObriLin_Title"] = "东坡肉", ["ObriLin_Good"] = null }).Html);
        Assert.Equal(false, Site.Db($"SELECT Good FROM D_U_Recipe WHERE Id={id} AND Title=N'东坡肉'"));

        // the list's 推荐 cell: setBitField (js/ObriLin.js) flips it through B_InfoModel.SetBitField; a guest's call changes nothing
        var cell = Regex.Match(b.Get($"admin/info/InfoList.aspx?ModelId={ModelId("Recipe")}").Html, "setBitField\\('(\\w+)','(\\w+)','(\\d+)','(\\w+)'\\)").Groups;
        string Flip(Browser who) => who.Send(new HttpRequestMessage(HttpMethod.Post, "ajaxpro/D.BLL.B_InfoModel,D.BLL.ashx") { Headers = { { "X-AjaxPro-Method", "SetBitField" } },
            Content = new StringContent($"{{\"tableName\":\"{cell[1]}\",\"keyName\":\"{cell[2]}\",\"id\":\"{cell[3]}\",\"fieldName\":\"{cell[4]}\"}}") });
        Assert.DoesNotContain("√", Flip(new Browser()));
        Assert.Contains("√", Flip(b));
        Assert.Equal(true, Site.Db($"SELECT Good FROM D_U_Recipe WHERE Id={id}"));

        // a second input form with only the name, saved and generated from admin/model/SetInsertWeb
        var set = b.Get("admin/model/SetInsertWeb.aspx");
        Assert.Contains("请设置录入界面", b.PostBack(set, "Button5", new() { ["dropModelName"] = "D_U_Recipe", ["txtName"] = "简版", ["txtHtml"] = "" }).Html);
        Assert.Contains("成功添加并生成录入界面", b.PostBack(set, "Button8", new() { ["dropModelName"] = "D_U_Recipe", ["txtName"] = "简版", ["txtAlias"] = "简版录入", ["txtHtml"] = "<tr><td>菜名</td><td>{D_F_Title}</td></tr>" }).Html);
        var web = Site.Db("SELECT Id FROM D_InsertWeb WHERE Alias=N'简版录入' AND IsSystem=0");
        Assert.Contains("简版录入", b.Get("admin/model/InsertWeb.aspx").Html);
        var simple = b.Get($"admin/info/Set_Recipe_{web}.aspx");
        Assert.True(simple.Fields.ContainsKey("ObriLin_Title") && !simple.Fields.ContainsKey("ObriLin_Steps"));
    }
    [Fact]
    public void SearchesAreAddedGeneratedCopiedAndDeleted()
    {
        var b = AdminTests.Admin();
        AddModel(b, "电影", "Film");
        SaveField(b, "D_U_Film", new() { ["Alias"] = "片名", ["Name"] = "Title", ["FieldData"] = "Text" });
        Site.Db("INSERT INTO D_U_Film (Title) VALUES (N'星际穿越'); INSERT INTO D_U_Film (Title) VALUES (N'盗梦空间')");

        var page = b.Get("admin/model/Search.aspx");
        Assert.Contains("请设置循环行模板内容", b.PostBack(page, "Button10", new() { ["txtName"] = "找电影", ["dropModelName"] = "D_U_Film", ["txtFileName"] = "film.aspx", ["txtItemHtml"] = "" }).Html);
        var done = b.PostBack(page, "Button17", new() { ["txtName"] = "找电影", ["dropModelName"] = "D_U_Film", ["txtFileName"] = "film.aspx",
            ["txtFormHtml"] = "<input type=\"text\" name=\"Title\" />", ["txtItemHtml"] = "<li>{D_F_Title}</li>" });
        Assert.Contains("成功添加并生成查询文件", done.Html);
        var found = b.Get("search/film.aspx?Title=" + Uri.EscapeDataString("星际"));
        Assert.Contains("<li>星际穿越</li>", found.Html);
        Assert.DoesNotContain("盗梦空间", found.Html);
        var id = Site.Db("SELECT Id FROM D_Search WHERE Name=N'找电影'");
        Assert.Contains("action=\"/search/film.aspx\"", System.Net.WebUtility.HtmlDecode(b.Get($"admin/model/SearchHtml.aspx?Id={id}").Html));

        var list = b.Get("admin/model/SearchList.aspx");
        list = b.PostBack(list, eventTarget: RowButton(list, "找电影", "lnkCopy"));
        Assert.Contains("找电影_复制", list.Html);
        b.PostBack(list, eventTarget: RowButton(list, "找电影_复制", "lnkDelete"));
        Assert.Equal(1, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_Search WHERE Name LIKE N'找电影%'")));

        // a "more where" filter on the title, and its URL rewriting rule
        var more = b.PostBack(b.Get("admin/model/setmorewhere.aspx"), null, new() { ["RadioModel"] = "D_U_Film" }, "RadioModel$" + Regex.Match(b.Get("admin/model/setmorewhere.aspx").Html, "id=\"RadioModel_(\\d+)\"[^>]*value=\"D_U_Film\"").Groups[1].Value);
        var box = Regex.Match(more.Html, "name=\"(DataField\\$ctl\\d+\\$CheckBox1)\"[^>]*/><label[^>]*>片名<").Groups[1].Value;
        var row = Regex.Match(more.Html, "name=\"(Repeater1\\$ctl\\d+)\\$txtFieldId\"[^>]*value=\"" + FieldId("D_U_Film", "Title") + "\"").Groups[1].Value;
        Assert.Contains("成功添加信息", b.PostBack(more, "Button1", new() { ["txtName"] = "按片名", ["txtSearchName"] = "/search/film.aspx", [box] = "on", [row + "$txtShowValue"] = "星,梦", [row + "$txtSearchValue"] = "星,梦" }).Html);
        var where = Site.Db("SELECT Id FROM D_MoreWhere WHERE Name=N'按片名'");
        Assert.Contains("按片名", b.Get("admin/model/morewherelist.aspx").Html);
        Assert.Contains("~/search/film.aspx?Title=$1", System.Net.WebUtility.HtmlDecode(b.Get($"admin/model/usemorewhere.aspx?Id={where}").Html));
    }
    [Fact]
    public void SubmissionsAreCountedPerAdminAndMonth()
    {
        var b = AdminTests.Admin();
        AddModel(b, "公告", "Notice");
        Site.Db("INSERT INTO D_U_Notice (AdminId,AdminName,AddTime) VALUES (1,'admin',GETDATE()); INSERT INTO D_U_Notice (AdminId,AdminName,AddTime) VALUES (1,'admin',GETDATE())");
        Site.Db("INSERT INTO D_U_Notice (AdminId,AdminName,AddTime) VALUES (1,'admin',DATEADD(day,1,GETDATE()))");   // after the chosen end date (today)
        var page = b.Get("admin/model/tongjiadminsubmit.aspx");
        var model = ModelId("Notice").ToString();
        Assert.Contains("开始日期不能够小于结束日期", b.PostBack(page, "Button1", new() { ["DropInfoModel"] = model, ["txtStartTime"] = "2030-01-01" }).Html);
        var counted = b.PostBack(page, "Button1", new() { ["DropInfoModel"] = model });
        Assert.Contains($"<td>admin</td><td>2</td>", Regex.Replace(counted.Html, "\\s+", ""));
    }
    [Fact]
    public void TheInstalledArticleFormKeepsItsFieldsWhenAFieldIsAddedOrFiltered()
    {
        var b = AdminTests.Admin();
        // Mono serves a rewritten page within a second or so; the generator rewrites the shipped Set_Article page and its code, both go back for the other tests
        Page Form(bool generated)
        {
            var page = b.Get("admin/info/Set_Article.aspx");
            for (int i = 0; i < 20 && page.Has("name=\"ObriLin_SubTitle\"") != generated; i++) { Thread.Sleep(250); page = b.Get("admin/info/Set_Article.aspx"); }
            return page;
        }
        var shipped = new[] { "src/admin/info/Set_Article.aspx", "src/Garvanex/aspx/admin/Set_Article.aspx.cs" }.ToDictionary(f => Path.Combine(Site.Root, f), f => File.ReadAllBytes(Path.Combine(Site.Root, f)));
        try
        {
            Assert.Contains("成功添加字段", SaveField(b, "D_U_Article", new() { ["Alias"] = "副标题", ["Name"] = "SubTitle", ["FieldData"] = "Text" }).Html);
            Assert.Contains("成功修改字段", SaveField(b, "D_U_Article", new() { ["IsFilterWord"] = "True" }, FieldId("D_U_Article", "Content")).Html);
            var form = Form(true);
            foreach (var f in new[] { "Title", "suoshufenlei", "Author", "Source", "Multiple", "IsFocus", "Content", "ImageText", "Star", "SubTitle" })
                Assert.Contains($"name=\"ObriLin_{f}\"", form.Html);
            foreach (var t in new[] { "甲", "乙" })
                Assert.Contains("成功添加信息", b.PostBack(form, "Button1", new() { ["ObriLin_Title"] = "表单" + t, ["ObriLin_SubTitle"] = "副" + t }).Html);
            Assert.Equal(2, Site.Id("SELECT COUNT(*) FROM D_U_Article WHERE SubTitle LIKE N'副%'"));
        }
        finally
        {
            foreach (var f in shipped) File.WriteAllBytes(f.Key, f.Value);
            Form(false);
        }
    }
    [Fact]
    public void TheStatisticsOfferTheInstalledModelsAndCountTheirItems()
    {
        var b = AdminTests.Admin();
        var article = ModelId("Article").ToString();
        Assert.Contains($"value=\"{article}\">文章</option>", b.Get("admin/model/tongjiusersubmit.aspx").Html);
        int Total() => int.Parse(Regex.Match(Regex.Replace(b.PostBack(b.Get("admin/model/tongjiadminsubmit.aspx"), "Button1", new() { ["DropInfoModel"] = article }).Html, "\\s+", ""), "全站合计</td><td>(\\d+)<").Groups[1].Value);
        var before = Total();
        ContentTests.AddArticle(b, "统计文章");
        Assert.Equal(before + 1, Total());
    }
    [Fact]
    public void FieldImageDrawsAFieldAndFieldValuesAreReset()
    {
        var b = AdminTests.Admin();
        AddModel(b, "电话", "Phone");
        var set = b.Get("admin/field/setfieldimage.aspx");
        Assert.Contains("方案名称不能够为空", b.PostBack(set, "Button1", new() { ["txtName"] = "" }).Html);
        Assert.Contains("成功添加信息", b.PostBack(set, "Button1", new() { ["txtName"] = "红字", ["txtWidth"] = "120", ["txtFontColor"] = "#FF0000", ["radioBorder"] = "True" }).Html);
        var image = Site.Db("SELECT Id FROM D_FieldImage WHERE Name=N'红字'").ToString();
        Assert.Contains("红字", b.Get("admin/field/fieldimagelist.aspx").Html);
        SaveField(b, "D_U_Phone", new() { ["Alias"] = "号码", ["Name"] = "Tel", ["FieldData"] = "Text", ["dropFieldImage"] = image });
        var id = Site.Db("INSERT INTO D_U_Phone (Tel) VALUES ('13800138000'); SELECT SCOPE_IDENTITY()");
        var png = b.GetBytes($"common/FieldCode.aspx?ModelId={ModelId("Phone")}&Id={id}&FieldName=Tel");
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4).ToArray());

        var reset = b.Get($"admin/field/SetFieldValue.aspx?FieldId={FieldId("D_U_Phone", "Tel")}");
        Assert.Equal("update [D_U_Phone] set [Tel]=''", reset.Fields["txtSql"].Trim());
        Assert.Contains("成功更新字段值", b.PostBack(reset, "Button1", new() { ["txtSql"] = "update [D_U_Phone] set [Tel]=''" }).Html);
        Assert.Equal("", Site.Db($"SELECT Tel FROM D_U_Phone WHERE Id={id}"));
    }
}
