/*
 * User control that fills the RepUser repeater with every user model returned by
 * B_UserModel.GetAll. It binds on every load, postbacks included, so the list reflects current
 * data each time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Pager;
using D.Model;

public partial class admin_user_LeftUserInfoList : System.Web.UI.UserControl
{
    private B_UserModel bllUserModel = new B_UserModel();//实例化用户模型信息类

    protected void Page_Load(object sender, EventArgs e)
    {
        UserModelBind();
    }

    private void UserModelBind()
    {
        RepUser.DataSource = bllUserModel.GetAll();
        RepUser.DataBind();
    }
}
