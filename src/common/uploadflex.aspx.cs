/*
 * Handles an upload. FilePicPath carries two '|'-separated values, and Button1_Click saves File1
 * with them, writes the saved name, converts that file through B_2swf.pdf2swf and writes the
 * resulting name too.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using D.Common;
using D.BLL;
using D.Model;
using D.DBUtility;
using ObriLin.COM;

public partial class common_uploadflex : System.Web.UI.Page
{
    B_UpLoadFile bllUpLoadFile = new B_UpLoadFile();
    protected string ControlId = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; }
            catch { }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string strAstr = FilePicPath.Text.Trim();
        string[] newStr = strAstr.Split(new char[] { '|' });
        // A value without '|' makes newStr[1] throw, and a non-numeric second part makes
        // Convert.ToInt32 throw.
        string Iname = bllUpLoadFile.GetUpLoadFile(File1, newStr[0], Convert.ToInt32(newStr[1]));
        Response.Write(Iname);
        B_2swf bll2swf = new B_2swf();
        string swfname = bll2swf.pdf2swf(Server.MapPath("/" + Param.ApplicationRootPath), Function.GetUploadFolder(), newStr[0], Iname);
        // Both names are written to the same response with no separator between them.
        Response.Write(swfname);
    }
}
