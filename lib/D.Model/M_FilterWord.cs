using System;

namespace D.Model
{
    /// <summary>
    /// 字符过滤：保存信息时把 SourceWord 替换为 TargetWord，Priority 大的先替换（D_FilterWord）
    /// </summary>
    public class M_FilterWord
    {
        public int Id { get; set; }
        public string SourceWord { get; set; } = "";
        public string TargetWord { get; set; } = "";
        public int Priority { get; set; }
        public bool IsEnabled { get; set; } = true;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
