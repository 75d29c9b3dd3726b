using System.Drawing;

namespace D.BLL
{
    /// <summary>
    /// 上传图片
    /// </summary>
    public class B_UpLoadPic
    {
        /// <summary>
        /// 缩略图尺寸：按比例缩小到不超过 maxWidth×maxHeight，小图保持原尺寸
        /// </summary>
        public static Size NewSize(int maxWidth, int maxHeight, int width, int height)
        {
            if (width <= maxWidth && height <= maxHeight)
                return new Size(width, height);
            double scale = System.Math.Min((double)maxWidth / width, (double)maxHeight / height);
            return new Size(System.Math.Max(1, (int)(width * scale)), System.Math.Max(1, (int)(height * scale)));
        }
    }
}
