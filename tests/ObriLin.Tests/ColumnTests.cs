using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Columns, their extension fields, the column and dictionary pickers, and specials (admin/column, admin/special).</summary>
[Collection("Site")]
public class ColumnTests
{
    public ColumnTests() => Site.EnsureInstalled();

    [Fact]
    public void ExpandFieldIsAddedAndShownAgain()
    {
        Site.EnsureInstalled();
        var parent = AddColumn("新闻中心", "xwzx");
        var col = AddColumn("国内新闻", "gnxinwen", parentId: parent);

        var b = new Browser();
        var page = b.Get($"admin/column/setexpandfield.aspx?ColId={col}");
        Assert.Contains($"<a href=\"ColumnList.aspx?ParentId={parent}\">新闻中心</a>", page.Html);
        Assert.Contains("【国内新闻】扩展字段列表", page.Html);
        Assert.Contains(">手机号码</option>", page.Html);
        Assert.Contains("NumericUpDownExtender1_Up", page.Html);   // the extender's buttons beside RadioType_Columns
        Assert.Contains("Math.min(10,Math.max(1,", page.Html);

        var done = b.PostBack(page, "ObriLin_Submit", new() { ["Alias"] = "页数", ["Description"] = "书的页数", ["IsNotNull"] = "True", ["FieldData"] = "int", ["txtInt"] = "8" });
        Assert.Contains("成功添加扩展字段", done.Html);
        var field = Regex.Match(done.Html, $"setexpandfield.aspx\\?ColId={col}&(amp;)?FieldId=(\\d+)").Groups[2].Value;
        Assert.Equal("TextLength=8", Site.Db($"SELECT Content FROM D_ExpandField WHERE FieldId={field} AND ColId={col} AND FieldData='int' AND IsNotNull=1 AND Alias=N'页数'"));

        var edit = b.Get($"admin/column/setexpandfield.aspx?ColId={col}&FieldId={field}");
        Assert.Equal("8", edit.Fields["txtInt"]);
        Assert.Equal("int", edit.Fields["FieldData"]);
        Assert.Equal("True", edit.Fields["IsNotNull"]);
        Assert.Contains("<script>SelFieldType();SelMultiple()</script>", edit.Html);

        // a radio field: its options and the column count from the extender's box
        Assert.Contains("成功修改扩展字段", b.PostBack(edit, "ObriLin_Submit", new() { ["FieldData"] = "radio", ["RadioType_Name"] = "精装|平装", ["RadioType_Id"] = "1|2", ["RadioType_Default"] = "1", ["RadioType_Columns"] = "3" }).Html);
        Assert.Equal("精装|平装=1|2,DefaultValue=1,Type=radio,Direction=Horizontal,Columns=3,Class=", Site.Db($"SELECT Content FROM D_ExpandField WHERE FieldId={field}"));
        b.PostBack(b.Get($"admin/column/setexpandfield.aspx?ColId={col}&FieldId={field}"), "ObriLin_Submit");   // reopened and saved as it is
        Assert.Equal("精装|平装=1|2,DefaultValue=1,Type=radio,Direction=Horizontal,Columns=3,Class=", Site.Db($"SELECT Content FROM D_ExpandField WHERE FieldId={field}"));
    }

    static int ColId(string enName) => Convert.ToInt32(Site.Db($"SELECT ColId FROM D_Column WHERE EnName='{enName}'"));

    internal static Page SaveColumn(Browser b, string url, Dictionary<string, string> fields) => b.PostBack(b.Get(url), "ObriLin_Submit", fields);

    /// <summary>A column made as a person makes it, through admin/column/SetColumn (under parentId) with the form's other fields as given; its ColId.</summary>
    internal static int AddColumn(string cnName, string enName, Dictionary<string, string> fields = null, int parentId = 0)
    {
        var form = new Dictionary<string, string>(fields ?? new()) { ["txtCnName"] = cnName, ["txtEnName"] = enName };
        Assert.Contains("成功添加栏目", SaveColumn(AdminTests.Admin(), $"admin/column/SetColumn.aspx?ParentId={parentId}", form).Html);
        return ColId(enName);
    }

    [Fact]
    public void ColumnsAreAddedEditedListedMovedAndRecycled()
    {
        var b = AdminTests.Admin();
        Assert.Contains("ywzx", b.Send(new HttpRequestMessage(HttpMethod.Post, "ajaxpro/D.BLL.B_CHS2PinYin,D.BLL.ashx") { Headers = { { "X-AjaxPro-Method", "GetPinYin" } }, Content = new StringContent("{\"chs\":\"要闻中心\"}") }));
        Assert.Contains("成功添加栏目", SaveColumn(b, "admin/column/SetColumn.aspx", new() { ["txtCnName"] = "要闻中心", ["txtEnName"] = "ywzx" }).Html);
        var news = ColId("ywzx");
        Assert.Contains("成功添加栏目", SaveColumn(b, $"admin/column/SetColumn.aspx?ParentId={news}", new() { ["txtCnName"] = "国内新闻", ["txtEnName"] = "gnxw" }).Html);
        var home = ColId("gnxw");
        Assert.Equal(news, Convert.ToInt32(Site.Db($"SELECT ParentId FROM D_Column WHERE ColId={home}")));
        Assert.Contains("请输入栏目中文名", SaveColumn(b, "admin/column/SetColumn.aspx", new() { ["txtCnName"] = "", ["txtEnName"] = "x1" }).Html);
        Assert.Contains("本栏目不能属于下级栏目分类", SaveColumn(b, $"admin/column/SetColumn.aspx?ColId={news}", new() { ["dropParentId"] = home.ToString() }).Html);
        Assert.Contains("成功修改栏目", SaveColumn(b, $"admin/column/SetColumn.aspx?ColId={home}", new() { ["txtCnName"] = "国内要闻" }).Html);
        Assert.Contains($"ParentId={home}\">国内要闻</a>", b.Get($"admin/column/ColumnList.aspx?ParentId={news}").Html);

        // batch add two under news, batch set their order, move one to the top level
        var batch = b.Get($"admin/column/BatchColumn.aspx?ParentId={news}");
        Assert.Contains("成功批量添加栏目", b.PostBack(batch, "ObriLin_Submit", new() { ["txtCnColumn"] = "体育\r\n财经", ["txtEnColumn"] = "ty\r\ncj" }).Html);
        var sport = ColId("ty");
        var update = b.Get("admin/column/BatchUpdateColumn.aspx");
        Assert.Contains("成功批量修改栏目", b.PostBack(update, "ObriLin_Submit", new() { ["ListColumn"] = sport.ToString(), ["CheckOrderId"] = "on", ["txtOrderId"] = "9" }).Html);
        Assert.Equal("9", Site.Db($"SELECT OrderId FROM D_Column WHERE ColId={sport}").ToString());
        var move = b.Get("admin/column/BatchMoveColumn.aspx");
        Assert.Contains("成功移动栏目", b.PostBack(move, "Button1", new() { ["ListBox1"] = sport.ToString(), ["ListBox2"] = "0" }).Html);
        Assert.Equal("0", Site.Db($"SELECT ParentId FROM D_Column WHERE ColId={sport}").ToString());
        Assert.Contains("│ ├ 国内要闻", b.Get("admin/column/BatchMoveColumn.aspx").Html);

        // to the recycle list with its child, and back
        var list = b.Get("admin/column/ColumnList.aspx");
        var row = Regex.Match(list.Html, $"name=\"(RepColumn\\$ctl\\d+)\\$CheckBox1\"[^<]*</td><td>{news}</td>").Groups[1].Value;
        Assert.Contains("成功移动选中栏目到回收站", b.PostBack(list, "Button2", new() { [row + "$CheckBox1"] = "on" }).Html);
        Assert.DoesNotContain("要闻中心", b.Get("admin/column/ColumnList.aspx").Html);
        var revert = b.Get("admin/column/Revert.aspx");
        Assert.Contains("国内要闻", revert.Html);
        row = Regex.Match(revert.Html, $"name=\"(RepColumn\\$ctl\\d+)\\$CheckBox1\"[^<]*</td><td>{news}</td>").Groups[1].Value;
        Assert.Contains("成功还原选中栏目", b.PostBack(revert, "Button2", new() { [row + "$CheckBox1"] = "on" }).Html);
        Assert.Contains("要闻中心", b.Get("admin/column/ColumnList.aspx").Html);
    }

    [Fact]
    public void ColumnExpandFieldsAreListedAndInherited()
    {
        var b = AdminTests.Admin();
        var parent = AddColumn("图书", "tushu");
        var child = AddColumn("小说", "xiaoshuo", parentId: parent);
        var field = Convert.ToInt32(Site.Db($"INSERT INTO D_ExpandField (ColId,Alias,FieldData,Content) VALUES ({parent},N'页数','int','TextLength=8'); SELECT SCOPE_IDENTITY()"));
        Assert.Contains("页数", b.Get($"admin/column/ExpandFieldList.aspx?ColId={parent}").Html);
        var pick = b.Get($"admin/column/ParentExpandField.aspx?ColId={child}");
        var box = Regex.Match(pick.Html, "name=\"(RepExpandField\\$ctl\\d+\\$CheckBox1)\"").Groups[1].Value;
        Assert.Contains("window.parent.location.reload()", b.PostBack(pick, "Button1", new() { [box] = "on" }).Html);
        Assert.Equal(field.ToString(), Site.Db($"SELECT ExpandField FROM D_Column WHERE ColId={child}"));
        Assert.Contains("页数（" + field + "）", b.Get($"admin/column/ColumnInsertHtml.aspx?ColId={child}&TypeId=1").Html);
    }

    [Fact]
    public void PickersListColumnsAndDictionary()
    {
        var b = AdminTests.Admin();
        var col = AddColumn("选择我", "xuanzewo");
        Assert.Contains("选择我", b.Get("admin/column/SelectColumn.aspx?ControlId=txtCol").Html);
        Assert.Contains(">广东</a>", b.Get("admin/column/SelectDictionary.aspx?ControlId=txtArea&ParentId=1").Html);
        var tree = b.Get("common/SelectDictionary.aspx?ControlId=txtArea&StartId=3&v=5");
        Assert.Contains("广州", (tree = b.PostBack(tree, eventTarget: "ColTree", eventArgument: "p0")).Html);
        Assert.Contains("ObriLin_$('txtArea').value='广州'", b.PostBack(tree, "Button1", new() { ["ColTree$c"] = "0_0" }).Html);
        Assert.Contains("选择栏目", b.Get("admin/column/SelectColumn2.aspx?ModelId=1&ControlId=txtCol").Html);
        Assert.Contains("ColTree", b.Get($"common/SelectColumn.aspx?ControlId=txtCol&StartId={col}").Html);
    }

    [Fact]
    public void AColumnsOwnInputFormHasTheModelsFields()
    {
        var b = AdminTests.Admin();
        var web = Regex.Match(b.Get("admin/column/SetColumn.aspx").Html, "name=\"(CheckInsertWeb\\$\\d+)\"[^>]*value=\"(\\d+)\"[^<]*<label[^>]*>录入文章").Groups;
        AddColumn("专栏", "zhuanlan", new() { ["RadIsExpandHtml"] = "True", [web[1].Value] = web[2].Value });
        var list = b.Get("admin/column/ColumnList.aspx");
        Assert.Contains("成功生成栏目录入界面", b.PostBack(list, eventTarget: ModelTests.RowButton(list, "专栏", "LinkButton1")).Html);
        var form = b.Get($"admin/info/Set_Article_Column_{ColId("zhuanlan")}.aspx").Html;
        Assert.All(new[] { "Title", "Author", "Content", "Star" }, f => Assert.Contains($"name=\"ObriLin_{f}\"", form));
    }

    [Fact]
    public void ARadioFieldDrawnFromAChosenColumnListsItsChildren()
    {
        var b = AdminTests.Admin();
        AddColumn("江西", "jiangxi", parentId: AddColumn("产地", "chandi"));
        ModelTests.AddModel(b, "茶叶", "Tea");
        // 选择栏目 opens the picker; the column ticked there goes into the boxes its script names
        var set = b.Get("admin/field/SetField.aspx?TableName=D_U_Tea");
        var pick = b.Get("admin/field/" + System.Net.WebUtility.HtmlDecode(Regex.Match(set.Html, "'选择栏目','([^']*RadioType[^']*)'").Groups[1].Value));
        pick = b.PostBack(pick, eventTarget: "ColTree", eventArgument: "p0");
        var script = b.PostBack(pick, "Button1", new() { ["ColTree$c"] = Regex.Match(pick.Html, "value=\"([\\d_]+)\" /> <label[^>]*>产地<").Groups[1].Value }).Html;
        var fields = new Dictionary<string, string> { ["Alias"] = "产地", ["Name"] = "Origin", ["FieldData"] = "Radio" };
        foreach (Match m in Regex.Matches(script, "ObriLin_\\$\\('(\\w+)'\\)\\.value='([^']*)'")) fields[m.Groups[1].Value] = m.Groups[2].Value;
        Assert.Contains("成功添加字段", b.PostBack(set, "ObriLin_Submit", fields).Html);
        var form = b.Get("admin/info/Set_Tea.aspx").Html;
        Assert.Contains(">江西</option>", form);
        Assert.DoesNotContain(">产地</option>", form);
    }

    [Fact]
    public void SpecialsAreAddedEditedListedAndDeleted()
    {
        var b = AdminTests.Admin();
        Page Save(string url, Dictionary<string, string> f) => b.PostBack(b.Get(url), "Button2", f);
        Assert.Contains("成功添加专题", Save("admin/Special/SetSpecial.aspx", new() { ["txtCnName"] = "奥运", ["txtEnName"] = "aoyun", ["txtTemplate"] = "special.html" }).Html);
        var id = Site.Db("SELECT Id FROM D_Special WHERE EnName='aoyun'");
        Assert.Contains("请输入专题中文名", Save("admin/Special/SetSpecial.aspx", new() { ["txtEnName"] = "x2", ["txtTemplate"] = "s.html" }).Html);
        Assert.Contains("本专题不能属于本专题分类", Save($"admin/Special/SetSpecial.aspx?Id={id}", new() { ["dropParentId"] = id.ToString() }).Html);
        Assert.Contains("成功修改专题", Save($"admin/Special/SetSpecial.aspx?Id={id}", new() { ["txtCnName"] = "北京奥运" }).Html);
        var list = b.Get("admin/special/specialList.aspx");
        Assert.Contains("北京奥运", list.Html);
        var style = b.Get("admin/special/style.aspx");
        Assert.Contains("成功添加样式", b.PostBack(style, "Button5", new() { ["txtName"] = "专题列表", ["txtHtml"] = "<li>{$CnName}</li>" }).Html);
        Assert.Contains("专题列表", b.Get("admin/special/specialzhanshi.aspx").Html);
        Assert.Contains("生成进度", b.PostBack(b.Get("admin/special/CreateSpecial.aspx"), "Button2").Html);
        Assert.Contains($"<h1>{Site.Db("SELECT SiteName FROM D_Site")}</h1>", File.ReadAllText(Path.Combine(Site.Root, "src", "html", "special", "aoyun", "index.html")));
        var del = Regex.Match(list.Html, "北京奥运</a>.*?__doPostBack\\(&#39;([^&]*)&#39;", RegexOptions.Singleline).Groups[1].Value;
        b.PostBack(list, eventTarget: del);
        Assert.Equal(0, Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM D_Special WHERE Id={id}")));
    }
}
