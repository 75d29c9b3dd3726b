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
        // 去掉易混淆的 0 O 1 I L（网站设置的 VerCode 为空时用）
        private const string DefaultChars = "23456789ABCDEFGHJKMNPQRSTUVWXYZ";
        private static readonly Random Rnd = new Random();

        /// <summary>
        /// 网站设置（D_Site）中的验证码字符、位数、字体大小，缓存在 VerCode、VerCodeLength、VerCodeFontSize 中（B_Common 的 ClearVerCode*Cache 清除）
        /// </summary>
        private static object Setting(string name, object defaultValue)
        {
            object value = HttpRuntime.Cache[name];
            if (value == null)
            {
                try { value = D.Conn.SqlHelper.ExecuteScalar(System.Data.CommandType.Text, "SELECT TOP 1 [" + name + "] FROM [D_Site]"); }
                catch { }
                if (value == null || value == DBNull.Value || value.ToString().Length == 0 || value.ToString() == "0")
                    return defaultValue;
                HttpRuntime.Cache.Insert(name, value);
            }
            return value;
        }

        private static string Chars { get { return Setting("VerCode", DefaultChars).ToString(); } }

        private static int Length { get { return Convert.ToInt32(Setting("VerCodeLength", 4)); } }

        private static int FontSize { get { return Convert.ToInt32(Setting("VerCodeFontSize", 18)); } }

        /// <summary>
        /// 生成随机验证码
        /// </summary>
        public string CreateVerifyCode()
        {
            string chars = Chars;
            char[] code = new char[Length];
            lock (Rnd)
                for (int i = 0; i < code.Length; i++)
                    code[i] = chars[Rnd.Next(chars.Length)];
            return new string(code);
        }

        /// <summary>
        /// 把验证码画成 PNG 图片输出到页面
        /// </summary>
        public void CreateImageOnPage(string code, HttpContext context)
        {
            int size = FontSize, width = code.Length * (size + 4) + 16, height = size * 2;
            using (Bitmap image = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, size, FontStyle.Bold, GraphicsUnit.Pixel))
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
                        g.DrawString(code[i].ToString(), font, Brushes.Black, 8 + i * (size + 4), size / 3 + Rnd.Next(-2, 3));
                }
                image.Save(ms, ImageFormat.Png);
                context.Response.ClearContent();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
