/*
 * Calls B_Iframe.PowerIframe with 1 on every load, then points the CssName link at css.css inside
 * the skin folder that GetCssName returns.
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

public partial class admin_iframe_Left_1_4 : System.Web.UI.Page
{
    private B_Iframe bllIframe = new B_Iframe();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllIframe.PowerIframe(1);
        CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
    }
}
