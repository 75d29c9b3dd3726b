using System;

namespace D.Model
{
    /// <summary>
    /// 模板方案（D_TemplateProgram）
    /// </summary>
    public class M_TemplateProgram
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string FolderName { get; set; } = "";
        public string Image { get; set; } = "";
        public string Content { get; set; } = "";
        public bool IsUse { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
