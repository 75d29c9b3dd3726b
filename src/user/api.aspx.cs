/*
 * Hands the request's raw query string, with its leading '?', to B_Bbs.CallBackUrl on each load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_api : System.Web.UI.Page
{
    D.BLL.B_Bbs bllBbs = new D.BLL.B_Bbs();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllBbs.CallBackUrl(Request.Url.Query);
    }

}
