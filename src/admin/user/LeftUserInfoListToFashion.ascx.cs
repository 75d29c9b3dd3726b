/*
 * Binds every record from B_UserModel.GetAll to the RepUser repeater on each page load, postbacks
 * included, with no filtering.
 */
using D.BLL;
using D.Common;
using System;
using System.Data.SqlTypes;
using System.Web.UI.WebControls;

public partial class admin_user_LeftUserInfoListToFashion : System.Web.UI.UserControl
{
    private B_UserModel bllUserModel = new B_UserModel();


    protected void Page_Load(object sender, EventArgs e) => UserModelBind();

    private void UserModelBind()
    {
        RepUser.DataSource = bllUserModel.GetAll();
        RepUser.DataBind();
    }
}
