/*
 * Receives one posted image per request from the uploader. It checks the admin against a cookie
 * string sent in the form, hands the original to B_UpLoadPic with watermark and thumbnail options
 * parsed from the field's settings, and builds a 100×100 letterboxed JPEG preview in memory. The
 * preview and its relative URL are wrapped in a B_SWF_Thumbnail and appended to
 * Session["file_info"], which the dialog page reads on save. On success the response body is the
 * relative URL. An exception inside the try block gives status 500 with a fixed message, and the
 * finally block ends the response after disposing the drawing objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admin_common_swfupload_upload : System.Web.UI.Page
{
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();  //站点信息
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_UpLoadPic bllUpLoadPic = new D.BLL.B_UpLoadPic();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.Model.M_Field modelField = new D.Model.M_Field();

    protected void Page_Load(object sender, EventArgs e)
    {

        #region
        string u_cookies = Request.Form["AdminCookies"];
        if (u_cookies.Length == 0)
        {
            Response.StatusCode = 500;
            Response.Write("An error occured");
            Response.End();
        }
        else
        {

            // The cookie string is split on '&' and then '='. The second pair carries the
            // encrypted, URL-encoded user name and the fourth pair the encrypted password; for
            // example, "a=..&n=X&b=..&p=Y" uses X and Y.
            string u_name = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt((u_cookies.Split('&')[1]).Split('=')[1]));
            string u_pwd = D.Common.Function.DesDecrypt((u_cookies.Split('&')[3]).Split('=')[1]);
            // A name-and-password lookup is the only check; a null model ends the request with
            // status 500 before any file is read.
            D.Model.M_Admin modelAdmin = bllAdmin.GetModel(u_name, u_pwd);

            if (modelAdmin == null)
            {
                Response.StatusCode = 500;
                Response.Write("An error occured");
                Response.End();
            }

        }
        #endregion

        modelSite = bllSite.GetModel();
       
        System.Drawing.Image img = null;
        System.Drawing.Image imgnew = null;
        Bitmap bitmap = null;
        Graphics graphics = null;
        MemoryStream ms = null;
        try
        {

            System.Web.HttpPostedFile Fileload = Request.Files["Filedata"];
            string filePicPath = Request.Form["FilePicPath"];

            // Files go under a year-month folder and then a day folder (yyyyMM/dd). The first
            // '|'-part of FilePicPath picks the subfolder beneath the site's upload folder.
            String savePath = DateTime.Now.ToString("yyyyMM") + "/" + DateTime.Now.ToString("dd");
            string physicsPath = System.Web.HttpContext.Current.Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + filePicPath.Split('|')[0] + "/" + savePath + "/");
            string extension = System.IO.Path.GetExtension(Fileload.FileName).ToLower();//获取文件扩展名
            string FileUrl = string.Empty;
            // With auto-naming on, a generated name is used. Otherwise B_UpLoadPic derives a name
            // for physicsPath from the original base name, with '.' and ';' replaced by '_'.
            if(modelSite.UploadAutoName)
                FileUrl = D.Common.Function.GetFileName();
            else
                FileUrl = bllUpLoadPic.GetFileName(physicsPath, System.IO.Path.GetFileNameWithoutExtension(Fileload.FileName).Replace(".", "_").Replace(";", "_"), extension, 0);//建立新的文件名

            if (!System.IO.Directory.Exists(physicsPath))
                System.IO.Directory.CreateDirectory(physicsPath);
            // FieldId selects the field whose Content string supplies the watermark and thumbnail
            // settings below.
            int fieldId = Int32.Parse(Request.Form["FieldId"]);

            // 获取模型
            modelField = bllField.GetModel(fieldId);

            // Decoding the upload as an image throws for non-image data, which the catch turns
            // into status 500.
            img = System.Drawing.Image.FromStream(Fileload.InputStream);
            int _oldwidth = img.Width;
            int _oldheight = img.Height;
            //缩略后的宽高

            int thumbWidth = 100;
            int thumbHeight = 100;

            //缩略的尺寸宽度和高度的比例
            float b = (float)thumbWidth / thumbHeight;
            //上传的图片宽度和高度的比例
            float b1 = (float)_oldwidth / _oldheight;

            int x1;
            int x2;

            // x1 is the drawn height and x2 the drawn width. A source taller than the square box
            // (b1 < b) fills the height: 400×800 gives b1 = 0.5, so x1 = 100 and x2 = 50.
            // Otherwise the width fills: 800×400 gives x1 = 50 and x2 = 100.
            if (b > b1)
            {
                x1 = thumbHeight;
                x2 = (int)System.Math.Floor(b1 * thumbHeight);
            }
            else
            {
                x1 = (int)System.Math.Floor(thumbWidth / b1);
                x2 = thumbWidth;
            }

            // Keeps both drawn sides within the 100×100 canvas.
            x2 = x2 > thumbWidth ? thumbWidth : x2;
            x1 = x1 > thumbHeight ? thumbHeight : x1;

            bitmap = new Bitmap(thumbWidth, thumbHeight);
            graphics = Graphics.FromImage(bitmap);
            // The canvas is filled black first, so the bars around the scaled image come out black
            // in the JPEG.
            graphics.FillRectangle(new SolidBrush(Color.Black), new Rectangle(0, 0, thumbWidth, thumbHeight));

            // Centers the scaled image; a 50-wide draw gives circleX = (100 - 50) / 2 = 25 and
            // circleY = 0.
            int circleX = (thumbWidth - x2) / 2;
            int circleY = (thumbHeight - x1) / 2;

            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            graphics.DrawImage(img, new Rectangle(circleX, circleY, x2, x1));
            ms = new MemoryStream();
            // The preview exists only in this stream; its buffer is handed to the thumbnail object
            // below.
            bitmap.Save(ms, ImageFormat.Jpeg);

            // The returned URL is the date folders plus the chosen name and lowercased extension,
            // for example "yyyyMM/dd/name.jpg". It leaves out the FilePicPath subfolder.
            string myUrl = savePath + "/" + FileUrl + extension;


            #region 图片文件处理
            bool Iswater = false;
            int watermarkWidth = 0;
            int watermarkHeight = 0;
            int watermarkPosition = 0;
            int thumbnailLocation = 0;
            bool waterFlags = false;
            bool watersFlags = false;

            bool thumbnails = false;

            // Content is a comma-separated list of key=value items read by position. Item 4 turns
            // watermarking on when its value is "1", items 6, 7 and 8 give watermark width, height
            // and position, and item 5 selects thumbnail handling. A parse failure keeps whatever
            // values were already set before it.
            if (modelField.Content.Length > 0)
            {
                string strSetting = modelField.Content;
                try
                {
                    string picClip = strSetting.Split(',')[4].Split('=')[1];
                    if (picClip == "1")
                    {
                        Iswater = true;
                    }

                    watermarkWidth = Int32.Parse(strSetting.Split(',')[6].Split('=')[1]);
                    watermarkHeight = Int32.Parse(strSetting.Split(',')[7].Split('=')[1]);
                    watermarkPosition = Int32.Parse(strSetting.Split(',')[8].Split('=')[1]);
                    thumbnailLocation = Int32.Parse(strSetting.Split(',')[5].Split('=')[1]);

                    // Value 1 sets waterFlags and thumbnails, 2 sets watersFlags and 3 sets only
                    // waterFlags; any other value leaves all three false.
                    switch (thumbnailLocation)
                    {
                        case 1:
                            waterFlags = true;
                            thumbnails = true;
                            break;
                        case 2:
                            watersFlags = true;
                            break;
                        case 3:
                            waterFlags = true;
                            break;
                    }
                }
                catch { }
            }
            #endregion

            // The original file goes to B_UpLoadPic with the parsed flags. The second '|'-part of
            // FilePicPath must parse as an integer, or the catch returns status 500.
            bllUpLoadPic.GetUpLoadPicPath(Fileload, filePicPath.Split('|')[0], Iswater, waterFlags, watermarkHeight, watermarkPosition, thumbnails, watermarkWidth, watersFlags, Int32.Parse(filePicPath.Split('|')[1]), FileUrl);


            D.BLL.B_SWF_Thumbnail swfThumbnail = new D.BLL.B_SWF_Thumbnail(myUrl, ms.GetBuffer(), Fileload);
            // The list is created on first use and shared with the dialog page's save handler, so
            // previews build up across requests until that page clears the session.
            List<D.BLL.B_SWF_Thumbnail> thumbnails2 = Session["file_info"] as List<D.BLL.B_SWF_Thumbnail>;
            if (thumbnails2 == null)
            {
                thumbnails2 = new List<D.BLL.B_SWF_Thumbnail>();
                Session["file_info"] = thumbnails2;
            }
            thumbnails2.Add(swfThumbnail);

            Response.StatusCode = 200;
            Response.Write(myUrl);
        }
        catch
        {
            Response.StatusCode = 500;
            Response.Write("An error occured");
            Response.End();
        }
        finally
        {
            if (bitmap != null)
              bitmap.Dispose();
            if (graphics != null)
             graphics.Dispose();
            if (img != null)
              img.Dispose();
            if (imgnew != null)
             imgnew.Dispose();
            if (ms != null)
              ms.Close();
          
            // Ends the response on every path, so nothing from the page markup follows the URL or
            // the error text.
            Response.End();
        }
        
    }
}
