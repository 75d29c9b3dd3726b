using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using D.Common;
using Newtonsoft.Json.Linq;

namespace D.BLL
{
    /// <summary>
    /// 在线升级：官方升级服务器（web.config 的 UpgradeUrl）列出升级包 ObriLin_版本.zip（JSON 文件列表）；
    /// ForeachVer 在后台线程中逐个下载比当前版本（Param.GetVer）新的升级包到 /upgrade/，解压到网站根目录并记下版本，
    /// 页面的定时器读取下载进度（静态成员）
    /// </summary>
    public class B_Upgrade
    {
        /// <summary>页面显示的当前版本</summary>
        public static string NowVer = string.Empty;
        /// <summary>是否正在升级</summary>
        public static bool State;
        /// <summary>全部升级包的字节数</summary>
        public static long FielCountLength;
        /// <summary>已下载的字节数</summary>
        public static long CurrentDownLength;
        public static DateTime startTime;
        /// <summary>升级过程的信息</summary>
        public static StringBuilder Loadinfo = new StringBuilder();

        private static string ServerUrl
        {
            get { return ConfigurationManager.AppSettings["UpgradeUrl"]; }
        }

        /// <summary>
        /// 服务器上比当前版本新的升级包（版本、文件名、字节数），从旧到新；服务器不可达时为空
        /// </summary>
        private static List<Tuple<string, string, long>> NewerPackages()
        {
            List<Tuple<string, string, long>> list = new List<Tuple<string, string, long>>();
            try
            {
                string json;
                using (WebClient client = new WebClient())
                    json = client.DownloadString(ServerUrl);
                Version now = new Version(Param.GetVer());
                foreach (JObject file in JArray.Parse(json))
                {
                    string name = (string)file["name"];
                    Version v;
                    if (name.StartsWith("ObriLin_") && name.EndsWith(".zip") && Version.TryParse(name.Substring(8, name.Length - 12), out v) && v > now)
                        list.Add(Tuple.Create(name.Substring(8, name.Length - 12), name, (long)file["size"]));
                }
            }
            catch (Exception)
            {
            }
            return list.OrderBy(p => new Version(p.Item1)).ToList();
        }

        /// <summary>
        /// 最新版本：服务器上没有更新的升级包时为当前版本
        /// </summary>
        public static string NewVer
        {
            get
            {
                List<Tuple<string, string, long>> list = NewerPackages();
                return list.Count == 0 ? Param.GetVer() : list[list.Count - 1].Item1;
            }
        }

        /// <summary>
        /// 逐个下载、解压比当前版本新的升级包（在后台线程中运行）
        /// </summary>
        public void ForeachVer()
        {
            State = true;
            Loadinfo.Clear();
            startTime = DateTime.Now;
            CurrentDownLength = 0;
            try
            {
                List<Tuple<string, string, long>> list = NewerPackages();
                FielCountLength = list.Sum(p => p.Item3);
                string folder = Path.Combine(Param.SiteRootPath, "upgrade");
                Directory.CreateDirectory(folder);
                foreach (Tuple<string, string, long> package in list)
                {
                    Loadinfo.AppendLine("下载升级包 " + package.Item2);
                    string file = Path.Combine(folder, package.Item2);
                    WebRequest request = WebRequest.Create(ServerUrl.TrimEnd('/') + "/" + package.Item2);
                    using (WebResponse response = request.GetResponse())
                    using (Stream input = response.GetResponseStream())
                    using (FileStream output = File.Create(file))
                    {
                        byte[] buffer = new byte[8192];
                        int n;
                        while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, n);
                            CurrentDownLength += n;
                        }
                    }
                    using (ZipArchive zip = ZipFile.OpenRead(file))
                        foreach (ZipArchiveEntry entry in zip.Entries)
                        {
                            string target = Path.GetFullPath(Path.Combine(Param.SiteRootPath, entry.FullName));
                            if (entry.FullName.EndsWith("/") || !target.StartsWith(Path.GetFullPath(Param.SiteRootPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                                continue;
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            entry.ExtractToFile(target, true);
                            Loadinfo.AppendLine("更新文件 " + entry.FullName);
                        }
                    Param.SetVer(package.Item1);
                    Loadinfo.AppendLine("已升级到 v" + package.Item1);
                }
                Loadinfo.AppendLine("升级完成");
            }
            catch (Exception ex)
            {
                Loadinfo.AppendLine("升级失败：" + ex.Message);
            }
            finally
            {
                State = false;
            }
        }
    }
}
