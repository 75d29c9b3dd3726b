/*
 * Writes a JavaScript document.write call that prints the total quantity in the cart cookie, or 0
 * when there is no cookie.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;

public partial class user_shop_shopnum2 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int num = 0;
        if (HttpContext.Current.Request.Cookies["ObriLinCart"] != null)
        {
            string cartText = Function.DesDecrypt(HttpContext.Current.Request.Cookies["ObriLinCart"].Value);
            if (cartText.Length > 0)
            {
                foreach (string cart in cartText.Split(','))
                {
                    // The decrypted text holds comma-separated entries whose fields are joined by
                    // '='. The field at index 3 is summed across entries, so entries with 2 and 3
                    // there give 5.
                    num += int.Parse(cart.Split('=')[3]);
                }
            }
        }
        Response.Write("document.write(\"" + num + "\")");
    }
}
