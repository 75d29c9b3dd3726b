/*
 * Lists weather entries for a logged-in admin in one unpaged repeater and deletes an entry on its
 * Del command. The first load and every command both rebind from bllWeather.GetList.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;

public partial class admin_other_weatherlist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Weather bllWeather = new B_Weather();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindWeather();
        }
    }
    private void BindWeather()
    {        
        RepWeather.DataSource = bllWeather.GetList();
        RepWeather.DataBind();
    }
    protected void RepWeather_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument holds the row id. It is parsed before the command name is checked, for
        // every command.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllWeather.Delete(id);
                break;
            default:
                break;
        }
        // Rebinding after any command keeps the list in step with storage.
        BindWeather();
    }
}
