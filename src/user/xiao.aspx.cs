/*
 * Writes the echoStr query value back as the response body, or an empty body when the value is
 * absent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_xiao : System.Web.UI.Page
{
    private string echostr = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {

        // 微信入口验证
        if (!String.IsNullOrEmpty(Request.QueryString["echoStr"]))
        {
            try
            {
                echostr = Request.QueryString["echoStr"];
            }
            catch
            {
            }
        }
        // HTML-encoding changes characters such as < or &, so only values without them come back
        // unchanged.
        Response.Write(HttpUtility.HtmlEncode(echostr));
    }

}
