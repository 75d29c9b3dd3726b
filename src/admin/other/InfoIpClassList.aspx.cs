/*
 * Lists IP class entries in RepInfoIpClassLimit, deletes one on the "Del" command and rebinds
 * after every command; GetClass turns class ids into labels for display.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_other_InfoIpClassList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Bind();
        }
    }
    private void Bind()
    {
        RepInfoIpClassLimit.DataSource = bllInfoIpClass.GetAll();
        RepInfoIpClassLimit.DataBind();
    }
    protected void RepInfoIpClassLimit_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // The argument is parsed for every command; names other than "Del" only rebind.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllInfoIpClass.Delete(Id);
                break;
        }
        Bind();
    }
    public string GetClass(string ClassId)
    {
        // "1" maps to the blacklist label, "2" to the whitelist label, and any other id to an
        // empty string.
        switch (ClassId)
        {

            case "1":
                return "黑名单";
            case "2":
                return "白名单";
        }
        return string.Empty;
    }
}
