using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace D.BLL
{
    /// <summary>
    /// 下载模板：取网址 URL 的页面（按 charset 编码读取，ismobile 时以手机浏览器身份），
    /// 存为正在使用的模板方案中的模板文件 template；在后台线程中运行，State 为 true 时正在下载，Loadinfo 为进度信息
    /// </summary>
    public class B_DownMuBan
    {
        public static bool State;
        public static string URL = "";
        public static string charset = "utf-8";
        public static bool ismobile;
        public static string template = "";
        public static StringBuilder Loadinfo = new StringBuilder();

        private const string MobileAgent = "Mozilla/5.0 (iPhone; CPU iPhone OS 10_3 like Mac OS X) AppleWebKit/603.1.30 (KHTML, like Gecko) Mobile/14E277";

        public void downURL()
        {
            try
            {
                Loadinfo.AppendLine("开始下载：" + URL);
                string html;
                using (WebClient client = new WebClient())
                {
                    if (ismobile)
                        client.Headers[HttpRequestHeader.UserAgent] = MobileAgent;
                    html = Encoding.GetEncoding(charset).GetString(client.DownloadData(URL));
                }
                string folder = Path.Combine(HttpRuntime.AppDomainAppPath, new B_Site().GetModel().TemplateFolder, new B_TemplateProgram().GetUseFolderName());
                string file = Path.Combine(folder, template.TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, html, Encoding.UTF8);
                Loadinfo.AppendLine("已保存模板：" + template);
                Loadinfo.AppendLine("下载完成");
            }
            catch (Exception ex)
            {
                Loadinfo.AppendLine("下载失败：" + ex.Message);
            }
            finally
            {
                State = false;
            }
        }
    }
}
