/*
 * Writes the ad zone markup built by B_Ad.CreateAdZone for the query-string Id, with response
 * storage disabled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;

public partial class common_adZone : System.Web.UI.Page
{
    /// <summary>
    /// 初始化类型
    /// </summary>
    private int Id;
    private B_Ad bllAd = new B_Ad();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or non-numeric Id leaves the field at 0, which is still passed to
                // CreateAdZone.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }

        Response.Cache.SetNoStore();
        Response.Write(bllAd.CreateAdZone(Id));
    }
}
