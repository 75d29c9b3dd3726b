namespace D.Model
{
    /// <summary>
    /// 网站设置（D_Site）
    /// </summary>
    public class M_Site
    {
        public int SiteId { get; set; }
        public string SiteName { get; set; } = "";
        public string SiteUrl { get; set; } = "";
        /// <summary>
        /// 后台登录是否要输入管理员认证码
        /// </summary>
        public bool IsOpenCertCode { get; set; }
        public string UploadFolder { get; set; } = "upload";
    }
}
