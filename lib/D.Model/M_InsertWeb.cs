using System;

namespace D.Model
{
    /// <summary>
    /// 模型的录入界面（D_InsertWeb）
    /// </summary>
    public class M_InsertWeb
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string ModelName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string Alias { get; set; } = "";
        public string Html { get; set; } = "";
        public string Template { get; set; } = "";
        public bool IsDefault { get; set; }
        public int IsUse { get; set; } = 1;
        public bool IsEnabled { get; set; } = true;
        public bool IsSystem { get; set; }
        public bool IsGuest { get; set; }
        public int Aspxcs { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
