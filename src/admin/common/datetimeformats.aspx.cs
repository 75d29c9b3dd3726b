/*
 * Lists every string that DateTime.GetDateTimeFormats returns for the current time, each one
 * labelled with its index in the returned array.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;

public partial class admin_common_datetimeformats : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            DateTime t = DateTime.Now;
            // The returned array follows the server's current culture, so both the indexes and the
            // sample strings differ between cultures.
            string[] list = t.GetDateTimeFormats();
            sb.AppendLine("<table cellpadding=\"2\">");
            for (int i = 0; i < list.Length; i++)
            {
                sb.AppendLine("<tr><td>Index值为【" + i + "】时返回：" + list[i] + "</td></tr>");
            }
            sb.Append("</table>");
            Literal1.Text = sb.ToString();
        }
    }
}
