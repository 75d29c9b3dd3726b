/*
 * Binds every user model into a repeater on each load, postbacks included.
 */
using System;

public partial class admin_user_LeftUserGroupToFashion : System.Web.UI.UserControl
{
    D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();

    protected void Page_Load(object sender, EventArgs e)
    {
        UserModelBind();
    }

    private void UserModelBind()
    {
        RepUserModel.DataSource = bllUserModel.GetAll();
        RepUserModel.DataBind();
    }
}
