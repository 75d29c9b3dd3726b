/*
 * Admin page that sends a text message. Page_Load checks the admin login and, on first load only,
 * sets the skin stylesheet and button image. The button sends the trimmed phone number and the
 * content as typed, then shows a success message linking back here.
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
using D.Common;

public partial class admin_sms_send : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private D.SMS.sms bllsms = new D.SMS.sms();
    protected void Page_Load(object sender, EventArgs e)
    {
        this.bllAdmin.CheckIsLogin();

        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllsms.Send(this.txtTel.Text.Trim(), this.txtContent.Text, "");
        Function.AdminMsg(1, "<li>成功发送短信</li><li><a href='sms/send.aspx'>继续发送短信</a></li>");
    }
}
