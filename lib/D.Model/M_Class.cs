using System;

namespace D.Model
{
    /// <summary>
    /// 分类（样式、标签等的分类，Type 为类别）（D_Class）
    /// </summary>
    public class M_Class
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; } = "";
        public string Type { get; set; } = "";
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
            public string Content { get; set; } = "";
}
}
