using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using D.Common;

namespace D.Export
{
    /// <summary>
    /// 网站导出：把网站根目录下的一个目录（folder）和若干文件（file，$ 分开）打包为网站根目录下的 zip 站点包
    /// </summary>
    public class site
    {
        public static bool State = false;
        public static int Per = 0;
        public static StringBuilder Loadinfo = new StringBuilder();
        public static string folder = string.Empty;
        public static string file = string.Empty;

        public void ImportSite()
        {
            try
            {
                string root = Param.SiteRootPath;
                string name = Path.GetFileName(folder.Trim('/', '\\'));
                string zip = Path.Combine(root, (name.Length > 0 ? name : "site") + ".zip");
                if (File.Exists(zip))
                    File.Delete(zip);
                using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    string[] files = file.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                    string dir = Path.Combine(root, folder.Trim('/', '\\'));
                    string[] inFolder = name.Length > 0 && Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories) : new string[0];
                    int done = 0, count = files.Length + inFolder.Length;
                    foreach (string path in inFolder)
                    {
                        Add(archive, root, path);
                        Per = ++done * 100 / count;
                    }
                    foreach (string one in files)
                    {
                        string path = Path.Combine(root, one.Trim().TrimStart('/', '\\'));
                        if (File.Exists(path))
                            Add(archive, root, path);
                        else
                            Loadinfo.Insert(0, "--文件不存在：" + one + "\r\n");
                        Per = ++done * 100 / count;
                    }
                }
                Loadinfo.Insert(0, "--成功导出站点包：/" + Path.GetFileName(zip) + "---" + DateTime.Now + "\r\n");
            }
            catch (Exception ex)
            {
                Loadinfo.Insert(0, "--导出站点失败：" + ex.Message + "\r\n");
            }
            finally
            {
                State = false;
            }
        }

        private void Add(ZipArchive archive, string root, string path)
        {
            string entry = path.Substring(root.Length).TrimStart('/', '\\').Replace('\\', '/');
            archive.CreateEntryFromFile(path, entry);
            Loadinfo.Insert(0, "--导出 " + entry + "\r\n");
        }
    }
}
