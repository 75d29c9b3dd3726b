using System;

namespace D.Model
{
    /// <summary>
    /// 关键字（Tag）（D_Tag）
    /// </summary>
    public class M_Tag
    {
        public int TagId { get; set; }
        public string Name { get; set; } = "";
        public int Hits { get; set; }
        public DateTime LastUseTime { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
