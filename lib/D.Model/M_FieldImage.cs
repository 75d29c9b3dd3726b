using System;

namespace D.Model
{
    /// <summary>
    /// 字段图片（把字段的值画成图片的样式）（D_FieldImage）
    /// </summary>
    public class M_FieldImage
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int Width { get; set; } = 60;
        public int Height { get; set; } = 20;
        public string FontName { get; set; } = "Arial";
        public int FontSize { get; set; } = 12;
        public bool FontBold { get; set; }
        public string FontColor { get; set; } = "#000000";
        public string BgColor { get; set; } = "#FFFFFF";
        public bool IsBorder { get; set; }
        public string BorderColor { get; set; } = "#000000";
        public int FontXY { get; set; }
        public bool Pen { get; set; }
        public int PenNum { get; set; }
        public bool RandomColor { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
