/*
 * On the first load only, sets the skin stylesheet link and writes a script block into LitScript
 * that calls the client-side history_show function; postbacks leave both untouched.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_iframe_Link : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            LitScript.Text = "<script>history_show();</script>";
        }
    }
}
