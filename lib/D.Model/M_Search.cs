using System;

namespace D.Model
{
    /// <summary>
    /// 模型搜索（查询结果页）（D_Search）
    /// </summary>
    public class M_Search
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string ModelName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string FileName { get; set; } = "";
        public string FilePath { get; set; } = "";
        public string Template { get; set; } = "";
        public int Column { get; set; } = 1;
        public string Method { get; set; } = "get";
        public string Direction { get; set; } = "Horizontal";
        public string Layout { get; set; } = "Repeater";
        public string CssName { get; set; } = "";
        public string HeaderHtml { get; set; } = "";
        public string HeaderStyle { get; set; } = "";
        public string ItemHtml { get; set; } = "";
        public string ItemStyle { get; set; } = "";
        public string FormHtml { get; set; } = "";
        public int PagerId { get; set; }
        public int Aspxcs { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
