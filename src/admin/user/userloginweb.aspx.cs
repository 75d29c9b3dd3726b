/*
 * Generates the user login page from a chosen template. After the admin login check, Button1_Click
 * passes the template text to UserLogin.CreateUserLogin and reports success through AdminMsg.
 */
using D.BLL;
using D.Common;
using D.Garvanex;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_user_userloginweb : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{

    B_Admin bllAdmin = new B_Admin();
    UserLogin userlogin = new UserLogin();
    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin();

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string temp = txtTemplate.Text;
        // An empty template name is reported through AdminMsg with code 0. The text is passed on
        // as typed, without trimming.
        if (temp.Length == 0) Function.AdminMsg(0, "<li>请选择登录模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li");
        userlogin.CreateUserLogin(temp);
        Function.AdminMsg(1, "<li>成功生成用户登录界面</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
}
