/*
 * Logs the admin out by clearing the login cookie, then redirects to the login page, which ends
 * this response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_logout : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.ClearCookie();
        Response.Redirect("Login.aspx");
    }
}
