using System;

namespace D.Model
{
    /// <summary>
    /// 广告（D_Ad），ParentId 为所属广告位
    /// </summary>
    public class M_Ad
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; } = "";
        public int ShowType { get; set; } = 1;
        public int Priority { get; set; }
        public bool IsTimeLimit { get; set; } = false;
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int Auditing { get; set; } = 2;
        public int ShowNum { get; set; }
        public int Click { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
