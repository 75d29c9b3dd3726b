/*
 * Writes the markup that B_Ad.CreateAdZone builds for the ad zone named by the Id query value,
 * with caching turned off.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;


public partial class common_picZone : System.Web.UI.Page
{
    B_Ad bllAd = new B_Ad();

    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or non-numeric Id leaves the field at 0, which is then passed to CreateAdZone.
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        Response.Cache.SetNoStore();
        Response.Write(bllAd.CreateAdZone(Id));
    }
}
