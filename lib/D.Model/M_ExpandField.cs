using System;

namespace D.Model
{
    /// <summary>
    /// 栏目扩展字段：Content 为字段类型的设置（名=值，逗号分开）
    /// </summary>
    public class M_ExpandField
    {
        public int FieldId { get; set; }
        public int ColId { get; set; }
        public string Alias { get; set; }
        public string Description { get; set; }
        public bool IsNotNull { get; set; }
        public int RegexId { get; set; }
        public string FieldData { get; set; }
        public string Content { get; set; }
        public DateTime AddDate { get; set; }
    }
}
