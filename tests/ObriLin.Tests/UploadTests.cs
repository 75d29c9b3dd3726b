using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using NPOI.XSSF.UserModel;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Upload dialogs (admin/common, common), the multi-file uploader (admin/common/swfupload), PDF to SWF, the editor, Excel import (admin/excel).</summary>
[Collection("Site")]
public class UploadTests
{
    static readonly string Upload = Path.Combine(Site.Root, "src", "upload");

    public UploadTests() => Site.EnsureInstalled();

    /// <summary>A w×h 24-bit BMP (a picture format the site settings take).</summary>
    internal static byte[] Bmp(int w, int h)
    {
        int row = (w * 3 + 3) / 4 * 4, size = 54 + row * h;
        var b = new byte[size];
        b[0] = (byte)'B'; b[1] = (byte)'M';
        foreach (var (at, v) in new[] { (2, size), (10, 54), (14, 40), (18, w), (22, h) }) BitConverter.GetBytes(v).CopyTo(b, at);
        b[26] = 1; b[28] = 24;
        for (int i = 54; i < size; i++) b[i] = (byte)(i * 7);
        return b;
    }

    static (int, int) BmpSize(string file)
    {
        var b = File.ReadAllBytes(file);
        return (BitConverter.ToInt32(b, 18), Math.Abs(BitConverter.ToInt32(b, 22)));
    }

    /// <summary>Posts the page's form as multipart, with the given fields and files (name, file name, bytes); returns the answer.</summary>
    internal static string Post(Browser b, Page page, Dictionary<string, string> fields, params (string name, string file, byte[] data)[] files)
    {
        var form = new MultipartFormDataContent();
        foreach (var f in fields) page.Fields[f.Key] = f.Value;
        foreach (var f in page.Fields.Where(f => f.Value != null)) form.Add(new StringContent(f.Value), f.Key);
        foreach (var (name, file, data) in files)
        {
            var content = new ByteArrayContent(data);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            content.Headers.ContentDisposition = new("form-data") { Name = "\"" + name + "\"", FileName = "\"" + file + "\"" };
            form.Add(content);
        }
        return b.Send(new HttpRequestMessage(HttpMethod.Post, page.Url) { Content = form });
    }

    static string Value(string html, string control) => Regex.Match(html, "ObriLin_\\$\\('" + control + "'\\)\\.value='([^']*)'").Groups[1].Value;

    [Fact]
    public void PicturesAndFilesAreUploadedAsTheSettingsSayAndPicked()
    {
        var b = AdminTests.Admin();
        var field = Site.Db("INSERT INTO D_Field (TableName,Name,Alias,FieldData,DataType,Content) VALUES ('D_U_Pic','Pic2',N'图',N'pic','nvarchar',"
            + "'IsAutoWaterMark=1,PicSet=3,BiLi=100,Width=40,Height=40,PicEdit=1,MoShi=1,AutoSmall=True,SmallBiLi=100,SmallWidth=12,SmallHeight=8,SmallPicSet=2,AddShowPic=0'); SELECT SCOPE_IDENTITY()");
        var dialog = b.Get($"admin/common/UpLoadPic.aspx?ControlId=txtPic&FieldId={field}");
        Assert.Equal("on", dialog.Fields["WaterMark"]);   // the field's settings: watermark, shrink to 40×40
        var done = Post(b, dialog, new() { ["FilePicPath"] = "info|0", ["Button1"] = "确定" }, ("File1", "a.bmp", Bmp(80, 20)));
        var pic = Value(done, "txtPic");
        Assert.Matches(@"^\d{6}/\d{2}/\w+\.bmp$", pic);
        Assert.Equal((40, 10), BmpSize(Path.Combine(Upload, "info", pic)));
        var small = Value(done, "txtPic_small");
        Assert.Equal((12, 8), BmpSize(Path.Combine(Upload, "info", small)));   // the field's small picture, fixed size
        Assert.StartsWith("small_", Path.GetFileName(small));

        var remote = Post(b, b.Get("admin/common/UpLoadPic.aspx?ControlId=txtPic"), new() { ["upload"] = "upload3", ["txtWebUrl"] = Browser.Site + "upload/info/" + pic, ["DownLoadPic"] = "on", ["Button1"] = "确定" });
        Assert.Equal((40, 10), BmpSize(Path.Combine(Upload, "info", Value(remote, "txtPic"))));

        var batch = Post(b, b.Get("admin/common/BatchUploadImage.aspx?ControlId=lstPic"), new() { ["txtName1"] = "一", ["txtName2"] = "二", ["Button1"] = "上传" },
            ("File1", "1.bmp", Bmp(4, 4)), ("File2", "2.bmp", Bmp(6, 6)));
        foreach (Match m in Regex.Matches(batch, "var v = \"(.)\\|([^|]*)\\|")) Assert.True(File.Exists(Path.Combine(Upload, "info", m.Groups[2].Value)));
        Assert.Equal(2, Regex.Matches(batch, "new Option").Count);

        var file = Value(Post(b, b.Get("common/UploadFile.aspx?ControlId=txtFile"), new() { ["FilePicPath"] = "user|1", ["Button1"] = "上传" }, ("File1", "note.txt", "文本"u8.ToArray())), "txtFile");
        Assert.Equal("文本", File.ReadAllText(Path.Combine(Upload, "user", file)));

        var picker = b.Get("admin/common/SelectUploadFile.aspx?upload=info&filetype=image&ControlId=txtPic");
        foreach (var dir in pic.Split('/').SkipLast(1))
            picker = b.PostBack(picker, eventTarget: Regex.Match(picker.Html, ">" + dir + "<.*?__doPostBack\\(&#39;([^&]*)&#39;|__doPostBack\\(&#39;([^&]*)&#39;[^>]*>" + dir + "<", RegexOptions.Singleline).Groups.Values.Skip(1).First(g => g.Success).Value);
        Assert.Contains("ondb(&#39;" + Path.GetFileNameWithoutExtension(pic) + "&#39;,&#39;" + pic + "&#39;)", picker.Html);
    }

    [Fact]
    public void RefusedTypeTooBigAndNoFileGiveThePagesMessages()
    {
        var b = AdminTests.Admin();
        Assert.Contains("alert('上传文件格式只能够是", Post(b, b.Get("admin/common/UpLoadPic.aspx?ControlId=txtPic"), new() { ["Button1"] = "确定" }, ("File1", "x.php", "<?php"u8.ToArray())));
        Assert.Contains("alert('请选择需要上传的图片')", Post(b, b.Get("admin/common/UpLoadPic.aspx?ControlId=txtPic"), new() { ["Button1"] = "确定" }, ("File1", "", new byte[0])));
        var upload = b.Get("admin/common/UploadFile.aspx?ControlId=txtFile");
        Assert.Contains("alert('上传文件格式只能够是", Post(b, upload, new() { ["Button1"] = "上传" }, ("File1", "x.aspx", "<%"u8.ToArray())));
        Assert.Contains("alert('上传文件大小不能超过1KB')", Post(b, upload, new() { ["FilePicPath"] = "info|1", ["Button1"] = "上传" }, ("File1", "big.txt", new byte[2048])));
        Assert.Contains("alert('请选择需要上传的文件')", Post(b, upload, new() { ["Button1"] = "上传" }, ("File1", "", new byte[0])));
    }

    [Fact]
    public void MultiFileUploaderStoresEachPostedFileWithItsThumbnail()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/common/swfupload/default.aspx?ControlId=lstPic");
        var cookie = b.Cookies.GetCookies(new Uri(Browser.Site))["ObriLinAdmin"].Value;
        var field = Site.Db("SELECT FieldId FROM D_Field WHERE TableName='D_U_Article' AND Name='ImageText'");
        var urls = new List<string>();
        foreach (var (name, w) in new[] { ("p1.bmp", 30), ("p2.bmp", 50) })
        {
            var form = new MultipartFormDataContent { { new StringContent(cookie), "AdminCookies" }, { new StringContent("info|0"), "FilePicPath" }, { new StringContent(field.ToString()), "FieldId" } };
            form.Add(new ByteArrayContent(Bmp(w, 10)), "Filedata", name);
            var url = b.Send(new HttpRequestMessage(HttpMethod.Post, "admin/common/swfupload/upload.aspx") { Content = form });
            Assert.Equal((w, 10), BmpSize(Path.Combine(Upload, "info", url)));
            urls.Add(url);
        }
        Assert.Equal(0xFF, b.GetBytes("admin/common/swfupload/Thumbnail.aspx?id=" + Uri.EscapeDataString(urls[1]))[0]);   // a JPEG
        var done = b.PostBack(page, "btnSave").Html;
        Assert.All(urls, u => Assert.Contains("|" + u + "|", done));

        var anonymous = new MultipartFormDataContent { { new StringContent(""), "AdminCookies" } };
        Assert.Contains("An error occured", new Browser().Send(new HttpRequestMessage(HttpMethod.Post, "admin/common/swfupload/uploadFile.aspx") { Content = anonymous }));
    }

    [Fact]
    public void SoftUploaderHandsBackTheFilesItSaved()
    {
        var b = AdminTests.Admin();
        var page = b.Get("admin/common/swfupload/uploadsoft.aspx?ControlId=txtSoft");
        var cookie = b.Cookies.GetCookies(new Uri(Browser.Site))["ObriLinAdmin"].Value;
        foreach (var name in new[] { "s1.zip", "s2.zip" })
            b.Send(new HttpRequestMessage(HttpMethod.Post, "admin/common/swfupload/uploadFile.aspx")
                { Content = new MultipartFormDataContent { { new StringContent(cookie), "AdminCookies" }, { new ByteArrayContent(System.Text.Encoding.ASCII.GetBytes(name)), "Filedata", name } } });
        var soft = Value(b.PostBack(page, "Button1").Html, "txtSoft");   // the last file saved
        Assert.Equal("s2.zip", File.ReadAllText(Path.Combine(Upload, soft)));
        Assert.Equal("s1.zip", File.ReadAllText(Path.Combine(Upload, soft.Replace("s2", "s1"))));
    }

    [Fact]
    public void PdfIsUploadedAndConvertedToSwf()
    {
        var b = AdminTests.Admin();
        var pdf = "%PDF-1.4\n1 0 obj<</Type /Page>>endobj\n2 0 obj<</Type /Page>>endobj\n%%EOF\n"u8.ToArray();
        var swf = Value(Post(b, b.Get("admin/common/pdf2swf.aspx?ControlId=txtSwf"), new() { ["Button1"] = "上传" }, ("File1", "book.pdf", pdf)), "txtSwf");
        var data = File.ReadAllBytes(Path.Combine(Upload, "info", swf));
        Assert.Equal("FWS", System.Text.Encoding.ASCII.GetString(data, 0, 3));
        Assert.Equal(2, data[19]);   // one frame a page
    }

    [Fact]
    public void EditorComesFromTheSiteSettingsAndTheFinderNeedsSignIn()
    {
        var b = AdminTests.Admin();
        var html = b.Get("admin/Special/SetSpecial.aspx").Html;
        Assert.Contains("src=\"/editor/ckeditor/ckeditor.js\"", html);
        Assert.Contains("CKEDITOR.replace('txtExpandField5'", html);
        Assert.Contains("CKEDITOR", System.Text.Encoding.UTF8.GetString(b.GetBytes("editor/ckeditor/ckeditor.js")));
        Assert.Contains("CKFinder", b.Get("editor/ckfinder/ckfinder.aspx").Html);
        Assert.DoesNotContain("CKFinder", new Browser().Get("editor/ckfinder/ckfinder.aspx").Html);
    }

    [Fact]
    public void WorkbookRowsAreImportedAsItemsOfTheModel()
    {
        var b = AdminTests.Admin();
        var book = new XSSFWorkbook();
        var sheet = book.CreateSheet("Sheet1");
        string[][] rows = { new[] { "标题$Title", "作者$Author", "来源$Source" }, new[] { "第一篇", "张三", "本站" }, new[] { "第二篇", "李四", "外站" } };
        for (int r = 0; r < rows.Length; r++)
        {
            var row = sheet.CreateRow(r);
            for (int c = 0; c < 3; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
        }
        var xlsx = new MemoryStream();
        book.Write(xlsx, true);

        var template = Value(Post(b, b.Get("admin/common/UploadFile.aspx?ControlId=txtTemplate"), new() { ["FilePicPath"] = "excel|0", ["Button1"] = "上传" }, ("File1", "articles.xlsx", xlsx.ToArray())), "txtTemplate");
        var set = b.Get("admin/excel/SetImport.aspx");
        Assert.Contains("请输入Excel导入名称", b.PostBack(set, "Button3", new() { ["txtName"] = "", ["txtTemplate"] = template }).Html);
        Assert.Contains("成功添加Excel导入", b.PostBack(set, "Button3", new() { ["txtName"] = "文章导入", ["DropModel"] = "D_U_Article", ["txtTemplate"] = template, ["txtSheet"] = "Sheet1" }).Html);
        Assert.Contains("该模型已经使用了Excel导入", b.PostBack(b.Get("admin/excel/SetImport.aspx"), "Button3", new() { ["txtName"] = "又一个", ["DropModel"] = "D_U_Article", ["txtTemplate"] = template }).Html);

        Assert.Contains("excel/ImportList.aspx", b.Get("admin/iframe/Left_1_11.aspx").Html);   // the back-office menu
        var list = b.Get("admin/excel/ImportList.aspx");
        Assert.Contains("文章导入", list.Html);
        var import = Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]*lnkImport)&#39;").Groups[1].Value;
        Assert.Contains("导入完成", b.PostBack(list, eventTarget: import).Html);
        Assert.Equal(2, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_U_Article WHERE Title IN (N'第一篇',N'第二篇')")));
        Assert.Equal("李四", Site.Db("SELECT Author FROM D_U_Article WHERE Title=N'第二篇'"));

        list = b.Get("admin/excel/ImportList.aspx");
        b.PostBack(list, eventTarget: Regex.Match(list.Html, "__doPostBack\\(&#39;([^&]*lnkDelete)&#39;").Groups[1].Value);
        Assert.Equal(0, Convert.ToInt32(Site.Db("SELECT COUNT(*) FROM D_Excel")));
    }
}
