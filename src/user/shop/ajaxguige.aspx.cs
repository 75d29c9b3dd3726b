/*
 * Returns an HTML fragment for an asynchronous request. The guige and guigecontent query values go
 * to B_Specifications.GetHtml, and its result is written as the whole response.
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
using D.Model;
using Wuqi.Webdiyer;
public partial class user_shop_ajaxguige : System.Web.UI.Page
{
    B_Specifications bllSpecifications = new B_Specifications();
    /// <summary>
    /// Both fields default to empty strings, so GetHtml never receives null from this page.
    /// </summary>
    string guige = string.Empty;
    string guigecontent = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["guige"]))
        {
            try
            {
                guige = Request.QueryString["guige"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["guigecontent"]))
        {
            try
            {
                guigecontent = Request.QueryString["guigecontent"];
            }
            catch { }
        }
        Response.Write(bllSpecifications.GetHtml(guige, guigecontent));
    }
}
