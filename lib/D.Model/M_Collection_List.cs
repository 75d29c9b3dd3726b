using System;

namespace D.Model
{
    /// <summary>
    /// 采集项目的列表页规则，一个项目一行（D_Collection_List）
    /// </summary>
    public class M_Collection_List
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string ListBeginCode { get; set; } = "";
        public string ListEndCode { get; set; } = "";
        public string LinkBeginCode { get; set; } = "";
        public string LinkEndCode { get; set; } = "";
        public int PageType { get; set; }
        public string PageCodeUrlBegin { get; set; } = "";
        public string PageCodeUrlEnd { get; set; } = "";
        public string DesignatedUrl { get; set; } = "";
        public int ScopeBegin { get; set; }
        public int ScopeEnd { get; set; }
        public string UrlList { get; set; } = "";
        public string LinkOldCode { get; set; } = "";
        public string LinkNewCode { get; set; } = "";
    }
}
