/*
 * Finishes a multi-image upload dialog. The page reads the parent control id from the query string
 * and clears the session on first load. On save it turns the thumbnail list that the upload
 * handler built up in Session["file_info"] into script that appends one option per image to the
 * parent window's list box. Because a first load clears the whole session, uploads must happen
 * after this page loads and before save is clicked.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admin_common_swfupload_default : System.Web.UI.Page
{
    /// <summary>
    /// Id of the parent window's list box; it stays empty if the query string has none, and it is
    /// script-encoded before being written out.
    /// </summary>
    protected string ControlId = string.Empty;
    protected int FieldId;

    protected TextBox FilePicPath;
    protected Button btnSave;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = Int32.Parse(Request.QueryString["FieldId"]);
            }
            catch
            { }
        }

        if (!this.Page.IsPostBack)
        {
            // Clears all session state, not just file_info, so each new dialog starts with an
            // empty upload list.
            Session.Clear();

        }
    }



    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (Session["file_info"] != null)
        {
            List<D.BLL.B_SWF_Thumbnail> thumbnails = Session["file_info"] as List<D.BLL.B_SWF_Thumbnail>;
            int location = 0;
            foreach (D.BLL.B_SWF_Thumbnail thumbnail in thumbnails)
            {
                // Each image becomes an option whose text and value are "name|path|"; for example,
                // ID "x/a.jpg" gives "a|x/a.jpg|". The option is appended at the current end of
                // the list.
                Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");var length = lst1.options.length;var len=length+1;var v = \"" + System.IO.Path.GetFileNameWithoutExtension(thumbnail.ID) + "|" + thumbnail.ID + "|\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[length] = new Option(v,v,true,true);</script>");

                location++;
            }

            // Once every option is added, the parent's ListBoxText is called for the control and
            // the dialog frame is closed; the session is then cleared.
            Response.Write("<script>window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");  
            Session.Clear();
        }
        else {
            Response.Write("ssss");
        }

    }
}
