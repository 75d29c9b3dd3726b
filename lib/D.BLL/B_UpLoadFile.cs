using System.IO;
using System.Web;
using System.Web.UI.HtmlControls;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 上传文件（附件、软件、文档等）
    /// </summary>
    public class B_UpLoadFile
    {
        /// <summary>
        /// 上传文件到上传目录的 folder/yyyyMM/dd 下，返回相对 folder 的路径（如 201212/10/xxx.zip）。
        /// 格式须在网站设置的上传格式（图片、视频、音频、软件、其他）之中，大小不超过 maxSize KB（0 不限）；
        /// 不符时提示并返回上一页
        /// </summary>
        public string GetUpLoadFile(HtmlInputFile file, string folder, int maxSize)
        {
            HttpPostedFile posted = file.PostedFile;
            if (posted == null || posted.FileName.Length == 0 || posted.ContentLength == 0)
                Alert("请选择需要上传的文件");
            M_Site site = new B_Site().GetModel();
            string types = site.UpLoadPic + "|" + site.UpLoadVideo + "|" + site.UpLoadAudio + "|" + site.UpLoadSoft + "|" + site.UpLoadOther;
            string extension = Path.GetExtension(posted.FileName).ToLower();
            if (!B_UpLoadPic.IsType(types, extension))
                Alert("上传文件格式只能够是" + types);
            if (maxSize > 0 && posted.ContentLength > maxSize * 1024)
                Alert("上传文件大小不能超过" + maxSize + "KB");
            string datePath = B_UpLoadPic.DatePath();
            string physicsPath = Path.Combine(B_UpLoadPic.UploadRoot(site), folder.Trim('/'), datePath);
            Directory.CreateDirectory(physicsPath);
            string fileName = new B_UpLoadPic().NewFileName(site, physicsPath, posted.FileName, extension) + extension;
            posted.SaveAs(Path.Combine(physicsPath, fileName));
            return datePath + "/" + fileName;
        }

        private static void Alert(string msg)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');history.back();</script>");
            response.End();
        }
    }
}
