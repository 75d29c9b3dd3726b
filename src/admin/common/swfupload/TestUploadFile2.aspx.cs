/*
 * Page class with an empty load handler; it only exposes the form control to its markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admin_common_swfupload_TestUploadFile2 : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
