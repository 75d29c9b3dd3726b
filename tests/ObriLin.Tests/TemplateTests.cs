using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Template programs, template and upload files, labels in a template, the online store and page download (admin/template).</summary>
[Collection("Site")]
public class TemplateTests
{
    static readonly string Templates = Path.Combine(Site.Root, "src", "template");

    static Browser Admin()
    {
        Site.EnsureInstalled();
        var b = new Browser();
        AdminTests.SignIn(b);
        return b;
    }

    /// <summary>A program put in use through the database (its folder made), for the file pages that work in the program in use.</summary>
    static string UseProgram(string folder)
    {
        Directory.CreateDirectory(Path.Combine(Templates, folder));
        if (Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_TemplateProgram WHERE FolderName='{folder}'")) == 0)
            Site.Db($"INSERT INTO D_TemplateProgram (Name,FolderName,IsUse) VALUES (N'{folder}','{folder}',0)");
        Site.Db($"UPDATE D_TemplateProgram SET IsUse=CASE WHEN FolderName='{folder}' THEN 1 ELSE 0 END");
        return Path.Combine(Templates, folder);
    }

    /// <summary>The __doPostBack target of a repeater row's link button: the row holding text, the button's id.</summary>
    static string Target(Page page, string text, string id) =>
        Regex.Match(page.Html, Regex.Escape(text) + ".*?__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;", RegexOptions.Singleline).Groups[1].Value;

    static Page Upload(Browser b, string folder, string dir, string name, byte[] data, string type)
    {
        var page = b.Get("admin/template/upload.aspx?folder=" + folder);
        var form = new MultipartFormDataContent();
        page.Fields["TextBox1"] = dir;
        page.Fields["Button2"] = "上传";
        foreach (var f in page.Fields) form.Add(new StringContent(f.Value), f.Key);
        var file = new ByteArrayContent(data);
        file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(type);
        file.Headers.ContentDisposition = new("form-data") { Name = "\"fileupload\"", FileName = "\"" + name + "\"" };   // a browser sends filename="" when no file is chosen
        form.Add(file);
        return new Page { Html = b.Send(new HttpRequestMessage(HttpMethod.Post, page.Url) { Content = form }) };
    }

    [Fact]
    public void ProgramsAreAddedEditedPutInUseAndDeleted()
    {
        var b = Admin();
        foreach (var (name, folder) in new[] { ("蓝色方案", "t_blue"), ("红色方案", "t_red") })
            Assert.Contains("成功添加模版方案", b.PostBack(b.Get("admin/template/SetProgram.aspx"), "Button1", new() { ["txtName"] = name, ["txtFolderName"] = folder, ["txtContent"] = "<b>说明</b>" }).Html);
        Assert.True(Directory.Exists(Path.Combine(Templates, "t_blue")));
        var id = Site.Db("SELECT Id FROM D_TemplateProgram WHERE FolderName='t_blue'");

        var edit = b.Get($"admin/template/SetProgram.aspx?Id={id}");
        Assert.Equal("<b>说明</b>", edit.Fields["txtContent"].Trim());
        Assert.Contains("成功修改模版方案", b.PostBack(edit, "Button1", new() { ["txtName"] = "蓝色方案二" }).Html);

        Assert.Contains("template/ProgramList.aspx", b.Get("admin/iframe/Left_1_7.aspx").Html);   // the back-office menu
        var list = b.Get("admin/template/ProgramList.aspx");
        Assert.Contains("蓝色方案二", list.Html);
        list = b.PostBack(list, eventTarget: Target(list, "t_blue", "LinkButton1"));
        Assert.Equal("t_blue", Site.Db("SELECT FolderName FROM D_TemplateProgram WHERE IsUse=1"));
        Assert.Contains("/template/t_blue", b.Get("admin/template/FolderList.aspx").Html);

        list = b.PostBack(list, eventTarget: Target(list, "t_red", "lnkDelete"));
        Assert.DoesNotContain("t_red", list.Html);
        list = b.PostBack(list, eventTarget: Target(list, ">default<", "LinkButton1"));
        Assert.Equal("default", Site.Db("SELECT FolderName FROM D_TemplateProgram WHERE IsUse=1"));
    }

    [Fact]
    public void ProgramWithoutNameOrWithAFolderInUseIsRefused()
    {
        var b = Admin();
        Assert.Contains("请输入模版方案名称", b.PostBack(b.Get("admin/template/SetProgram.aspx"), "Button1", new() { ["txtName"] = "", ["txtFolderName"] = "x" }).Html);
        Assert.Contains("文件夹名称:default已被使用", b.PostBack(b.Get("admin/template/SetProgram.aspx"), "Button1", new() { ["txtName"] = "又一个", ["txtFolderName"] = "default" }).Html);
    }

    [Fact]
    public void TemplateFilesAreUploadedEditedRenamedAndDeleted()
    {
        var b = Admin();
        var dir = UseProgram("t_files");
        Assert.Contains("ImageButton2", Upload(b, "template", "/template/t_files", "a.txt", "旧内容"u8.ToArray(), "text/plain").Html);
        Assert.Contains("a.txt", b.Get("admin/template/FolderList.aspx").Html);

        var edit = b.Get("admin/template/TextEdit.aspx?path=/a.txt");
        Assert.Equal("旧内容", edit.Fields["txtTemplateContent"].Trim());
        b.PostBack(edit, "ObriLin_Submit", new() { ["txtTemplateContent"] = "<p>{D_L_新闻}</p>" });
        Assert.Equal("<p>{D_L_新闻}</p>", File.ReadAllText(Path.Combine(dir, "a.txt")));

        b.PostBack(b.Get("admin/template/Rename.aspx?folder=template&dirpath=/a.txt&Type=0"), "Button1", new() { ["txtName"] = "index.html" });
        Assert.True(File.Exists(Path.Combine(dir, "index.html")));
        Assert.Contains("ondb('/index.html')", b.Get("admin/template/SelectTemplate.aspx?ControlId=txtTemplate").Html);

        var list = b.PostBack(b.Get("admin/template/FolderList.aspx"), "Button1", new() { ["FolderName"] = "css" });
        Assert.True(Directory.Exists(Path.Combine(dir, "css")));
        Assert.Contains("目录已经存在", b.PostBack(list, "Button1", new() { ["FolderName"] = "css" }).Html);   // the page's message for a folder that exists
        Assert.Contains("请选择需要上传的文件", Upload(b, "template", "/template/t_files", "", new byte[0], "application/octet-stream").Html);

        list = b.Get("admin/template/FolderList.aspx");
        b.PostBack(list, eventTarget: Target(list, "index.html", "Delete"));
        Assert.False(File.Exists(Path.Combine(dir, "index.html")));
        UseProgram("default");
    }

    [Fact]
    public void UploadedPicturesShowAsThumbnails()
    {
        var b = Admin();
        var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
        Upload(b, "upload", "/upload", "dot.png", png, "image/png");
        Assert.Contains("width=\"1\" height=\"1\" src=\"/upload/dot.png\"", b.Get("admin/template/UploadList.aspx?showtype=2").Html);
        Assert.Contains("dirpath=/dot.png&Type=0", b.Get("admin/template/UploadList.aspx").Html);
        Assert.Contains("上传文件格式只能够是", Upload(b, "upload", "/upload", "x.php", "<?php"u8.ToArray(), "text/plain").Html);
        File.Delete(Path.Combine(Site.Root, "src", "upload", "dot.png"));
    }

    [Fact]
    public void LabelsOfATemplateAreListed()
    {
        var b = Admin();
        File.WriteAllText(Path.Combine(UseProgram("t_labels"), "index.html"), "<div>{D_L_新闻列表}{D_VS_导航}{D_L_没有}</div>");
        var label = Site.Db("INSERT INTO D_Label (Name,Html) VALUES (N'{D_L_新闻列表}',N'<ul></ul>'); SELECT SCOPE_IDENTITY()");
        var vs = Site.Db("INSERT INTO D_VSLabel (Name) VALUES (N'{D_VS_导航}'); SELECT SCOPE_IDENTITY()");
        var html = b.Get("admin/template/labelList.aspx?path=/index.html").Html;
        Assert.Contains($"../label/SetLabel.aspx?LabelId={label}\">", html);
        Assert.Contains($"../label/vslabel.aspx?Id={vs}\">", html);
        Assert.Equal(2, Regex.Matches(html, "修改标签").Count);
        UseProgram("default");
    }

    [Fact]
    public void StoreListsItsPackagesAndAPageIsDownloadedAsATemplate()
    {
        var b = Admin();
        foreach (var zip in new[] { "blue.zip", "red.zip" })
            File.WriteAllBytes(Path.Combine(Site.Root, ".data", "store", zip), new byte[] { 80, 75, 5, 6, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
        var store = b.Get("admin/template/onlinemuban.aspx").Html;
        Assert.Contains("<b>blue</b>", store);
        Assert.Contains("insite.aspx?siteid=2", store);
        Assert.Contains("共2条记录", store);
        Assert.Equal(22, b.GetBytes("http://127.0.0.1:8091/red.zip").Length);

        var dir = UseProgram("t_down");
        var page = b.PostBack(b.Get("admin/template/downmuban.aspx"), "Button1", new() { ["txtURL"] = Browser.Site + "admin/login.aspx", ["txtTemplate"] = "login.html" });
        for (int i = 0; i < 30 && !page.Has("下载完成"); i++) { Thread.Sleep(1000); page = b.PostBack(page, eventTarget: "Timer1"); }
        Assert.Contains("下载完成", page.Html);
        Assert.Contains("txtUserName", File.ReadAllText(Path.Combine(dir, "login.html")));
        UseProgram("default");
    }
}
