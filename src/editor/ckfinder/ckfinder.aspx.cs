/*
 * On first load, a visitor with no logged-in admin model is redirected to the site root; postbacks
 * skip this check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class editor_ckfinder_ckfinder : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            modelAdmin = bllAdmin.GetLoginModel();
            if (modelAdmin == null)
            {
                Response.Redirect("/");
                Response.End();
            }
        }
    }
}
