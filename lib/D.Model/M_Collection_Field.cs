using System;

namespace D.Model
{
    /// <summary>
    /// 采集项目中一个字段的取值：SetValue 1 默认值，2 指定值 Value，3 按采集规则截取（D_Collection_Field）
    /// </summary>
    public class M_Collection_Field
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public int FieldId { get; set; }
        public int SetValue { get; set; } = 1;
        public string Value { get; set; } = "";
        public string BeginCode { get; set; } = "";
        public string EndCode { get; set; } = "";
        public string PublicFilter { get; set; } = "";
        public string PrivateFilter { get; set; } = "";
        public int PageType { get; set; }
        public string PageCodeUrlBegin { get; set; } = "";
        public string PageCodeUrlEnd { get; set; } = "";
        public string DesignatedUrl { get; set; } = "";
        public int ScopeBegin { get; set; }
        public int ScopeEnd { get; set; }
        public string UrlList { get; set; } = "";
        public string PaingBegin { get; set; } = "";
        public string PaingEnd { get; set; } = "";
        public string LinkBegin { get; set; } = "";
        public string LinkEnd { get; set; } = "";
    }
}
