using System;

namespace D.Model
{
    /// <summary>
    /// 样式（D_Style）
    /// </summary>
    public class M_Style
    {
        public int StyleId { get; set; }
        public string Name { get; set; } = "";
        public string TableName { get; set; } = "";
        public int ClassId { get; set; }
        public int UseType { get; set; }
        public string Html { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
