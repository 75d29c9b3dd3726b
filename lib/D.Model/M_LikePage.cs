using System;

namespace D.Model
{
    /// <summary>
    /// 类似页（LikePage.aspx 按其模板显示模型、栏目或内容）（D_LikePage）
    /// </summary>
    public class M_LikePage
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ModelId { get; set; }
        public int ColId { get; set; }
        public string Template { get; set; } = "";
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
