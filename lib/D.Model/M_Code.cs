using System.Drawing;

namespace D.Model
{
    /// <summary>
    /// 画成图片的字符（验证码、字段图片）的样式
    /// </summary>
    public class M_Code
    {
        public int letterWidth { get; set; } = 60;
        public int letterHeight { get; set; } = 20;
        public int letterCount { get; set; } = 4;
        public string[] fonts { get; set; } = { "Arial" };
        public string[] chars { get; set; } = { };
        public Color BgColor { get; set; } = Color.White;
        public bool Bold { get; set; }
        public Color FontColor { get; set; } = Color.Black;
        public int FontSize { get; set; } = 12;
        /// <summary>
        /// 字符的起点（x 与 y 同为此值）
        /// </summary>
        public int FontXY { get; set; }
        /// <summary>
        /// 是否画干扰线，条数为 PenNum
        /// </summary>
        public bool Pen { get; set; }
        public int PenNum { get; set; }
        public bool RandomColor { get; set; }
        public bool IsBorder { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
    }
}
