using System;

namespace D.Model
{
    /// <summary>
    /// 标签生成文件：把标签的输出写到网站中的文件（D_LabelToFile）
    /// </summary>
    public class M_LabelToFile
    {
        public int Id { get; set; }
        public int LabelId { get; set; }
        public string Name { get; set; } = "";
        public string FileName { get; set; } = "";
        public string FilePath { get; set; } = "";
        public string ExpandName { get; set; } = "";
        public string Encoding { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
