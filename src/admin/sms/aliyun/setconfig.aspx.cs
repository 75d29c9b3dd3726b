/*
 * Lets an admin view and change the SMS interface's account name and password. On first load,
 * GetShow reads the stored config and Base64-decodes both values into the text boxes.
 * Button1_Click Base64-encodes the trimmed input, clears UserKey and writes the model back through
 * config.setconfig.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;
using D.SMS.aliyun;


public partial class admin_sms_aliyun_setconfig : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private config c = new config();
    private m_config m = new m_config();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../images/p_go.gif";
            GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        m.UserName = Function.EncodeBase64(txtUserName.Text.Trim());
        m.PassWord = Function.EncodeBase64(txtPassWord.Text.Trim());
        // UserKey is written as empty on every save from this form.
        m.UserKey = string.Empty;
        c.setconfig(m);
        Function.AdminMsg(1, "<li>成功设置短信接口</li><li><a href='sms/aliyun/setconfig.aspx'>返回短信设置页面</a></li>");
    }

    private void GetShow()
    {
        m = c.getmodel();
        txtUserName.Text = Function.DecodeBase64(m.UserName);
        txtPassWord.Text = Function.DecodeBase64(m.PassWord);
    }
}
