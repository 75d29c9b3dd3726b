/*
 * After the admin login check, writes the OpenUserDatabase setting, a line break, and then the
 * result of Param.GetUserDatabase as the page body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using OAuth.Library;
using OAuth.Library.Common;
using System.Web.Configuration;
using Newtonsoft.Json;

public partial class common_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        new D.BLL.B_Admin().CheckIsLogin();
        Response.Write(Param.OpenUserDatabase.ToString());
        Response.Write("<br>");
        Response.Write(Param.GetUserDatabase());
    }
}
