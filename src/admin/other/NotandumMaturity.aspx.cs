/*
 * Lists the notes that the Maturity query returns for the logged-in admin and deletes them on
 * request. modelAdmin is reloaded on every request before any binding. Because of that, both the
 * first load and the rebind after a delete filter by the current admin's id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_other_NotandumMaturity : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_Notandum bllNotandum = new B_Notandum();

    #region 数据绑定
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            NotandumMaturityBind();
        }
    }
    private void NotandumMaturityBind()
    {
        // Filters on the AdminId column using the id of the admin loaded in Page_Load.
        RepNotandumMaturity.DataSource = bllNotandum.Maturity("AdminId", modelAdmin.AdminId);
        RepNotandumMaturity.DataBind();
    }
    #endregion
    #region 删除
    protected void RepNotandumMaturity_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllNotandum.Delete(Id);
                break;
        }
        NotandumMaturityBind();
    }
    #endregion
}
