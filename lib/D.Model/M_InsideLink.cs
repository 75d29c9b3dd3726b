using System;

namespace D.Model
{
    /// <summary>
    /// 站内链接：保存信息时把 SourceWord 换成指向 URL 的链接，最多 ReplaceNum 次（D_InsideLink）
    /// </summary>
    public class M_InsideLink
    {
        public int Id { get; set; }
        public string SourceWord { get; set; } = "";
        public string Title { get; set; } = "";
        public string URL { get; set; } = "";
        public int Priority { get; set; }
        public int ReplaceNum { get; set; } = 1;
        public string OpenType { get; set; } = "_blank";
        public bool IsEnabled { get; set; } = true;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
