/*
 * Sends an admin who is already logged in to one of two entry points. Depending on a setting, it
 * either hands the request to a frame page chosen by the admin's power group, or it stays on this
 * page and sets the title from the site record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_Default : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_PowerGroup modelPowerGroup = new M_PowerGroup();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // Server.Transfer ends processing of this request, so the title lines below only run when
        // this branch is not taken. For example, IframeId 3 transfers to iframe/fashion_3.aspx.
        if (Function.GetAdminFengGe() == "2")
        {
            modelAdmin = bllAdmin.GetLoginModel();
            modelPowerGroup = bllPowerGroup.GetModel(modelAdmin.GroupId);
            Server.Transfer("iframe/fashion_" + modelPowerGroup.IframeId + ".aspx");
        }
        modelSite = bllSite.GetModel();
        Header.Title = modelSite.SiteName + " 管理后台";
    }
}
