/*
 * On first load, fetches the site settings through B_Site and uses the site name followed by the
 * terms-of-service suffix as both the page title and the LitAgree text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Agreement : System.Web.UI.Page
{
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();
            this.Page.Title = LitAgree.Text = modelSite.SiteName + "服务条款";
        }
    }
}
