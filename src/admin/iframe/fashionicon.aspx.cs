/*
 * Reads the ControlId query-string value into a protected field on each load, so the page markup
 * can emit it; a missing or empty value leaves the field as an empty string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
public partial class admin_iframe_fashionicon : System.Web.UI.Page
{
    protected string ControlId= string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
    }
}
