using System;

namespace D.Model
{
    /// <summary>
    /// Excel 导入：把 Excel 工作表的行导入为模型的信息（D_Excel）
    /// </summary>
    public class M_Excel
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string ModelName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string Template { get; set; } = "";
        public string Sheet { get; set; } = "";
        public int ImportType { get; set; } = 1;
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
