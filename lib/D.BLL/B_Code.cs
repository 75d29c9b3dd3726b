using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Web;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 把字符按 M_Code 的样式画成图片（字段图片、验证码）
    /// </summary>
    public class B_Code
    {
        private static readonly Random Rnd = new Random();

        /// <summary>
        /// "#RRGGBB" 或颜色名转为颜色，无法识别时为黑色
        /// </summary>
        public Color ToColor(string color)
        {
            try
            {
                return ColorTranslator.FromHtml((color ?? string.Empty).Trim());
            }
            catch
            {
                return Color.Black;
            }
        }

        public Color GetRandomColor()
        {
            lock (Rnd)
                return Color.FromArgb(Rnd.Next(200), Rnd.Next(200), Rnd.Next(200));
        }

        /// <summary>
        /// 从 code.chars 中随机取 length 个连起来
        /// </summary>
        public string GetRandomNumberString(M_Code code, int length)
        {
            StringBuilder sb = new StringBuilder();
            if (code.chars.Length > 0)
                lock (Rnd)
                    for (int i = 0; i < length; i++)
                        sb.Append(code.chars[Rnd.Next(code.chars.Length)]);
            return sb.ToString();
        }

        /// <summary>
        /// 把 text 按样式画成 PNG 输出到页面：宽高为 letterWidth、letterHeight，背景、边框、干扰线、字体、颜色、起点 FontXY
        /// </summary>
        public void CreateImage(M_Code code, string text, HttpContext context)
        {
            int width = Math.Max(1, code.letterWidth), height = Math.Max(1, code.letterHeight);
            using (Bitmap image = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(code.fonts.Length > 0 && code.fonts[0].Length > 0 ? code.fonts[0] : "Arial", Math.Max(1, code.FontSize), code.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(code.BgColor);
                if (code.Pen)
                    lock (Rnd)
                        for (int i = 0; i < code.PenNum; i++)
                            using (Pen pen = new Pen(code.RandomColor ? GetRandomColor() : code.FontColor))
                                g.DrawLine(pen, Rnd.Next(width), Rnd.Next(height), Rnd.Next(width), Rnd.Next(height));
                using (Brush brush = new SolidBrush(code.FontColor))
                    g.DrawString(text ?? string.Empty, font, brush, code.FontXY, code.FontXY);
                if (code.IsBorder)
                    using (Pen pen = new Pen(code.BorderColor))
                        g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
                image.Save(ms, ImageFormat.Png);
                context.Response.ClearContent();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
