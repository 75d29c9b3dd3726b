namespace D.Model
{
    /// <summary>
    /// 网站设置（D_Site）
    /// </summary>
    public class M_Site
    {
        public int SiteId { get; set; }
        public string SiteName { get; set; } = "ObriLin";
        public string SiteUrl { get; set; } = "http://127.0.0.1:8080/";
        public string Domain { get; set; } = "http://127.0.0.1:8080";
        public string LogoURL { get; set; } = "/images/logo.gif";
        public string BannerURL { get; set; } = "";
        public string CopyRight { get; set; } = "";
        public string HomeTemplate { get; set; } = "default.html";
        public string MobileHomeTemplate { get; set; } = "mobile/default.html";
        public string WeiXinTemplate { get; set; } = "weixin/default.html";
        public string HomePostfix { get; set; } = "html";
        public string FilePostfix { get; set; } = "html|htm|shtml|aspx";
        public string HomeKeyWords { get; set; } = "";
        public string HomeDescription { get; set; } = "";
        public string ColumnDir { get; set; } = "/";
        public string Editor { get; set; } = "CKEditor";
        public string ImageDomain { get; set; } = "";
        public string UpLoadPic { get; set; } = "jpg|jpeg|gif|png|bmp";
        public string UpLoadVideo { get; set; } = "flv|mp4|swf|avi|wmv";
        public string UpLoadAudio { get; set; } = "mp3|wav|wma|mid";
        public string UpLoadSoft { get; set; } = "rar|zip|7z|exe";
        public string UpLoadOther { get; set; } = "doc|docx|xls|xlsx|ppt|pdf|txt";
        public string SingleInfoTitle { get; set; } = "";
        public string EmailServerAddress { get; set; } = "127.0.0.1";
        public string EmailServerUserName { get; set; } = "";
        public string EmailServerUserPass { get; set; } = "";
        public string EmailSubject { get; set; } = "";
        public string EmailTemplate { get; set; } = "";
        public string WaterMarkStr { get; set; } = "ObriLin";
        public string WaterMarkFontName { get; set; } = "DejaVu Sans";
        public string WaterMarkFontColor { get; set; } = "#FFFFFF";
        public string WaterMarkPath { get; set; } = "images/watermark.png";
        public string AdminFolder { get; set; } = "admin";
        public string UploadFolder { get; set; } = "upload";
        public string UploadFolderToPath { get; set; } = "";
        public string UploadFolderToDomain { get; set; } = "";
        public string HtmlFolderToPath { get; set; } = "";
        public string TemplateFolder { get; set; } = "template";
        public string HtmlFolder { get; set; } = "html";
        public string TagFolder { get; set; } = "tag";
        public string SpecialFolder { get; set; } = "special";
        public string VerCode { get; set; } = "23456789ABCDEFGHJKMNPQRSTUVWXYZ";
        public string PageClick { get; set; } = "True|True|True|True";
        public string PageMeta { get; set; } = "True|True|True|True|True";
        public string PageCommonJs { get; set; } = "True|True|True|True|True|True";
        public string PageXmlhttpJs { get; set; } = "True|True|True|True|True|True";
        public string BbsType { get; set; } = "discuz";
        public string HttpModuleExt { get; set; } = "aspx";
        public string QQLoginAppId { get; set; } = "";
        public string QQLoginKey { get; set; } = "";
        public string SinaLoginAppKey { get; set; } = "";
        public string SinaLoginAppSercet { get; set; } = "";
        public string TaoBaoLoginAppKey { get; set; } = "";
        public string TaoBaoLoginAppSecret { get; set; } = "";
        public string RenRenLoginAppKey { get; set; } = "";
        public string RenRenLoginAppSecret { get; set; } = "";
        public string DouBanLoginAppKey { get; set; } = "";
        public string DouBanLoginAppSecret { get; set; } = "";
        public string TQQLoginAppKey { get; set; } = "";
        public string TQQLoginAppSecret { get; set; } = "";
        public int CreatePath { get; set; }
        public int EmailServerPort { get; set; } = 2525;
        public int WaterMarkType { get; set; }
        public int WaterMarkFontSize { get; set; } = 14;
        public int WaterMarkLight { get; set; } = 60;
        public int WaterMarkPos { get; set; } = 4;
        public int InfoCreateNum { get; set; } = 100;
        public int SearchTime { get; set; } = 5;
        public int PageSize { get; set; } = 20;
        public int AdminIpLimit { get; set; }
        public int VerCodeLength { get; set; } = 4;
        public int VerCodeFontSize { get; set; } = 18;
        public int BbsRegDefaultModle { get; set; } = 1;
        public int ExpandTable { get; set; } = 10;
        public int ServerThread { get; set; }
        public int QQLoginUserModel { get; set; } = 1;
        public int SinaLoginUserModel { get; set; } = 1;
        public int TaoBaoLoginUserModel { get; set; } = 1;
        public int RenRenLoginUserModel { get; set; } = 1;
        public int DouBanLoginUserModel { get; set; } = 1;
        public int TQQLoginUserModel { get; set; } = 1;
        public int ImagePath { get; set; }
        public int ShopAreaId { get; set; } = 1;
        /// <summary>
        /// 后台登录是否要输入管理员认证码
        /// </summary>
        public bool IsOpenCertCode { get; set; }
        public bool IsOpenMobile { get; set; }
        public bool IsHtml { get; set; } = true;
        public bool WaterMarkIsBold { get; set; }
        public bool SaveEmailAddress { get; set; }
        public bool IsURLRewriting { get; set; }
        public bool UploadAutoName { get; set; } = true;
        public bool DelInfoImage { get; set; } = true;
        public bool DelInfoHtml { get; set; } = true;
        public bool IsBbsLogin { get; set; }
        public bool EditorWaterMark { get; set; }
        public bool IsOpenWeiXin { get; set; }
        public bool HttpModule { get; set; }
        public bool HttpModulePageLog { get; set; }
        /// <summary>
        /// 向其他站点推送信息（admin/info/sendjsontoserver）时核对的 JSON 密码
        /// </summary>
        public string JsonPassword { get; set; } = "";
    }
}
