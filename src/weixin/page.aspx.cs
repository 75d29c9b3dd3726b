/*
 * Serves a single page by id. It first runs the WeiXin helper's login check with the full request
 * URL, then writes the generated page HTML for the Id query value. Id stays 0 when that value is
 * missing or not an integer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.OA.BLL;
using D.OA.Model;
using D.OAuth.WeiXin;
using D.OAuth;
using D.BLL;
using D.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using D.Common;

public partial class weixin_page : System.Web.UI.Page
{
    D.BLL.B_SinglePage bllSinglePage = new D.BLL.B_SinglePage();

    private int Id;

    D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();

    protected void Page_Load(object sender, EventArgs e)
    {
        h.ExistsLogin(Request.Url.ToString());

        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }

        Response.Write(bllSinglePage.GetCreateSinglePage(Id));
    }

}
