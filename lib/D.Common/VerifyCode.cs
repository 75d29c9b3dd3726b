using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace D.Common
{
    /// <summary>
    /// 验证码：随机字符和它的图片（Inc_VerifyCode.aspx）
    /// </summary>
    public class VerifyCode
    {
        // 去掉易混淆的 0 O 1 I L
        private const string Chars = "23456789ABCDEFGHJKMNPQRSTUVWXYZ";
        private static readonly Random Rnd = new Random();

        // 验证码长度
        private const int Length = 4;

        /// <summary>
        /// 生成随机验证码
        /// </summary>
        public string CreateVerifyCode()
        {
            char[] code = new char[Length];
            lock (Rnd)
                for (int i = 0; i < Length; i++)
                    code[i] = Chars[Rnd.Next(Chars.Length)];
            return new string(code);
        }

        /// <summary>
        /// 把验证码画成 PNG 图片输出到页面
        /// </summary>
        public void CreateImageOnPage(string code, HttpContext context)
        {
            int width = code.Length * 22 + 16, height = 36;
            using (Bitmap image = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold, GraphicsUnit.Pixel))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                lock (Rnd)
                {
                    // 少量干扰线和噪点
                    using (Pen pen = new Pen(Color.FromArgb(220, 220, 220)))
                        for (int i = 0; i < 3; i++)
                            g.DrawLine(pen, Rnd.Next(width), Rnd.Next(height), Rnd.Next(width), Rnd.Next(height));
                    for (int i = 0; i < 30; i++)
                        image.SetPixel(Rnd.Next(width), Rnd.Next(height), Color.FromArgb(200, 200, 200));
                    for (int i = 0; i < code.Length; i++)
                        g.DrawString(code[i].ToString(), font, Brushes.Black, 8 + i * 22, 6 + Rnd.Next(-2, 3));
                }
                image.Save(ms, ImageFormat.Png);
                context.Response.ClearContent();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
