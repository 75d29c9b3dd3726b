/*
 * Serves an uploaded thumbnail image from the session. The id query value is matched against the
 * B_SWF_Thumbnail list stored under Session "file_info", and the first entry whose ID equals it is
 * written out as JPEG bytes. A missing id, a missing session list or no match each end the
 * response with a 404 "Not Found".
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

/// <summary>
///缩略图处理程序
/// </summary>
public partial class admin_common_swfupload_thumbnail : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string id = Request.QueryString["id"];
        if (id == null)
        {
            Response.StatusCode = 404;
            Response.Write("Not Found");
            Response.End();
            return;
        }
        // The as cast gives null both when the key is absent and when it holds another type, so
        // either case gets the 404.
        List<B_SWF_Thumbnail> imageList = Session["file_info"] as List<B_SWF_Thumbnail>;
        if (imageList == null)
        {
            Response.StatusCode = 404;
            Response.Write("Not Found");
            Response.End();
            return;
        }
        foreach (B_SWF_Thumbnail img in imageList)
        {
            // The comparison is exact and case-sensitive, and the first match wins if IDs repeat.
            if (img.ID == id)
            {
                Response.ContentType = "image/jpeg";
                Response.BinaryWrite(img.Data);
                Response.End();
                return;
            }
        }
        Response.StatusCode = 404;
        Response.Write("Not Found");
        Response.End();
    }
}
