/*
 * After the login check, the page reads an optional Control query value and, on first load, links
 * the current skin stylesheet. The button turns the two radio list choices into a comment tag
 * string and writes out the dialog script that bllCommon builds from that tag.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_common_Comment : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    protected string Control = string.Empty;
    private D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Control"]))
        {
            try
            {
                Control = Request.QueryString["Control"];
            }
            catch
            {
            }
        }
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Both selected values go into the tag unquoted. For example, RadiShowType 1 and RadData 2
        // give {D_F_Relating#Comment(1,2)}.
        Response.Write(bllCommon.WinOpenLhgDialog("{D_F_Relating#Comment(" + RadiShowType.SelectedValue + "," + RadData.SelectedValue + ")}"));
    }
}
