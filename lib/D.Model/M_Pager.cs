using System;

namespace D.Model
{
    /// <summary>
    /// 分页样式：各部分为“显示☂隐藏”两种 HTML（D_Pager）
    /// </summary>
    public class M_Pager
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string FirstPage { get; set; } = "";
        public string PrevPage { get; set; } = "";
        public string PageNum { get; set; } = "";
        public string NextPage { get; set; } = "";
        public string LastPage { get; set; } = "";
        public string TatalPage { get; set; } = "";
        public string TatalCount { get; set; } = "";
        public string PageSize { get; set; } = "";
        public string Html { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
