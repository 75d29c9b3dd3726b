using System.Text.RegularExpressions;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Tools in the back office: database tools, ads, mail, weather, service settings, page log, upgrade.</summary>
[Collection("Site")]
public class ToolsTests
{
    public ToolsTests() => Site.EnsureInstalled();

    static Page Sql(Browser b, string sql) => b.PostBack(b.Get("admin/other/ExecuteSql.aspx"), "ObriLin_Submit", new() { ["txtSql"] = sql });

    [Fact]
    public void BackupIsRestoredAfterAChangeAndTheChangeIsGone()
    {
        var b = AdminTests.Admin();
        Assert.Contains("成功执行SQL脚本", Sql(b, "CREATE TABLE D_ToolsProbe (Id int, Name nvarchar(50))\r\nGO\r\nINSERT INTO D_ToolsProbe VALUES (1, N'before')").Html);
        var done = b.PostBack(b.Get("admin/other/BackUpSQLServer.aspx"), "Button1");
        var file = Regex.Match(done.Html, "成功备份数据库：([^<]+\\.bak)").Groups[1].Value;
        Assert.NotEqual("", file);
        Assert.Matches("上次备份时间：</td><td>\\d", b.Get("admin/other/BackUpSQLServer.aspx").Html);
        Assert.Contains("SetRestoreSql.aspx?path=" + file, b.Get("admin/other/RestoreSQLServer.aspx").Html);

        Sql(b, "UPDATE D_ToolsProbe SET Name=N'after'");
        Assert.Equal("after", Site.Db("SELECT Name FROM D_ToolsProbe"));
        Assert.Contains("成功还原数据库", b.PostBack(b.Get("admin/other/SetRestoreSql.aspx?path=" + file), "Button4").Html);
        Assert.Equal("before", Site.Db("SELECT Name FROM D_ToolsProbe"));
        Assert.Contains("Cannot open backup device", b.PostBack(b.Get("admin/other/SetRestoreSql.aspx?path=none.bak"), "Button4").Html);
        Sql(b, "DROP TABLE D_ToolsProbe");
    }

    [Fact]
    public void DatabaseToolsShowTheirErrors()
    {
        var b = AdminTests.Admin();
        Assert.Contains("D_NoSuchTable", Sql(b, "INSERT INTO D_NoSuchTable VALUES (1)").Html);
        var change = b.Get("admin/other/ChangeDatabase.aspx");
        Assert.Contains("请输入数据库服务器", b.PostBack(change, "Button1", new() { ["txtServer"] = "" }).Html);
        Assert.Contains("数据库备份失败", b.PostBack(b.Get("admin/other/BackupDatabase.aspx"), "Button1").Html);   // no Access file (DataPath) here
        Assert.Contains("Jet database engine", b.PostBack(b.Get("admin/other/CompressDatabase.aspx"), "Button1").Html);
    }
}
