namespace D.BLL
{
    /// <summary>
    /// 多文件上传（swfupload）的文件
    /// </summary>
    public class B_SWF_FileHelper
    {
        /// <summary>
        /// 多文件上传的文件保存到的目录（物理路径）：网站的上传目录
        /// </summary>
        public string GetUploadPath()
        {
            return B_UpLoadPic.UploadRoot(new B_Site().GetModel());
        }
    }
}
