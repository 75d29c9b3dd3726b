using System;
using System.IO;
using System.Net;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 下载远程文件到上传目录
    /// </summary>
    public class B_DownWebFile
    {
        /// <summary>
        /// 下载远程图片 url 到上传目录的 folder/yyyyMM/dd 下，返回相对 folder 的路径；格式须为网站设置的图片格式（网址没有扩展名时按 .jpg）
        /// </summary>
        public string DownWebPic(string url, string folder)
        {
            M_Site site = new B_Site().GetModel();
            string extension = Path.GetExtension(new Uri(url).AbsolutePath).ToLower();
            if (extension.Length == 0)
                extension = ".jpg";
            if (!B_UpLoadPic.IsType(site.UpLoadPic, extension))
                throw new Exception("上传文件格式只能够是" + site.UpLoadPic);
            string datePath = B_UpLoadPic.DatePath();
            string physicsPath = Path.Combine(B_UpLoadPic.UploadRoot(site), folder.Trim('/'), datePath);
            Directory.CreateDirectory(physicsPath);
            string fileName = D.Common.Function.GetFileName() + extension;
            using (WebClient client = new WebClient())
                client.DownloadFile(url, Path.Combine(physicsPath, fileName));
            return datePath + "/" + fileName;
        }
    }
}
