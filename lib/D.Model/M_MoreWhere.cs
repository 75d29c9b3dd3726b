using System;

namespace D.Model
{
    /// <summary>
    /// 搜索的更多条件（D_MoreWhere）
    /// </summary>
    public class M_MoreWhere
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string ModelName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string SearchName { get; set; } = "";
        public string FieldValue { get; set; } = "";
        public string BuXian { get; set; } = "";
        public string MoRenHtml { get; set; } = "";
        public string XuanZhongHtml { get; set; } = "";
        public bool URLRewriter { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
