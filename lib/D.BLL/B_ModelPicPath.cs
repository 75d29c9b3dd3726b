using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using D.Common;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 内容中的上传文件地址：存库时把模型上传目录的地址（如 /upload/Article）写成 {@ModelPicPath}，
    /// 显示、编辑时换回地址，这样上传目录或域名改了内容仍然有效
    /// </summary>
    public class B_ModelPicPath
    {
        public const string Tag = "{@ModelPicPath}";

        private static bool IsInternalHost(Uri uri)
        {
            foreach (IPAddress ip in Dns.GetHostAddresses(uri.DnsSafeHost))
            {
                IPAddress a = ip.IsIPv4MappedToIPv6 ? ip.MapToIPv4() : ip;
                if (IPAddress.IsLoopback(a) || a.IsIPv6LinkLocal || a.IsIPv6SiteLocal || IPAddress.Any.Equals(a) || IPAddress.IPv6Any.Equals(a))
                    return true;
                byte[] b = a.GetAddressBytes();
                if (a.AddressFamily == AddressFamily.InterNetwork && (b[0] == 10 || b[0] == 127 || b[0] == 0 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254)))
                    return true;
                if (a.AddressFamily == AddressFamily.InterNetworkV6 && (b[0] & 0xfe) == 0xfc)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 上传目录下 path 的网址（path 以 / 开头时为网站下的这个路径，如模型的 /upload/Article/）：网站设置了上传目录的域名时用它，否则为网站下的上传目录
        /// </summary>
        private static string UploadUrl(string path)
        {
            path = path ?? string.Empty;
            if (path.StartsWith("/"))
                return Param.ApplicationRootPath + "/" + path.Trim('/');
            M_Site site = new B_Site().GetModel();
            string root = !string.IsNullOrEmpty(site.UploadFolderToDomain) ? site.UploadFolderToDomain.TrimEnd('/') : Param.ApplicationRootPath + "/" + site.UploadFolder;
            return root + "/" + path.Trim('/');
        }

        /// <summary>
        /// 把内容中上传目录 path 的地址换成 {@ModelPicPath}
        /// </summary>
        public string Path2ModelPicPath(string content, string path)
        {
            if (string.IsNullOrEmpty(content))
                return content ?? string.Empty;
            return Regex.Replace(content, Regex.Escape(UploadUrl(path)), Tag.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 把内容中的 {@ModelPicPath} 换回上传目录 path 的地址
        /// </summary>
        public string ModelPicPath2Path(string content, string path)
        {
            if (string.IsNullOrEmpty(content))
                return content ?? string.Empty;
            return Regex.Replace(content, Regex.Escape(Tag), UploadUrl(path).Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 把内容中别的网站的图片（type 为 img）或 Flash（type 为 swf）下载到上传目录 path/yyyyMM/dd 下并改用本地地址，
        /// 再把上传目录的地址写成 {@ModelPicPath}。下载不了的地址原样保留
        /// </summary>
        public string DownModelPicPath(string content, string type, string path)
        {
            if (string.IsNullOrEmpty(content))
                return content ?? string.Empty;
            string pattern = type == "swf" ? "(<embed[^>]*?src=[\"']?)(https?://[^\"' >]+\\.swf)" : "(<img[^>]*?src=[\"']?)(https?://[^\"' >]+)";
            M_Site site = new B_Site().GetModel();
            content = Regex.Replace(content, pattern, m =>
            {
                string url = m.Groups[2].Value;
                if (!string.IsNullOrEmpty(site.Domain) && url.StartsWith(site.Domain, StringComparison.OrdinalIgnoreCase))
                    return m.Value;
                try
                {
                    Uri uri = new Uri(url);
                    if (IsInternalHost(uri))
                        return m.Value;
                    string extension = Path.GetExtension(uri.AbsolutePath).ToLower();
                    if (type == "swf")
                        extension = ".swf";
                    else if (Array.IndexOf(new[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp", ".webp" }, extension) < 0)
                        extension = ".jpg";
                    string datePath = B_UpLoadPic.DatePath();
                    string physicsPath = Path.Combine((path ?? "").StartsWith("/") ? System.Web.HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + path) : Path.Combine(B_UpLoadPic.UploadRoot(site), (path ?? "").Trim('/')), datePath);
                    Directory.CreateDirectory(physicsPath);
                    string fileName = Function.GetFileName() + extension;
                    using (WebClient client = new WebClient())
                        client.DownloadFile(url, Path.Combine(physicsPath, fileName));
                    return m.Groups[1].Value + UploadUrl(path) + "/" + datePath + "/" + fileName;
                }
                catch (Exception)
                {
                    return m.Value;
                }
            }, RegexOptions.IgnoreCase);
            return Path2ModelPicPath(content, path);
        }
    }
}
