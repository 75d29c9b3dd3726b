using System;
using System.Data;
using System.IO;
using System.Web;
using D.Common;

namespace D.BLL
{
    /// <summary>
    /// 网站目录浏览（模板、上传文件等目录）
    /// </summary>
    public class B_DirFolder
    {
        /// <summary>
        /// 列出目录下的子目录和文件。dirpath、rootpath 为网站内路径（如 /template/default/css、/template/default）；
        /// 列：Name、Type（1 目录，0 文件）、Path（相对 rootpath 的路径，如 /css/a.css）、url（图片文件的网站内路径，其他为空）、
        /// image（图标）、Size（字节）、UpdateTime
        /// </summary>
        public DataTable ListFolder(string dirpath, string rootpath)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Type", typeof(int));
            dt.Columns.Add("Path", typeof(string));
            dt.Columns.Add("url", typeof(string));
            dt.Columns.Add("image", typeof(string));
            dt.Columns.Add("Size", typeof(long));
            dt.Columns.Add("UpdateTime", typeof(DateTime));

            DirectoryInfo dir = new DirectoryInfo(HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + dirpath));
            if (!dir.Exists)
                return dt;
            string rel = dirpath.StartsWith(rootpath, StringComparison.OrdinalIgnoreCase) ? dirpath.Substring(rootpath.Length) : "";
            rel = rel.Trim('/').Length == 0 ? "" : "/" + rel.Trim('/');
            string site = dirpath.TrimEnd('/');
            foreach (DirectoryInfo d in dir.GetDirectories())
                dt.Rows.Add(d.Name, 1, rel + "/" + d.Name, "", "../images/folder/folder.gif", 0L, d.LastWriteTime);
            foreach (FileInfo f in dir.GetFiles())
            {
                string ext = f.Extension.TrimStart('.').ToLower();
                bool isPic = ext == "jpg" || ext == "jpeg" || ext == "gif" || ext == "png" || ext == "bmp";
                dt.Rows.Add(f.Name, 0, rel + "/" + f.Name, isPic ? site + "/" + f.Name : "", "../images/folder/" + ext + ".gif", f.Length, f.LastWriteTime);
            }
            return dt;
        }
    }
}
