/*
 * Binds every user model returned by B_UserModel.GetAll to the RepUserModel repeater, on every
 * load, postbacks included.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_user_LeftUserGroup : System.Web.UI.UserControl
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
