using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>A column's extension fields (admin/column/SetExpandField.aspx), on a column put in the database.</summary>
[Collection("Site")]
public class ColumnTests
{
    static int NewColumn(string name, int parentId) =>
        Convert.ToInt32(Site.Db($"INSERT INTO D_Column (ParentId,CnName,EnName,OrderId,AddTime) VALUES ({parentId},N'{name}','c',0,GETDATE()); SELECT SCOPE_IDENTITY()"));

    [Fact]
    public void ExpandFieldIsAddedAndShownAgain()
    {
        Site.EnsureInstalled();
        var parent = NewColumn("新闻中心", 0);
        var col = NewColumn("国内新闻", parent);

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
    }
}
