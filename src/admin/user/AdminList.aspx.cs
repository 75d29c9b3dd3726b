/*
 * Lists administrators in a repeater and lets each one be deleted. Access is checked for "Admin"
 * on every request. The list binds on the first load and is rebound after every repeater command,
 * so a deletion shows at once. While binding, each row's HyperLink1 points to the permission-group
 * page only for administrators with custom power.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;
using D.Model;

public class admin_user_AdminList : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected ScriptManager ScriptManager1;
    protected Repeater RepAdminList;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    private B_Admin bllAdmin = new B_Admin();
    private M_Admin modelAdmin = new M_Admin();
    private B_PowerGroup bllPowerGroup = new B_PowerGroup();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllAdmin.CheckIsLogin("Admin");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            RepAdminListBind();
        }
    }
    private void RepAdminListBind()
    {
        RepAdminList.DataSource = this.bllAdmin.GetList();
        RepAdminList.DataBind();
    }
    /// <summary>
    /// Deleting an admin first removes the power group referenced by PowerId, which is skipped when
    /// it is 0, and then removes the admin itself.
    /// </summary>
    protected void RepAdminList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "delete":
                modelAdmin = bllAdmin.GetModel(Id);
                if (modelAdmin.PowerId != 0)
                {
                    bllPowerGroup.Delete(modelAdmin.PowerId);
                }
                bllAdmin.Delete(Id);
                break;
        }
        RepAdminListBind();
    }
    protected void RepAdminList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no data row, so only data items are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow Row = ((DataRowView)e.Item.DataItem).Row;

            // IsCustomPower is compared as lower-case text, so "True" and "true" both match.
            if (Row["IsCustomPower"].ToString().ToLower() == "true")
            {
                ((HyperLink)e.Item.FindControl("HyperLink1")).NavigateUrl = "PowerGroup.aspx?PowerId=" + Row["PowerId"].ToString();

            }
            else
            {
                ((HyperLink)e.Item.FindControl("HyperLink1")).Enabled = false;
            }
        }
    }
}
