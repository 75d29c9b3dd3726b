/*
 * Shows the logged-in user's memos returned by B_Notandum.Maturity for the UserId field, and lets
 * each one be deleted. The list binds on first load and again after every repeater command, so a
 * deleted row disappears at once.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_NotandumMaturity : System.Web.UI.Page
{
    B_Notandum bllNotandum = new B_Notandum();

    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            NotandumMaturityBind();
        }
    }

    #region 绑定临近到期的备忘
    private void NotandumMaturityBind()
    {
        // The column name and the user's id are passed to Maturity; which entries count as due is
        // decided there, not on this page.
        RepNotandumMaturity.DataSource = bllNotandum.Maturity("UserId", modelUser.UserId);
        RepNotandumMaturity.DataBind();
    }
    #endregion

    #region 操作
    protected void RepNotandumMaturity_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The row id is parsed before the command name is checked, so every command on this
        // repeater needs a numeric argument.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllNotandum.Delete(Id);
                break;
        }

        NotandumMaturityBind();
    }
    #endregion
}
