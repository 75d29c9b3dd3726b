/*
 * Stores the SMS interface credentials. The first request reads the saved config through getmodel
 * and shows the user name, password and key Base64-decoded. Submit trims and Base64-encodes the
 * three values into the m_config and saves it with setconfig.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;

public partial class admin_sms_qixinsantong_setconfig : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.SMS.qixinsantong.config c = new D.SMS.qixinsantong.config();
    private D.SMS.qixinsantong.m_config m = new D.SMS.qixinsantong.m_config();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!Page.IsPostBack)
        {
            // The stylesheet path is built from the skin name returned by Function.GetCssName.
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../../images/p_go.gif";
            GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Values are stored Base64-encoded and GetShow decodes them, so saving and showing must
        // use this same encoding pair.
        m.UserName = Function.EncodeBase64(txtUserName.Text.Trim());
        m.PassWord = Function.EncodeBase64(txtPassWord.Text.Trim());
        m.UserKey = Function.EncodeBase64(txtUserKey.Text.Trim());
		
        c.setconfig(m);

        Function.AdminMsg(1, "<li>成功设置短信接口</li><li><a href='sms/qixinsantong/setconfig.aspx'>返回短信设置页面</a></li>");
    }

    #region 自定义函数
    /// <summary>
    /// 页面一开始的显示信息
    /// </summary>
    private void GetShow()
    {
        // Replaces the field's empty model with the saved one before its values are decoded into
        // the text boxes.
        m = c.getmodel();

        txtUserName.Text = Function.DecodeBase64(m.UserName);
        txtPassWord.Text = Function.DecodeBase64(m.PassWord);
        txtUserKey.Text = Function.DecodeBase64(m.UserKey);
    }

    #endregion


}
