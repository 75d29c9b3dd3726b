using System;

namespace D.Model
{
    /// <summary>
    /// 后台登录 IP 限制（D_AdminIpLimit）：ClassId 1 黑名单，2 白名单；Ip 可用 * 通配，如 192.168.1.*
    /// </summary>
    public class M_AdminIpLimit
    {
        public int Id { get; set; }
        public int ClassId { get; set; }
        public string Ip { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
