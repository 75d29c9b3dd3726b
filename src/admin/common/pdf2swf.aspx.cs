/*
 * Takes an uploaded file, passes it through a conversion call, and writes script back to the
 * parent window. That script fills a field with the resulting path and closes the dialog. The id
 * of the field to fill comes from the query string on each load, so the click handler can use it.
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
public partial class admin_common_pdf2swf : System.Web.UI.Page
{
    B_UpLoadFile bllUpLoadFile = new D.BLL.B_UpLoadFile();
    protected string ControlId = string.Empty;
    B_2swf bll2swf = new B_2swf();
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore(); bllAdmin.CheckIsLogin();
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
        // The text must hold two parts split by '|', for example "a|2", where the second part
        // parses as an integer.
        string[] arrPath = strPath.Split('|');
        string filepath = bllUpLoadFile.GetUpLoadFile(File1, arrPath[0], int.Parse(arrPath[1]));

        string pathurl = bll2swf.pdf2swf(Server.MapPath("/" + Param.ApplicationRootPath), Function.GetUploadFolder(), arrPath[0], filepath);
        // The control id is JavaScript-encoded and single quotes in the path are escaped, so both
        // values stay inside their quoted script strings.
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + pathurl.Replace("'", @"\'") + "';frameElement.api.close();</script>");

    }


}
