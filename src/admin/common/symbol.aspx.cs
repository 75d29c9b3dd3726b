/*
 * Serves a small helper page for logged-in admins. Each response is marked as not to be stored,
 * and on first load the page gets the current skin's stylesheet and a fixed image.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_common_symbol : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Common bllCommon = new B_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            // The path starts with ../ because this page sits one folder below the admin root; a
            // skin named "blue" gives ../css/skin/blue/css.css.
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }
}
