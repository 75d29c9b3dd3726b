/*
 * WeChat home page: after calling h.ExistsLogin with the request URL, it writes the index page
 * from CreateIndexPage, called with a null first argument and flags false, false, true, straight
 * into the response.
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
using D.Model;

public partial class weixin_default : System.Web.UI.Page
{
    D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();
    B_Create bllCreate = new B_Create();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        h.ExistsLogin(Request.Url.ToString());
        Response.Write(bllCreate.CreateIndexPage(null, false, false, true));
    }
}
