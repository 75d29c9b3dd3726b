/*
 * Lists every record from B_Mail in a repeater and deletes one when its row sends a "Del" command.
 * After the login check the list is bound on first load, and it is bound again after each row
 * command so the view matches the table.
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

public partial class admin_other_emaillist : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Repeater RepEmail;
    protected HtmlForm form1;
    private B_Admin bllAdmin = new B_Admin();
    private B_Mail bllmail = new B_Mail();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Bind();
        }
    }

    private void Bind()
    {
        // GetAll returns every record with no paging.
        RepEmail.DataSource = bllmail.GetAll();
        RepEmail.DataBind();
    }

    protected void RepEmail_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The command argument must be an integer id, or int.Parse throws before any delete.
        int did = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllmail.Delete(did);
                break;
            default:
                break;
        }
        // Rebinds after every command, including names the switch ignores.
        Bind();
    }
}
