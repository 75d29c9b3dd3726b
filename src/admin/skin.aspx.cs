/*
 * Stores the admin's display choices in cookies and sends the browser back to Default.aspx. A
 * non-empty skin query value goes into the CssName cookie for one year, and a non-zero integer
 * fengge value goes into a second cookie.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;

    public partial class admin_skin : System.Web.UI.Page
    {
        string skin = "";
        /// <summary>
        /// fengge starts at 0, and a missing or non-numeric value leaves it there. Zero means the
        /// second cookie is not written.
        /// </summary>
        int fengge;
		protected void Page_Load(object sender, EventArgs e)
		{
            if (!string.IsNullOrEmpty(Request.QueryString["skin"]))
            {
                try
                {
                    skin = Request.QueryString["skin"];
                }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["fengge"]))
            {
                try
                {
                    fengge = int.Parse(Request.QueryString["fengge"]);
                }
                catch { }
            }
            if (skin.Length > 0)
            {
                Response.Cookies["CssName"].Value = skin;
                Response.Cookies["CssName"].Expires = DateTime.Now.AddYears(1);
            }
            if (fengge != 0)
            {
                // No Expires is set on this cookie, so it is a session cookie that ends when the
                // browser closes.
                Response.Cookies["ObriLinAdminFengGe"].Value = fengge.ToString();
            }
            // The cookies set above travel with this redirect response, and Response.Redirect ends
            // the current response.
            Response.Redirect("Default.aspx");
		}

    }
