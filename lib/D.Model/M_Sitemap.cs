using System;

namespace D.Model
{
    /// <summary>
    /// Sitemap（D_Sitemap）
    /// </summary>
    public class M_Sitemap
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string TableName { get; set; } = "";
        public int InfoNum { get; set; } = 100;
        public string Type { get; set; } = "google";
        public string XML { get; set; } = "";
        public string FileName { get; set; } = "";
        public string Path { get; set; } = "";
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
