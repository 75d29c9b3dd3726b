/*
 * Uploads one file, writes the returned name into a control on the parent page and closes the
 * dialog. Button1_Click splits FilePicPath as "path|size", parses the size as an int and hands
 * both, with File1, to B_UpLoadFile.GetUpLoadFile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.BLL;
using D.Common;

public partial class admin_common_UploadFile : System.Web.UI.Page
{
    B_UpLoadFile bllUpLoadFile = new B_UpLoadFile();
    protected string ControlId = string.Empty;
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string strFilePath = FilePicPath.Text.Trim();
        string[] strPicListStr = strFilePath.Split('|');
        string strFileName = bllUpLoadFile.GetUpLoadFile(File1, strPicListStr[0],int.Parse(strPicListStr[1]));
        // Single quotes in the file name are escaped because the value sits in a single-quoted
        // script string.
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + strFileName.Replace("'", "\\'") + "';frameElement.api.close();</script>");
    }
}
