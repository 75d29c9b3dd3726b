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
        /// 把服务器上的文件 filePath 作为附件发给浏览器，保存名为 saveFileName（为空时用文件本身的名字），然后结束响应
        /// </summary>
        public void DownLoad(string filePath, string saveFileName)
        {
            HttpResponse response = HttpContext.Current.Response;
            string name = string.IsNullOrEmpty(saveFileName) ? Path.GetFileName(filePath) : saveFileName;
            if (Path.GetExtension(name).Length == 0)
                name += Path.GetExtension(filePath);
            response.Clear();
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlPathEncode(name));
            response.TransmitFile(filePath);
            response.Flush();
            response.End();
        }

        /// <summary>
        /// 把网站目录中的文件 filePath（物理路径）作为附件发给浏览器；不在网站目录中、是配置文件或不存在时抛出异常
        /// </summary>
        public void DownLoad(string filePath)
        {
            string root = Path.GetFullPath(Param.SiteRootPath);
            string file = Path.GetFullPath(filePath);
            if (!file.StartsWith(root) || !File.Exists(file) || file.EndsWith(".config", System.StringComparison.OrdinalIgnoreCase))
                throw new FileNotFoundException("文件不存在：" + filePath);
            DownLoad(file, null);
        }
    }
}
