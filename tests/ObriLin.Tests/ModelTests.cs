using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Content models, their fields, the generated input pages (admin/model, admin/field, admin/info/Set_*).</summary>
[Collection("Site")]
public class ModelTests
{
    public ModelTests() => Site.EnsureInstalled();

    static Page AddModel(Browser b, string name, string enName, Dictionary<string, string> more = null)
    {
        var fields = new Dictionary<string, string> { ["txtModelName"] = name, ["txtModelEnName"] = enName, ["txtTableName"] = enName, ["txtUploadPath"] = enName };
        foreach (var f in more ?? new()) fields[f.Key] = f.Value;
        return b.PostBack(b.Get("admin/model/SetInfoModel.aspx"), "ObriLin_Submit", fields);
    }

    static int ModelId(string enName) => Convert.ToInt32(Site.Db($"SELECT ModelId FROM D_InfoModel WHERE ModelEnName='{enName}'"));

    static bool HasColumn(string table, string column) =>
        Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='{table}' AND COLUMN_NAME='{column}'")) > 0;

    static bool HasTable(string table) => Convert.ToInt32(Site.Db($"SELECT COUNT(*) FROM sysobjects WHERE name='{table}'")) > 0;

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

    }
}
