using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using D.Common;

namespace D.Export
{
    /// <summary>
    /// 网站导入：把站点包（zip，网站根目录下的 zipname；有 mubanURL 时先从在线模板下载）解压到网站根目录
    /// </summary>
    public class insite
    {
        public static bool State = false;
        public static int Per = 0;
        public static StringBuilder Loadinfo = new StringBuilder();
        public static string mubanURL = string.Empty;
        public static string zipname = string.Empty;

        /// <summary>
        /// 是否覆盖已有的文件
        /// </summary>
        public static bool IsAdminPwd = false;

        public void InSite()
        {
            try
            {
                string root = Param.SiteRootPath;
                string zip = Path.Combine(root, zipname.Trim().TrimStart('/', '\\'));
                if (mubanURL.Length > 0)
                {
                    Loadinfo.Insert(0, "--开始下载站点包 " + mubanURL + "---" + DateTime.Now + "\r\n");
                    using (WebClient client = new WebClient())
                        client.DownloadFile(mubanURL, zip);
                }
                if (!File.Exists(zip))
                {
                    Loadinfo.Insert(0, "--站点包不存在：" + zipname + "\r\n");
                    return;
                }
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    int done = 0;
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/')));
                        string baseDir = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                            Loadinfo.Insert(0, "--跳过 " + entry.FullName + "\r\n");
                        else if (entry.Name.Length == 0)
                            Directory.CreateDirectory(target);
                        else if (IsAdminPwd || !File.Exists(target))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            entry.ExtractToFile(target, true);
                            Loadinfo.Insert(0, "--导入 " + entry.FullName + "\r\n");
                        }
                        Per = ++done * 100 / archive.Entries.Count;
                    }
                }
                Loadinfo.Insert(0, "--成功导入站点---" + DateTime.Now + "\r\n");
            }
            catch (Exception ex)
            {
                Loadinfo.Insert(0, "--导入站点失败：" + ex.Message + "\r\n");
            }
            finally
            {
                mubanURL = string.Empty;
                State = false;
            }
        }
    }
}
