using System;

namespace D.Model
{
    /// <summary>
    /// 信息 IP 限制的分类：Type 1 黑名单 2 白名单（D_InfoIpClass）
    /// </summary>
    public class M_InfoIpClass
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int Type { get; set; } = 1;
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
