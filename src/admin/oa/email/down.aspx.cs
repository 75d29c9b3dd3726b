/*
 * Sends a logged-in admin a file from the oa folder under the upload folder. The query string
 * gives a path relative to that folder and a display name; the path is mapped to disk, checked to
 * stay inside the folder, then passed to B_DownLoadFile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_oa_email_down : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();

    /// <summary>
    /// Holds the relative query path until it is replaced by the mapped absolute path.
    /// </summary>
    string filePath = string.Empty;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["filePath"]))
        {
            try
            {
                filePath = Request.QueryString["filePath"];
            }
            catch
            {
            }
        }

        B_DownLoadFile bllDownLoadFile = new B_DownLoadFile();

        string fileName = string.Empty;

        if (!string.IsNullOrEmpty(Request.QueryString["fileName"]))
        {
            try
            {
                fileName = Function.UrlDecode(Request.QueryString["fileName"]);
            }
            catch
            {
            }
        }
        if (filePath.Length == 0) Function.AdminMsg(0, "<li>文件不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        filePath = Server.MapPath(Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/oa/" + filePath);
        // GetFullPath collapses "..", so "../x.doc" resolves outside oa and fails this prefix
        // test; the trailing separator stops a sibling folder such as "oa2" from matching.
        if (!Path.GetFullPath(filePath).StartsWith(Server.MapPath(Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/oa") + Path.DirectorySeparatorChar)) Function.AdminMsg(0, "<li>文件不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Download name is the decoded fileName plus the stored file's extension, e.g. "report"
        // with "a1.doc" gives "report.doc".
        bllDownLoadFile.DownLoad(filePath, fileName + Path.GetExtension(filePath));
    }
}
