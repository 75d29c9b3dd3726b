using System;

namespace D.Model
{
    /// <summary>
    /// 专题（D_Special）
    /// </summary>
    public class M_Special
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string CnName { get; set; } = "";
        public string EnName { get; set; } = "";
        public string Image { get; set; } = "";
        public string Tips { get; set; } = "";
        public string Memo { get; set; } = "";
        public string Keywords { get; set; } = "";
        public string Description { get; set; } = "";
        public string ExpandName { get; set; } = "";
        public int SaveDir { get; set; }
        public string Template { get; set; } = "";
        public bool CreatePage { get; set; } = true;
        public int ExpandField1 { get; set; }
        public int ExpandField2 { get; set; }
        public string ExpandField3 { get; set; } = "";
        public string ExpandField4 { get; set; } = "";
        public string ExpandField5 { get; set; } = "";
        public int OrderId { get; set; }
        public int Click { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
