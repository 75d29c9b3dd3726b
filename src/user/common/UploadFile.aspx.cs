/*
 * Serves a popup page that uploads one file, writes the returned path into the parent-window input
 * named by the ControlId query value, and closes the dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Wuqi.Webdiyer;
using D.BLL;
using D.Model;

public partial class user_common_UploadFile : System.Web.UI.Page
{
    #region  变量
    B_UpLoadFile bllUpLoadFile = new B_UpLoadFile();
    protected string ControlId = string.Empty;
    B_User bllUser = new B_User();
    #endregion

    #region 页面加载代码
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string pathsizehz = FilePicPath.Text.Trim();

        // Expects folder|number; a missing or non-integer second part throws, and nothing here
        // catches it.
        string[] pathsizehzarr = pathsizehz.Split('|');
        string path = string.Empty;
        path = bllUpLoadFile.GetUpLoadFile(File1, pathsizehzarr[0], (int.Parse(pathsizehzarr[1])));
        // Single quotes in the path are backslash-escaped because the value sits inside a
        // single-quoted script string.
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + path.Replace("'", "\\'") + "';frameElement.api.close();</script>");
    }
    #endregion
}
