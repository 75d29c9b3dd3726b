/*
 * Admin list of OA posts that can be deleted. The OA "Post" permission is checked on every
 * request, including postbacks. Skin paths and the list are set only on the first load, and the
 * list is rebound after each repeater command.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.OA.BLL;
using D.Common;

public partial class admin_oa_postlist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Post bllPost = new B_Post();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("Post");
        if (!Page.IsPostBack)
        {
            // Both the stylesheet and the go-button image come from the skin folder named by
            // GetCssName.
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            PostBind();
        }
    }
    private void PostBind()
    {
        RepPost.DataSource = bllPost.GetAll();
        RepPost.DataBind();
    }
    protected void RepPost_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // The command argument must be a post Id; int.Parse throws on anything else.
        int Id = int.Parse(e.CommandArgument.ToString());
        // Command names are matched case-insensitively, and a null name matches no case.
        switch ((e.CommandName ?? string.Empty).ToLower())
        {
            case "del":
                bllPost.Delete(Id);
                break;
        }
        // Rebinding after any command makes a deletion show at once.
        PostBind();
    }
}
