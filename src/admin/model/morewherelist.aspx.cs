/*
 * Shows the saved multi-condition filter records in RepMoreWhere and deletes one when its row
 * fires the "Del" command, then rebinds the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;

public partial class admin_model_morewherelist : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    B_Admin bllAdmin = new B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    B_MoreWhere bllMoreWhere = new B_MoreWhere();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, so it also runs before the delete handler on postback.
        bllAdmin.CheckIsLogin();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            MoreWhereBind();
        }
    }

    #region 绑定列表

    private void MoreWhereBind()
    {
        RepMoreWhere.DataSource = bllMoreWhere.GetList();
        RepMoreWhere.DataBind();
    }


    #endregion

    protected void RepMoreWhere_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandName is compared case-sensitively, so only "Del" deletes and any other command
        // just rebinds; a non-integer argument makes int.Parse throw.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllMoreWhere.Delete(id);
                break;
        }
        MoreWhereBind();
    }
}
