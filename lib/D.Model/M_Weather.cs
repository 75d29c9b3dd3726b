using System;

namespace D.Model
{
    /// <summary>
    /// 天气（D_Weather）：一个城市的天气框 HTML（D_Weather）
    /// </summary>
    public class M_Weather
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Html { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
