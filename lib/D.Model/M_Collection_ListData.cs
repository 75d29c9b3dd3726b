using System;

namespace D.Model
{
    /// <summary>
    /// 采集列表数据：列表页的每一行按间隔符分成若干列，写入模型的字段（D_Collection_ListData）
    /// </summary>
    public class M_Collection_ListData
    {
        public int ItemId { get; set; }
        public string Name { get; set; } = "";
        public int ModelId { get; set; }
        public string ModelName { get; set; } = "";
        public string WebSite { get; set; } = "";
        public string Url { get; set; } = "";
        public int ClassId { get; set; }
        public string CodeType { get; set; } = "UTF-8";
        public bool IsCreate { get; set; }
        public string ColId { get; set; } = "";
        public int OrderId { get; set; }
        public string Content { get; set; } = "";
        public string ListBeginCode { get; set; } = "";
        public string ListEndCode { get; set; } = "";
        public string RowBeginCode { get; set; } = "";
        public string RowEndCode { get; set; } = "";
        public string JianGeCode { get; set; } = "";
        public int PageType { get; set; }
        public string PageCodeUrlBegin { get; set; } = "";
        public string PageCodeUrlEnd { get; set; } = "";
        public string DesignatedUrl { get; set; } = "";
        public int ScopeBegin { get; set; }
        public int ScopeEnd { get; set; }
        public string UrlList { get; set; } = "";
        public string FieldContent { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int IsRepeat { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
