using System.Web;

namespace D.BLL
{
    /// <summary>
    /// 多文件上传（swfupload）中上传好的一张图片：ID 为其相对上传目录中所在文件夹（FilePicPath 的目录）的路径，Data 为其 100×100 的 JPEG 缩略图（存于 Session["file_info"]）；file 为上传的文件
    /// </summary>
    public class B_SWF_Thumbnail
    {
        public string ID { get; set; }
        public byte[] Data { get; set; }

        public B_SWF_Thumbnail(string id, byte[] data, HttpPostedFile file)
        {
            ID = id;
            Data = data;
        }
    }
}
