/*
 * On every page load, calls the admin business object's ClearCookie, then sends the browser to the
 * exam login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.BLL;

public partial class admin_exam_logout : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.ClearCookie();
        // ClearCookie must come first, because Response.Redirect with only a URL ends the
        // response, so later code never runs.
        Response.Redirect("../exam/login.aspx");
    }
}
