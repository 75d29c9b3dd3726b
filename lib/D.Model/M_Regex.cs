using System;

namespace D.Model
{
    /// <summary>
    /// 验证用的正则表达式
    /// </summary>
    public class M_Regex
    {
        public int RegexId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
