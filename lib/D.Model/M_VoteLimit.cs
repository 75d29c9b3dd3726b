using System;

namespace D.Model
{
    /// <summary>
    /// 投票限制方案（D_VoteLimit）
    /// </summary>
    public class M_VoteLimit
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public bool IsUnlockTime { get; set; } = false;
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool IsGuest { get; set; } = true;
        public int Type { get; set; } = 1;
        public string GroupIdStr { get; set; } = "";
        public bool IsReset { get; set; } = false;
        public int Minutes { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
