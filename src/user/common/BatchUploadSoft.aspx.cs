/*
 * Serves a popup page where a logged-in user uploads one file, and the stored path, paired with a
 * typed name, is appended as a selected option to a list box in the parent window. On submit, the
 * folder and number split from FilePicPath are passed with File1 to the file upload logic. A
 * second script then refreshes the parent's list text and closes the dialog.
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

public partial class user_common_BatchUploadSoft : System.Web.UI.Page
{
    #region  变量
    protected string ControlId = string.Empty;
    B_User bllUser = new B_User();
    B_UpLoadFile bllUpLoadFile = new B_UpLoadFile();
    #endregion

    #region 页面加载代码
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllUser.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/css.css");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string pathsizehz = FilePicPath.Text.Trim();

        // Index 0 is the target folder and index 1 must parse as an integer; otherwise the click
        // throws, since nothing here catches the exception.
        string[] pathsizehzarr = pathsizehz.Split('|');
        string path = string.Empty;
        path = bllUpLoadFile.GetUpLoadFile(File1, pathsizehzarr[0], (int.Parse(pathsizehzarr[1])));
        Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) +
                    "\");var length = lst1.options.length;var len=length+1;var v = \"" + HttpUtility.JavaScriptStringEncode(this.txtName.Text.Trim() + "|" + path) + "\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[length] = new Option(v,v,true,true);</script>");
        Response.Write("<script>window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");
    }
    #endregion
}
