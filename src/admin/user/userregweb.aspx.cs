/*
 * Admin page that generates the user registration page from a chosen template. After the login
 * check, Button1_Click requires a template path and passes it to UserReg.CreateUserReg, then
 * reports success through Function.AdminMsg.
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
using D.Model;
using D.Garvanex;


public partial class admin_user_userregweb : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();//实例化管理员类
    D.Garvanex.UserReg userreg=new D.Garvanex.UserReg();//定义用户注册界面生成类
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
        string Template = txtTemplate.Text;
        // Only an empty value is rejected; the text is not trimmed, so text made only of spaces is
        // passed on unchanged.
        if (Template.Length==0)
        {
            Function.AdminMsg(0, "<li>请选择注册模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        userreg.CreateUserReg(Template);//生成用户注册界面
        Function.AdminMsg(1, "<li>成功生成用户注册界面</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");       
    }
}
