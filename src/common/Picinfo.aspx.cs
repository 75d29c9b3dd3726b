/*
 * Renders a preview for the image named by the imgurl query value, chosen by the upload query
 * value. Mode 1 reads a file on the server and emits a script call carrying its path and pixel
 * size. Modes 2 and 3 emit an img tag pointing at imgurl. Any other mode renders nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class common_picinfo : System.Web.UI.Page
{
    string imgurl = string.Empty;
    string upload = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Stops the browser and proxies from storing the response.
        Response.Cache.SetNoStore();
        if (!string.IsNullOrEmpty(Request.QueryString["imgurl"]))
        {
            try
            {
                imgurl = Request.QueryString["imgurl"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["upload"]))
        {
            try
            {
                upload = Request.QueryString["upload"];
            }
            catch { }
        }
        // An empty or unlisted upload value matches no case, so Literal1 stays empty.
        switch (upload)
        {
            case "1":
                System.Drawing.Image img;
                try
                {
                    // GetFullPath resolves ".." segments before the prefix test, and the appended
                    // separator makes a sibling folder like "uploads2" fail against "uploads"; the
                    // throw lands in the catch's message.
                    if (!System.IO.Path.GetFullPath(imgurl).StartsWith(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + D.Common.Function.GetUploadFolder()) + System.IO.Path.DirectorySeparatorChar))
                        throw new System.IO.FileNotFoundException(imgurl);
                    img = System.Drawing.Image.FromFile(imgurl.Replace("\\", "\\\\"));
                    Literal1.Text = "<script>PreviewImg(\"" + imgurl.Replace("\\", "\\\\\\\\") + "\",'" + img.Width.ToString() + "','" + img.Height.ToString() + "')</script>";
                }
                catch
                {
                    Response.Write("浏览图像出错");
                }
                break;
            case "2":
            case "3":
                try
                {
                    // HtmlAttributeEncode stops a quote in imgurl from closing the src attribute.
                    Literal1.Text = "<img src=\"" + HttpUtility.HtmlAttributeEncode(imgurl) + "\" style=\"align:absmiddle\" onload=\"DrawImage(this);\" align=\"absmiddle\" >";

                }
                catch
                {
                    Response.Write("不能预览的文件格式");
                }
                break;
        }
    }
}
