using System;

namespace D.Model
{
    /// <summary>
    /// 会员中心的框架（D_UserIframe）：LeftUrl、RightUrl 为左栏和右栏的页面
    /// </summary>
    public class M_UserIframe
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string CssName { get; set; } = "";
        public int ParentId { get; set; }
        public string Template { get; set; } = "";
        public string Html { get; set; } = "";
        public string LeftUrl { get; set; } = "";
        public string RightUrl { get; set; } = "";
        public int Aspxcs { get; set; }
        public DateTime AddTime { get; set; } = DateTime.Now;
        public DateTime UpdateTime { get; set; } = DateTime.Now;
    }
}
