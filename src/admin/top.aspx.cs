/*
 * Sets up the admin top bar for logged-in users. It links the current skin's stylesheet and
 * registers three business types with AjaxPro so that their Ajax methods can be called from the
 * page's script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_top : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        CssName.Attributes.Add("href", "css/skin/" + Function.GetCssName() + "/css.css");
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Notandum));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Common));
        // The shop's B_Common has the same name as D.BLL.B_Common, so it is registered by its
        // fully qualified name.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.Shop.BLL.B_Common));
    }
}
