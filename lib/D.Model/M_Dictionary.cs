using System;

namespace D.Model
{
    /// <summary>
    /// 数据字典（D_Dictionary）
    /// </summary>
    public class M_Dictionary
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Text { get; set; } = "";
        public string Value { get; set; } = "";
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
