using System;

namespace D.Model
{
    /// <summary>
    /// 全站提示内容（D_SiteTitle）
    /// </summary>
    public class M_SiteTitle
    {
        public int Id { get; set; }
        public string ReadInfoNoUserGroup { get; set; } = "";
        public string DownFileNoUserGroup { get; set; } = "";
        public string ReadInfoNoLogin { get; set; } = "";
        public string DownFileNoLogin { get; set; } = "";
        public string ExpireReadInfoNum { get; set; } = "";
        public string ExpireDownFileNum { get; set; } = "";
        public string ExpireDayReadInfoNum { get; set; } = "";
        public string ExpireDayDownFileNum { get; set; } = "";
        public string ReadInfoNoExpire { get; set; } = "";
        public string DownFileNoExpire { get; set; } = "";
        public string ReadInfoNoPoint { get; set; } = "";
        public string DownFileNoPoint { get; set; } = "";
        public string Page { get; set; } = "";
        public string ReadMyselfinfo { get; set; } = "";
        public string DownMyselfFile { get; set; } = "";
    }
}
