using System;

namespace D.Model
{
    /// <summary>
    /// 单页（D_SinglePage）：按模板 Template 生成到网站下的 FilePath/FileName.ExpandName（手机版用 MobileTemplate，生成到 mobile/ 下）；
    /// IsOutUrl 时为外部链接 OutUrl
    /// </summary>
    public class M_SinglePage
    {
        public int Id { get; set; }
        public int ClassId { get; set; }
        public string Title { get; set; } = "";
        public string EnName { get; set; } = "";
        public string FilePath { get; set; } = "";
        public string FileName { get; set; } = "";
        public string ExpandName { get; set; } = "html";
        public string Template { get; set; } = "";
        public string MobileTemplate { get; set; } = "";
        public string Content { get; set; } = "";
        public int OrderId { get; set; }
        public bool IsOutUrl { get; set; }
        public string OutUrl { get; set; } = "";
        public int Click { get; set; }
        public string Keywords { get; set; } = "";
        public string Description { get; set; } = "";
        public string Image { get; set; } = "";
        public string Memo { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
