/*
 * Lets an administrator view and change the user name and password of the SMS interface settings.
 * On first load, GetShow fills the text boxes with Base64-decoded values taken from c.getmodel().
 * Button1_Click Base64-encodes the trimmed entries, clears UserKey and passes the result to
 * c.setconfig. It then shows a confirmation with a link back to this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

public class admin_sms_1xinxicn_setconfig : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected TextBox txtUserName;
    protected TextBox txtPassWord;
    protected Button Button1;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.SMS.xinxicn.config c = new D.SMS.xinxicn.config();
    D.SMS.xinxicn.m_config m = new D.SMS.xinxicn.m_config();

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            // The page sits two folders below admin, so the skin and image paths start with
            // ../../.
            CssName.Attributes.Add("href", "../../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../images/p_go.gif";
            GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        m.UserName = D.Common.Function.EncodeBase64(txtUserName.Text.Trim());
        m.PassWord = D.Common.Function.EncodeBase64(txtPassWord.Text.Trim()); 
        // UserKey is written as empty on every save.
        m.UserKey = string.Empty;

        c.setconfig(m);
        D.Common.Function.AdminMsg(1, "<li>成功设置短信接口</li><li><a href='sms/1xinxicn/setconfig.aspx'>返回短信设置页面</a></li>");
    }

    private void GetShow()
    {
        m = c.getmodel();
        // When getmodel returns null, both boxes stay empty. Otherwise the decode undoes the
        // encoding applied in Button1_Click.
        if (m != null)
        {
            txtUserName.Text = D.Common.Function.DecodeBase64(m.UserName);
            txtPassWord.Text = D.Common.Function.DecodeBase64(m.PassWord); 
        }
    }
}
