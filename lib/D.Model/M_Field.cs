using System;

namespace D.Model
{
    /// <summary>
    /// 模型字段（D_Field）
    /// </summary>
    public class M_Field
    {
        public int FieldId { get; set; }
        public string TableName { get; set; } = "";
        public string Name { get; set; } = "";
        public string Alias { get; set; } = "";
        public string Description { get; set; } = "";
        public string FieldData { get; set; } = "";
        public string DataType { get; set; } = "";
        public string Content { get; set; } = "";
        public bool IsNotNull { get; set; }
        public int RegexId { get; set; }
        public bool IsList { get; set; }
        public bool IsListSearch { get; set; }
        public bool IsOrder { get; set; }
        public bool IsUserInsert { get; set; } = true;
        public bool IsUserList { get; set; }
        public bool IsExcel { get; set; }
        public bool IsFilterWord { get; set; }
        public bool IsInsideLink { get; set; }
        public int FieldImage { get; set; }
        public int OrderId { get; set; }
        public DateTime AddDate { get; set; }
    }
}
