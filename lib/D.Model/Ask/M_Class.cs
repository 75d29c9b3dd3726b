using System;

namespace D.Model.Ask
{
    /// <summary>
    /// 问答的分类（树，ParentId 为上级）：中文名 CnName、英文名 EnName（目录名）、图片、关键字、描述、点击、模板（D_Ask_Class）
    /// </summary>
    public class M_Class
    {
        public int ClassId { get; set; }
        public int ParentId { get; set; }
        public string CnName { get; set; } = "";
        public string EnName { get; set; } = "";
        public string Image { get; set; } = "";
        public string KeyWords { get; set; } = "";
        public string Description { get; set; } = "";
        public int Click { get; set; }
        public string Template { get; set; } = "";
        public string Template1 { get; set; } = "";
        public string Template2 { get; set; } = "";
        public string Template3 { get; set; } = "";
        public string Template4 { get; set; } = "";
        public string Template5 { get; set; } = "";
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
