/*
 * Calls B_Common.ClearCache2 only on the first request to the page; postbacks do nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using D.BLL;

public partial class admin_iframe_clearcache : System.Web.UI.Page
{
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
            bllCommon.ClearCache2();
    }
}
