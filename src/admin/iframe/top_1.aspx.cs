/*
 * Calls PowerIframe(1), sets the skin stylesheet link, and registers three BLL types with AjaxPro
 * on every request. The registration lets client script on this page call those types'
 * AjaxPro-exposed methods.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using D.Common;
using D.BLL;

public partial class admin_iframe_top_1 : System.Web.UI.Page
{
    D.BLL.B_Iframe bllIframe = new D.BLL.B_Iframe();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllIframe.PowerIframe(1);
        CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Notandum));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.Shop.BLL.B_Common));
    }
}
