/*
 * Accepts files posted for non-image uploads. After the same cookie-based admin check as the image
 * handler, it saves every non-empty posted file under a yy-MM-dd folder beneath the path from
 * B_SWF_FileHelper. Each saved file is recorded in Session["file_info2"], which the file-picking
 * dialog reads on submit. Files keep their client file name, so the same name uploaded on the same
 * day targets the same path.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing.Drawing2D;

public class admin_common_swfupload_uploadFile : System.Web.UI.Page
{
    private D.BLL.B_SWF_FileHelper bllswf = new D.BLL.B_SWF_FileHelper();
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    protected HtmlForm form1;


    protected void Page_Load(object sender, EventArgs e)
    {

        // Turns off caching so every upload post reaches the server.
        Response.CacheControl = "no-cache";
        string path = bllswf.GetUploadPath();

        //检查cookies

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

            string u_name = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt((u_cookies.Split('&')[1]).Split('=')[1]));
            string u_pwd = D.Common.Function.DesDecrypt((u_cookies.Split('&')[3]).Split('=')[1]);
            D.Model.M_Admin modelAdmin = bllAdmin.GetModel(u_name, u_pwd);

            if (modelAdmin == null)
            {
                Response.StatusCode = 500;
                Response.Write("An error occured");
                Response.End();
            }

        }
        #endregion

        DateTime now = DateTime.Now;
        // The folder name is two-digit year, month and day joined by '-'.
        string datePath = now.ToString("yy-MM-dd");

        string physicsPath = path + "\\" + datePath;
        if (Page.Request.Files.Count > 0)
        {
            try
            {
                for (int i = 0; i < Page.Request.Files.Count; i++)
                {
                    System.Web.HttpPostedFile uploadFile = Page.Request.Files[i];
                    // Zero-length entries are skipped, so empty file inputs add nothing to the
                    // folder or the list.
                    if (uploadFile.ContentLength > 0)
                    {
                        if (!System.IO.Directory.Exists(physicsPath))
                            System.IO.Directory.CreateDirectory(physicsPath);
                        string extension = System.IO.Path.GetExtension(uploadFile.FileName);
                        string newFileName = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + extension;
                        string saveFilename =uploadFile.FileName;
                        uploadFile.SaveAs(string.Format("{0}\\{1}", physicsPath, saveFilename));
                        List<D.BLL.B_SWF_Thumbnail> files = Session["file_info2"] as List<D.BLL.B_SWF_Thumbnail>;
                        if (files == null)
                        {
                            files = new List<D.BLL.B_SWF_Thumbnail>();
                            Session["file_info2"] = files;
                        }
                        // Records the relative path "datePath/name" with no preview bytes, unlike
                        // the image handler.
                        files.Add(new D.BLL.B_SWF_Thumbnail(datePath + "/" + saveFilename, null, uploadFile));
                    }
                }
            }
            catch (Exception exc)
            {
                // A failure writes the exception text into the response and skips any remaining
                // files. The status code is left unchanged.
                Response.Write("Message" + exc.ToString());
            }
        }

    }


}
