using System;
using System.IO;
using System.Net;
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
                    string extension = Path.GetExtension(new Uri(url).AbsolutePath).ToLower();
                    if (extension.Length == 0)
                        extension = type == "swf" ? ".swf" : ".jpg";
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
