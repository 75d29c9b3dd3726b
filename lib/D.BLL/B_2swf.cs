using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace D.BLL
{
    /// <summary>
    /// PDF 转 SWF：调用 swftools 的 pdf2swf（程序的路径为 web.config 的 Pdf2Swf，相对网站根目录）
    /// </summary>
    public class B_2swf
    {
        /// <summary>
        /// 把网站 rootPath 下 uploadFolder/folder 中的 PDF 文件 filePath（相对 folder）转为同目录同名的 .swf，返回其相对 folder 的路径；转换失败时返回空字符串
        /// </summary>
        public string pdf2swf(string rootPath, string uploadFolder, string folder, string filePath)
        {
            string pdf = Path.Combine(rootPath, uploadFolder, folder.Trim('/'), filePath);
            string swfPath = Path.ChangeExtension(filePath, ".swf");
            string swf = Path.ChangeExtension(pdf, ".swf");
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(rootPath, ConfigurationManager.AppSettings["Pdf2Swf"]), "\"" + pdf + "\" -o \"" + swf + "\" -f -T 9 -t -s storeallcharacters");
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                if (process.ExitCode != 0 || !File.Exists(swf))
                    return string.Empty;
            }
            return swfPath;
        }
    }
}
