/*
 * Lists power groups and handles deleting them. The list is filtered to rows with AdminId 0, which
 * leaves out the per-admin groups that SetAdmin creates with AdminId set to the admin's key. Each
 * delete command rebinds the list.
 */
using D.BLL;
using D.Common;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_user_PowerGroupList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    B_Admin bllAdmin = new B_Admin();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("PowerGroup");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            RepPowerGroupListBind();
        }
    }

    private void RepPowerGroupListBind()
    {
        DataTable dt = new DataTable();
        dt = bllPowerGroup.GetAll();
        DataView dv = new DataView(dt);
       dv.RowFilter = "AdminId=0";
        RepPowerGroupList.DataSource = dv;
        RepPowerGroupList.DataBind();
    }
    protected void RepPowerGroupList_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must be the row's PowerId as integer text. It is parsed before the
        // command name is checked, so an argument that is not a number throws even for other
        // commands.
        int PowerId = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllPowerGroup.Delete(PowerId);
                break;
            default:
                break;
        }
        RepPowerGroupListBind();
    }

    protected void RepPowerGroupList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only Item and AlternatingItem rows carry a DataRowView, so header and footer rows are
        // skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // The group with PowerId 1 keeps its delete button but disabled. Every other row asks
            // for confirmation in the browser before posting the delete.
            if (dr["PowerId"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("lnkDelete")).Enabled = false;
            }
            else
            {
                ((LinkButton)e.Item.FindControl("lnkDelete")).OnClientClick = "return confirm('您确定要移除该条记录吗?')";
            }
        }

    }
}
