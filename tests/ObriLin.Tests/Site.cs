using System.Diagnostics;
using System.Data.SqlClient;
using Xunit;

namespace ObriLin.Tests;

/// <summary>Starts the site (SQL Server stand-in, fastcgi-mono-server4, nginx) on a fresh database for the tests, stops it after.</summary>
public class Site : IDisposable
{
    public static readonly string Root = FindRoot();
    public const string AdminName = "admin", AdminPassWord = "admin888";
    static bool installed;

    public Site()
    {
        Run("stop");
        if (Directory.Exists(Path.Combine(Root, ".data"))) Directory.Delete(Path.Combine(Root, ".data"), true);
        File.Delete(Path.Combine(Root, "src", "D.Conn.config"));
        // a fresh site has no pages generated at run time (git ignores them) and no html folder: drop an earlier run's,
        // whose stale pages ASP.NET would otherwise batch-compile with their folder
        var git = Process.Start(new ProcessStartInfo("git", "ls-files -o -i --exclude-standard src") { WorkingDirectory = Root, RedirectStandardOutput = true });
        foreach (var file in git.StandardOutput.ReadToEnd().Split('\n').Where(f => f.EndsWith(".aspx")))
            File.Delete(Path.Combine(Root, file));
        git.WaitForExit();
        if (Directory.Exists(Path.Combine(Root, "src", "html"))) Directory.Delete(Path.Combine(Root, "src", "html"), true);
        Run("start");
    }

    public void Dispose() => Run("stop");

    static void Run(string arg)
    {
        var p = Process.Start(new ProcessStartInfo(Path.Combine(Root, "start.sh"), arg) { UseShellExecute = false });
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
    }

    /// <summary>Reads an image as a person would, with a command-line tool ("{0}" in the arguments is the image file).</summary>
    public static string ReadImage(byte[] image, string tool, string args)
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        File.WriteAllBytes(file, image);
        var p = Process.Start(new ProcessStartInfo(tool, string.Format(args, file)) { RedirectStandardOutput = true, RedirectStandardError = true });
        var text = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        File.Delete(file);
        return text;
    }

    static string FindRoot()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>Installs a new site through /install/ as a user does; returns the last page.</summary>
    public static Page Install(Browser b, string database, string[] models)
    {
        var page = b.Get("install/");
        page = b.PostBack(page, "ImageButton1", new() { ["CheckBox1"] = "on" });
        page = b.PostBack(page, "ImageButton2");
        var fields = new Dictionary<string, string>
        {
            ["txtIp"] = "127.0.0.1", ["txtName"] = database, ["txtUserName"] = "sa", ["txtPassWord"] = "sa",
            ["txtAdminName"] = AdminName, ["txtAdminPassWord"] = AdminPassWord, ["txtAdminPassWord2"] = AdminPassWord,
            ["CheckInfoModel$0"] = null, ["CheckInfoModel$1"] = null, ["CheckInfoModel$2"] = null,
        };
        var all = new[] { "Article", "Soft", "Photo" };
        foreach (var m in models) fields["CheckInfoModel$" + Array.IndexOf(all, m)] = m;
        page = b.PostBack(page, "ImageButton5", fields);
        for (int i = 0; i < 60 && page.Has("id=\"Timer1\""); i++)
        {
            Thread.Sleep(1000);
            page = b.PostBack(page, eventTarget: "Timer1");
        }
        installed = true;
        return page;
    }

    /// <summary>The installed site every test starts from.</summary>
    public static void EnsureInstalled()
    {
        if (!installed)
            Assert.Contains("安装完成", Install(new Browser(), "ObriLin", new[] { "Article" }).Html);
    }

    /// <summary>A query on the database the installed site uses (the one D.Conn.config names).</summary>
    public static object Db(string sql) =>
        Scalar(System.Text.RegularExpressions.Regex.Match(File.ReadAllText(Path.Combine(Root, "src", "D.Conn.config")), "Database=(\\w+)").Groups[1].Value, sql);

    /// <summary>A query's single number (a count, an id) on the installed site's database.</summary>
    public static int Id(string sql) => Convert.ToInt32(Db(sql));

    public static object Scalar(string database, string sql)
    {
        using var conn = new SqlConnection($"Server=127.0.0.1;Database={database};User Id=sa;Password=sa;Pooling=false");
        conn.Open();
        return new SqlCommand(sql, conn).ExecuteScalar();
    }
}

[CollectionDefinition("Site")]
public class SiteCollection : ICollectionFixture<Site> { }
