/*
 * Lists the administrator IP limit rules in a repeater and deletes one when its row sends a "Del"
 * command. The page shows nothing unless bllAdmin.CheckIsLogin("AdminIpLimit") allows it, and that
 * check runs on every request, postbacks included. The list is bound once on first load and bound
 * again after each row command, so the grid always shows the rows as they stand after the delete.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_other_AdminIpLimitList : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected ScriptManager ScriptManager1;
    protected Repeater RepAdminIpLimit;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;
    B_Admin bllAdmin = new B_Admin();
    B_AdminIpLimit bllAdminIpLimit = new B_AdminIpLimit();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("AdminIpLimit");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Bind();
        }
    }

    private void Bind()
    {
        // GetAll returns every rule with no paging or filter, so the repeater shows the whole
        // table at once.
        RepAdminIpLimit.DataSource = bllAdminIpLimit.GetAll();
        RepAdminIpLimit.DataBind();
    }

    protected void RepAdminIpLimit_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // The command argument must be an integer id, or int.Parse throws before any delete.
        int did = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllAdminIpLimit.Delete(did);
                break;
        }
        // Rebinds after every command, including names not handled by the switch.
        Bind();
    }

    /// <summary>
    /// Turns a rule's class id string into its label: "1" is the blacklist and "2" is the
    /// whitelist. Any other value, including null, falls to the default and gives an empty string.
    /// </summary>
    public string GetClass(string ClassId)
    {
        switch (ClassId)
        {
            case "1":
                return "黑名单";
            case "2":
                return "白名单";
            default:
                return string.Empty;
        }
    }
}
