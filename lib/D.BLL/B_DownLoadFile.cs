using System.IO;
using System.Web;
using D.Common;

namespace D.BLL
{
    /// <summary>
    /// 文件下载
    /// </summary>
    public class B_DownLoadFile
    {
        /// <summary>
        /// 把网站中的文件 filePath（网站下的地址，如 /common/excel/x.xls）作为附件发给浏览器；不在网站目录中或不存在时抛出异常
        /// </summary>
        public void DownLoad(string filePath)
        {
            HttpContext context = HttpContext.Current;
            string root = Path.GetFullPath(Param.SiteRootPath);
            string file = Path.GetFullPath(context.Server.MapPath(filePath));
            if (!file.StartsWith(root) || !File.Exists(file) || file.EndsWith(".config", System.StringComparison.OrdinalIgnoreCase))
                throw new FileNotFoundException("文件不存在：" + filePath);
            context.Response.Clear();
            context.Response.ContentType = "application/octet-stream";
            context.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(Path.GetFileName(file)));
            context.Response.TransmitFile(file);
            context.Response.End();
        }
    }
}
