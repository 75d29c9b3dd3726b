using System;

namespace D.Model
{
    /// <summary>
    /// VS free 标签（D_VSLabel），Name 形如 {D_VS_名称}。LinkType 1 为静态内容（Content），2 为绑定数据源（DataSourceId）的控件
    /// （Control：repeater、datalist、dropdownlist、radiobuttonlist、treeview），Value 为控件的显示参数（CssName=...,Numeric=...,...）
    /// </summary>
    public class M_VSLabel
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ClassId { get; set; }
        public int LinkType { get; set; } = 1;
        public string OutUrl { get; set; } = "";
        public bool IsHtml { get; set; }
        public string Content { get; set; } = "";
        public int DataSourceId { get; set; }
        public string Control { get; set; } = "";
        public string ControlId { get; set; } = "";
        public bool IsDefault { get; set; } = true;
        public bool IsPage { get; set; }
        public int PageSize { get; set; } = 10;
        public string HeaderHtml { get; set; } = "";
        public string ItemHtml { get; set; } = "";
        public string TextField { get; set; } = "";
        public string ValueField { get; set; } = "";
        public string Template { get; set; } = "";
        public bool IsGarvanex { get; set; }
        public string GarvanexHtml { get; set; } = "";
        public string Value { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
