using System;

namespace D.Model
{
    /// <summary>
    /// 信息 IP 限制规则：属于某分类的 IP（可用 * 通配，多个用逗号分开）（D_InfoIpLimit）
    /// </summary>
    public class M_InfoIpLimit
    {
        public int Id { get; set; }
        public int ClassId { get; set; }
        public string Ip { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
