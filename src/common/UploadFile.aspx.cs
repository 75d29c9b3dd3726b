/*
 * Popup page that saves an uploaded file through B_UpLoadFile and writes the returned path into a
 * parent-window input chosen by ControlId, then closes the dialog. Page_Load only captures
 * ControlId; Button1_Click does the work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



public partial class common_UploadFile : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.TextBox FilePicPath;
    protected System.Web.UI.HtmlControls.HtmlInputFile File1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private D.BLL.B_UpLoadFile bllUpLoadFile = new D.BLL.B_UpLoadFile();
    protected string ControlId=string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();


        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            { }
        }




    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // FilePicPath holds two '|'-separated settings, e.g. "a|5" gives "a" and 5. Without a '|',
        // or with a non-integer second part, this handler throws.
        string[] _allField = FilePicPath.Text.Trim().Split(new char[] { '|' });



        string rootpath = bllUpLoadFile.GetUpLoadFile(File1, _allField[0], int.Parse(_allField[1]));

        // Single quotes in the path are backslash-escaped because the value sits in a
        // single-quoted script literal.
        Response.Write("<script>window.parent.ObriLin_$('" + HttpUtility.JavaScriptStringEncode(ControlId) + "').value='" + rootpath.Replace("'", "\\'") + "';frameElement.api.close();</script>");
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
}
