using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using D.Common;
using D.Model;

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

        /// <summary>
        /// 网站的上传目录（物理路径）：网站设置的 UploadFolderToPath，没有时为网站下的 UploadFolder
        /// </summary>
        internal static string UploadRoot(M_Site site)
        {
            if (!string.IsNullOrEmpty(site.UploadFolderToPath))
                return site.UploadFolderToPath;
            return HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/" + site.UploadFolder);
        }

        /// <summary>
        /// 上传文件的日期目录：yyyyMM/dd
        /// </summary>
        internal static string DatePath()
        {
            return DateTime.Now.ToString("yyyyMM") + "/" + DateTime.Now.ToString("dd");
        }

        /// <summary>
        /// 新文件名（不含扩展名）：网站设置自动命名时按时间取名，否则用原文件名（同名时加 _1、_2...）
        /// </summary>
        internal string NewFileName(M_Site site, string physicsPath, string fileName, string extension)
        {
            if (site.UploadAutoName)
                return Function.GetFileName();
            return GetFileName(physicsPath, Path.GetFileNameWithoutExtension(fileName).Replace(".", "_").Replace(";", "_"), extension, 0);
        }

        /// <summary>
        /// 目录 physicsPath 中不重名的文件名（不含扩展名）：name，已有时依次试 name_1、name_2...
        /// </summary>
        public string GetFileName(string physicsPath, string name, string extension, int num)
        {
            string newName = num == 0 ? name : name + "_" + num;
            if (File.Exists(Path.Combine(physicsPath, newName + extension)))
                return GetFileName(physicsPath, name, extension, num + 1);
            return newName;
        }

        /// <summary>
        /// 上传图片到上传目录的 folder/yyyyMM/dd 下，返回相对 folder 的路径（如 201212/10/xxx.jpg）。
        /// 按网站设置检查格式、按 maxSize（KB，0 不限）检查大小；newSize 时缩小（isBiLi 按 biLi 百分比，否则限制在 width×height 内），
        /// fastness 时缩放为固定的 width×height，waterMark 时加网站设置的水印；fileName 为空时按网站设置取名。出错时抛出带提示的异常
        /// </summary>
        public string GetUpLoadPicPath(HttpPostedFile file, string folder, bool waterMark, bool newSize, int width, int height, bool isBiLi, int biLi, bool fastness, int maxSize, string fileName)
        {
            if (file == null || file.FileName.Length == 0 || file.ContentLength == 0)
                throw new Exception("请选择需要上传的图片");
            M_Site site = new B_Site().GetModel();
            string extension = Path.GetExtension(file.FileName).ToLower();
            if (!IsType(site.UpLoadPic, extension))
                throw new Exception("上传文件格式只能够是" + site.UpLoadPic);
            if (maxSize > 0 && file.ContentLength > maxSize * 1024)
                throw new Exception("上传文件大小不能超过" + maxSize + "KB");
            string datePath = DatePath();
            string physicsPath = Path.Combine(UploadRoot(site), folder.Trim('/'), datePath);
            Directory.CreateDirectory(physicsPath);
            if (string.IsNullOrEmpty(fileName))
                fileName = NewFileName(site, physicsPath, file.FileName, extension);
            file.InputStream.Position = 0;
            using (Image img = Image.FromStream(file.InputStream))
                SavePic(img, Path.Combine(physicsPath, fileName + extension), site, waterMark, newSize, width, height, isBiLi, biLi, fastness);
            return datePath + "/" + fileName + extension;
        }

        /// <summary>
        /// 处理上传目录 folder 下已有的图片 picPath（参数同上），另存为同目录下的 fileName（为空时按网站设置取名），返回其相对 folder 的路径
        /// </summary>
        public string GetUpLoadPicPath(string picPath, string folder, bool waterMark, bool newSize, int width, int height, bool isBiLi, int biLi, bool fastness, string fileName)
        {
            M_Site site = new B_Site().GetModel();
            string physicsFile = Path.Combine(UploadRoot(site), folder.Trim('/'), picPath);
            string physicsPath = Path.GetDirectoryName(physicsFile);
            string extension = Path.GetExtension(picPath).ToLower();
            if (string.IsNullOrEmpty(fileName))
                fileName = NewFileName(site, physicsPath, picPath, extension);
            using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(physicsFile))))
                SavePic(img, Path.Combine(physicsPath, fileName + extension), site, waterMark, newSize, width, height, isBiLi, biLi, fastness);
            string dir = Path.GetDirectoryName(picPath).Replace('\\', '/');
            return (dir.Length > 0 ? dir + "/" : "") + fileName + extension;
        }

        /// <summary>
        /// 缩略图字段：按字段设置 SetSmall（"宽*高|宽*高..."）把上传目录 folder 下的图片 picPath 另存为各尺寸的缩略图 名称_宽x高.扩展名，
        /// FangShi=1 时居中裁剪为该尺寸，否则按比例缩小到该尺寸内
        /// </summary>
        public void FieldPicCut(string picPath, string folder, string content)
        {
            M_Site site = new B_Site().GetModel();
            string physicsFile = Path.Combine(UploadRoot(site), folder.Trim('/'), picPath);
            string setSmall = string.Empty, fangShi = string.Empty;
            foreach (string item in (content ?? string.Empty).Split(','))
            {
                if (item.StartsWith("SetSmall=")) setSmall = item.Substring(9);
                if (item.StartsWith("FangShi=")) fangShi = item.Substring(8);
            }
            using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(physicsFile))))
            {
                foreach (string size in setSmall.Split('|'))
                {
                    string[] wh = size.Split('*');
                    int w, h;
                    if (wh.Length != 2 || !int.TryParse(wh[0], out w) || !int.TryParse(wh[1], out h) || w <= 0 || h <= 0)
                        continue;
                    Rectangle src = new Rectangle(0, 0, img.Width, img.Height);
                    Size dest = NewSize(w, h, img.Width, img.Height);
                    if (fangShi == "1")
                    {
                        double scale = System.Math.Min((double)img.Width / w, (double)img.Height / h);
                        src = new Rectangle((int)(img.Width - w * scale) / 2, (int)(img.Height - h * scale) / 2, (int)(w * scale), (int)(h * scale));
                        dest = new Size(w, h);
                    }
                    string cutFile = Path.Combine(Path.GetDirectoryName(physicsFile), Path.GetFileNameWithoutExtension(physicsFile) + "_" + w + "x" + h + Path.GetExtension(physicsFile));
                    using (Bitmap bmp = new Bitmap(dest.Width, dest.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(img, new Rectangle(0, 0, dest.Width, dest.Height), src, GraphicsUnit.Pixel);
                        }
                        bmp.Save(cutFile, Format(cutFile));
                    }
                }
            }
        }

        /// <summary>
        /// 扩展名（如 .jpg）是否在 "jpg|gif|..."（或 ".jpg|.gif|..."）形式的格式列表中
        /// </summary>
        internal static bool IsType(string types, string extension)
        {
            return extension.Length > 1 && Array.Exists(types.ToLower().Split('|'), t => t.TrimStart('.') == extension.TrimStart('.'));
        }

        private static ImageFormat Format(string file)
        {
            switch (Path.GetExtension(file).ToLower())
            {
                case ".png": return ImageFormat.Png;
                case ".gif": return ImageFormat.Gif;
                case ".bmp": return ImageFormat.Bmp;
                default: return ImageFormat.Jpeg;
            }
        }

        /// <summary>
        /// 按尺寸设置缩放、按网站设置加水印后保存图片
        /// </summary>
        private void SavePic(Image img, string saveFile, M_Site site, bool waterMark, bool newSize, int width, int height, bool isBiLi, int biLi, bool fastness)
        {
            Size size = new Size(img.Width, img.Height);
            if (newSize && isBiLi && biLi > 0)
                size = new Size(System.Math.Max(1, img.Width * biLi / 100), System.Math.Max(1, img.Height * biLi / 100));
            else if (newSize && width > 0 && height > 0)
                size = NewSize(width, height, img.Width, img.Height);
            if (fastness && width > 0 && height > 0)
                size = new Size(width, height);
            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(img, 0, 0, size.Width, size.Height);
                    if (waterMark)
                        DrawWaterMark(g, size, site);
                }
                bmp.Save(saveFile, Format(saveFile));
            }
        }

        /// <summary>
        /// 水印：WaterMarkType 0 为文字（WaterMarkStr 及其字体、字号、颜色、粗体），1 为图片（网站下的 WaterMarkPath）；
        /// 透明度 WaterMarkLight（0-100），位置 WaterMarkPos 1-9（左上到右下）
        /// </summary>
        private void DrawWaterMark(Graphics g, Size size, M_Site site)
        {
            int alpha = System.Math.Max(0, System.Math.Min(100, site.WaterMarkLight)) * 255 / 100;
            int pos = site.WaterMarkPos < 1 || site.WaterMarkPos > 9 ? 9 : site.WaterMarkPos;
            if (site.WaterMarkType == 1)
            {
                string markFile = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/" + site.WaterMarkPath.TrimStart('/'));
                if (!File.Exists(markFile))
                    return;
                using (Image mark = Image.FromFile(markFile))
                {
                    ColorMatrix matrix = new ColorMatrix();
                    matrix.Matrix33 = alpha / 255f;
                    ImageAttributes attr = new ImageAttributes();
                    attr.SetColorMatrix(matrix);
                    Point p = MarkPoint(pos, size, new Size(mark.Width, mark.Height));
                    g.DrawImage(mark, new Rectangle(p, new Size(mark.Width, mark.Height)), 0, 0, mark.Width, mark.Height, GraphicsUnit.Pixel, attr);
                }
                return;
            }
            using (Font font = new Font(site.WaterMarkFontName, site.WaterMarkFontSize, site.WaterMarkIsBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
            using (Brush brush = new SolidBrush(Color.FromArgb(alpha, ColorTranslator.FromHtml(site.WaterMarkFontColor))))
            {
                SizeF text = g.MeasureString(site.WaterMarkStr, font);
                g.DrawString(site.WaterMarkStr, font, brush, MarkPoint(pos, size, text.ToSize()));
            }
        }

        private static Point MarkPoint(int pos, Size size, Size mark)
        {
            int col = (pos - 1) % 3, row = (pos - 1) / 3;
            int x = col == 0 ? 10 : col == 1 ? (size.Width - mark.Width) / 2 : size.Width - mark.Width - 10;
            int y = row == 0 ? 10 : row == 1 ? (size.Height - mark.Height) / 2 : size.Height - mark.Height - 10;
            return new Point(x, y);
        }

        /// <summary>
        /// 会员页面上传一个图片字段（fieldId）的图片：filePicPath 为 "目录|KB"，存到上传目录的 目录/yyyyMM/dd 下，
        /// 按字段的缩略图设置另存缩略图，返回相对目录的路径；没有选文件时为空
        /// </summary>
        public string UploadJianJiePic(HttpPostedFile file, int fieldId, string filePicPath)
        {
            return UploadJianJiePicToSuoLue(file, fieldId, filePicPath, string.Empty);
        }

        /// <summary>
        /// 同 UploadJianJiePic，fileName 为存成的文件名（不含扩展名，为空时按网站设置取名）
        /// </summary>
        public string UploadJianJiePicToSuoLue(HttpPostedFile file, int fieldId, string filePicPath, string fileName)
        {
            if (file == null || file.FileName.Length == 0)
                return string.Empty;
            string[] path = (filePicPath ?? "user|0").Split('|');
            int maxSize;
            int.TryParse(path.Length > 1 ? path[1] : "0", out maxSize);
            string picPath = GetUpLoadPicPath(file, path[0], false, false, 0, 0, false, 0, false, maxSize, fileName);
            M_Field field = new B_Field().GetModel(fieldId);
            if (field != null && (field.Content ?? "").Contains("SetSmall="))
                FieldPicCut(picPath, path[0], field.Content);
            return picPath;
        }
    }
}
