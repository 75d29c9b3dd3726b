using System;

namespace D.Model
{
    /// <summary>
    /// 广告位（D_AdZone）
    /// </summary>
    public class M_AdZone
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ClassId { get; set; }
        /// <summary>1 权重随机，2 权重优先，3 创建时间</summary>
        public int ShowType { get; set; } = 1;
        public bool IsEnabled { get; set; } = true;
        public string Memo { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
