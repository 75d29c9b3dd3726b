using System;

namespace D.Model
{
    /// <summary>
    /// 会员公告（D_Notice）：State 1 草稿，2 待审核，3 终审通过；Priority 越大越靠前
    /// </summary>
    public class M_Notice
    {
        public int Id { get; set; }
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public string PicPath { get; set; } = "";
        public string PicPath2 { get; set; } = "";
        public string AddUser { get; set; } = "";
        public int State { get; set; } = 3;
        public int Priority { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
