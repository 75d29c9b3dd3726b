/*
 * Logs the user out by calling B_User.ClearCookie, then redirects to the application root path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Logout : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.ClearCookie();
        Response.Redirect(D.Common.Param.ApplicationRootPath + "/");
    }
}
