/*
 * Serves a dialog that uploads one file and appends a "name|path" option to a list box on the
 * parent window. Page_Load takes the target control id from the query string. Button1_Click saves
 * the posted file through B_UpLoadFile and picks a display name. It then writes scripts that add
 * the option, refresh the parent through ListBoxText and close the frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Model;
using ObriLin.COM;
using AjaxControlToolkit;
public partial class admin_common_BatchUploadSoft : System.Web.UI.Page
{
    protected string ControlId = string.Empty;
    B_Admin bllAdmin = new B_Admin();
    B_UpLoadFile bllUpLoadFile = new D.BLL.B_UpLoadFile();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }

        }

        if (!Page.IsPostBack)
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strPath = FilePicPath.Text.Trim();
        // FilePicPath must hold "folder|number", and the second part is parsed as an int. Text
        // without a '|', or with a non-numeric second part, throws here.
        string[] arrPath = strPath.Split('|');
        string filepath = bllUpLoadFile.GetUpLoadFile(File1, arrPath[0], int.Parse(arrPath[1]));
        string filename = txtName.Text.Trim();
        // A blank name box falls back to the file name sent by the browser.
        if (filename.Length == 0)
            filename = File1.PostedFile.FileName;
        Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");var length = lst1.options.length;var len=length+1;var v = \"" + HttpUtility.JavaScriptStringEncode(filename + "|" + filepath) + "\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[length] = new Option(v,v,true,true);</script>");
        Response.Write("<script>window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");

    }


}
