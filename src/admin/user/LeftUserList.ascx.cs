/*
 * Fills the RepUser repeater with every user model from B_UserModel.GetAll. This runs on each page
 * load, postbacks included, because Page_Load has no IsPostBack check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_user_LeftUserList : System.Web.UI.UserControl
{
    private D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();

    protected void Page_Load(object sender, EventArgs e)
    {
        UserModelBind();
    }
    private void UserModelBind()
    {
        this.RepUser.DataSource = this.bllUserModel.GetAll();
        this.RepUser.DataBind();
    }

}
