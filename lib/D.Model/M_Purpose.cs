using System;

namespace D.Model
{
    /// <summary>
    /// 广告特效（D_Purpose）：生成到 Page 的 JS 文件（D_Purpose）
    /// </summary>
    public class M_Purpose
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Pic { get; set; } = "";
        public string Image { get; set; } = "";
        public string Page { get; set; } = "";
        public string jsCode { get; set; } = "";
        public string htmlCode { get; set; } = "";
        public string Encoding { get; set; } = "utf-8";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
