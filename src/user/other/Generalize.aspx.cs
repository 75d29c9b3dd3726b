/*
 * Builds a referral page for the logged-in user. It loads the user, the site, the site-user
 * settings and the user's group, then on first load fills in a registration link that carries the
 * user's model and id. It also shows the invite and point values that the group grants. The group
 * lookup must come after the login model is read, because the group id comes from that model.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_Generalize : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    B_UserGroup bllUserGroup = new B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();

    D.Model.M_Site modelSite = new D.Model.M_Site();
    B_Site bllSite = new B_Site();

    B_SiteUser bllSiteUser = new B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();

        modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);

        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            // Example: a Domain value d with ModelId 2 and UserId 15 gives d +
            // "/user/reg.aspx?ModelId=2&UserId=15".
            this.txtGener.Text = modelSite.Domain + "/user/reg.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + modelUser.UserId;
            // GroupPower reads the "Invite" entry out of the group's GroupPower string, with 0
            // passed as the second argument. The result is shown in red, and the point line below
            // reads the "Point" entry the same way.
            LitInter.Text = "<font color=red>" + bllUserGroup.GroupPower("Invite", 0, modelUserGroup.GroupPower) + "</font>";
            LitPoint.Text = modelSiteUser.PointName + "：<font color=red>" + bllUserGroup.GroupPower("Point", 0, modelUserGroup.GroupPower) + "</font> " + modelSiteUser.PointUnit;
        }
    }
}
