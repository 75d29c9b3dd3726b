using System;

namespace D.Model
{
    /// <summary>
    /// 全文检索设置（D_SiteLucene）
    /// </summary>
    public class M_SiteLucene
    {
        public int Id { get; set; }
        public string IndexPath { get; set; } = "App_Data/lucene";
        public string FilePath { get; set; } = "search";
        public string FileName { get; set; } = "search.aspx";
        public string Template { get; set; } = "search.html";
        public string CssName { get; set; } = "";
        public int PagerId { get; set; }
        public string ItemHtml { get; set; } = "";
        public int IsAspxcs { get; set; }
        public int PageSize { get; set; } = 20;
        public string InfoModel { get; set; } = "";
    }
}
