// Stand-in for ThoughtWorks.QRCode.Codec.Data (its image classes): draws a QR module matrix as a Bitmap.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace ThoughtWorks.QRCode.Codec.Data
{
    internal static class QRCodeImage
    {
        /// <summary>黑色模块、白色底，每个模块 scale×scale 像素（矩阵已含四周空白区）</summary>
        public static Bitmap Draw(List<BitArray> matrix, int scale)
        {
            int size = matrix.Count * scale;
            Bitmap bmp = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int y = 0; y < matrix.Count; y++)
                    for (int x = 0; x < matrix[y].Count; x++)
                        if (matrix[y][x]) g.FillRectangle(Brushes.Black, x * scale, y * scale, scale, scale);
            }
            return bmp;
        }
    }
}
