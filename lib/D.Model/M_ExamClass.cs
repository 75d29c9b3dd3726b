using System;

namespace D.Model
{
    /// <summary>
    /// 试卷分类（D_ExamClass）：SaveDir 生成目录方式，IsCreate 是否生成分类页
    /// </summary>
    public class M_ExamClass
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string CnName { get; set; } = "";
        public string EnName { get; set; } = "";
        public string Image { get; set; } = "";
        public string KeyWords { get; set; } = "";
        public string Description { get; set; } = "";
        public string Template { get; set; } = "";
        public string MobileTemplate { get; set; } = "";
        public bool IsCreate { get; set; }
        public int SaveDir { get; set; }
        public string ExpandName { get; set; } = "";
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
