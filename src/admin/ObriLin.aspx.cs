/*
 * Fills the top frame of the admin frameset. It reads the logged-in admin, finds the power group
 * that governs them, and, if the group's frame record exists, points the frame at the matching top
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_ObriLin : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_PowerGroup modelPowerGroup = new M_PowerGroup();
    B_Iframe bllIframe = new B_Iframe();
    M_Iframe modelIframe = new M_Iframe();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();

        int GroupId = modelAdmin.GroupId;
        // Admins flagged with custom powers are looked up by their PowerId rather than by the
        // group they belong to.
        if (modelAdmin.IsCustomPower == true) { GroupId = modelAdmin.PowerId; }
        modelPowerGroup = bllPowerGroup.GetModel(GroupId);
        if (modelPowerGroup != null)
        {
            int IframeId = modelPowerGroup.IframeId;
            modelIframe = bllIframe.GetModel(IframeId);
            // The src attribute is only overwritten when both the power group and the frame record
            // are found; otherwise the frame keeps whatever the markup gave it.
            if (modelIframe != null)
            {
                topFrame.Attributes.Add("src", "iframe/top_" + IframeId + ".aspx");
            }
        }
    }
}
