/*
 * Writes the number of product kinds in the cart cookie as a JavaScript document.write statement.
 * It decrypts the cookie and counts the comma-separated entries, and writes 0 when there is no
 * cookie or the value is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;

public partial class user_shop_shopnum : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int ShopNum = 0;
        if (HttpContext.Current.Request.Cookies["ObriLinCart"] != null)
        {
            string Value = Function.DesDecrypt(HttpContext.Current.Request.Cookies["ObriLinCart"].Value);
            if (Value.Length > 0)
            {
                string Content = Value;
                // A decrypted value of "12,15,20" gives 3 entries.
                string[] SubContent = Content.Split(',');
                ShopNum = SubContent.Length;//商品种类
            }
        }
        Response.Write("document.write(\"" + ShopNum + "\")");
    }
}
