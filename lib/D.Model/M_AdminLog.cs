using System;

namespace D.Model
{
    /// <summary>
    /// 管理员日志（D_AdminLog）
    /// </summary>
    public class M_AdminLog
    {
        public int Id { get; set; }
        public int AdminId { get; set; }
        public string UserName { get; set; } = "";
        /// <summary>
        /// login、update、create、other ...
        /// </summary>
        public string LogType { get; set; } = "";
        public string Content { get; set; } = "";
        public string Ip { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
