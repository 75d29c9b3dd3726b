/*
 * Dialog page for choosing one uploaded file. After the login check it reads the parent control id
 * from the query string and sets the skin stylesheet. On submit it writes the path of the last
 * entry in Session["file_info2"] into the parent window's field, closes the dialog and clears the
 * session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admin_common_swfupload_uploadsoft : System.Web.UI.Page
{
    protected string ControlId = string.Empty;
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    protected HtmlLink CssName;
    protected TextBox FilePicPath;
    protected Button Button1;
    protected HtmlForm form1;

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
            catch
            { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Session["file_info2"] != null)
        {
            List<D.BLL.B_SWF_Thumbnail> thumbnails = Session["file_info2"] as List<D.BLL.B_SWF_Thumbnail>;
            int location = 0;
            string value = string.Empty;
            foreach (D.BLL.B_SWF_Thumbnail thumbnail in thumbnails)
            {
                // Each pass overwrites value, so only the last entry's path is used when several
                // files were uploaded.
                value = thumbnail.ID;

                location++;
            }

            // Single quotes in the path are escaped because the value sits inside a single-quoted
            // script string.
            Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + value.Replace("'", "\\'") + "';frameElement.api.close();</script>");

            Session.Clear();
        }
        else
        {
            Response.Write("文件上传错误！");
        }

    }
}
