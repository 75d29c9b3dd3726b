/*
 * Shows the department tree in a repeater and deletes a department on a "del" command. Page_Load
 * first checks the OA login and the Department power. On first load it sets the skin stylesheet
 * and the pager image, then binds the tree. Every repeater command rebinds the tree afterwards, so
 * the list always matches the stored data.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.OA.BLL;
using D.BLL;
using D.Common;
using D.Model;

public partial class admin_oa_departmentList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new B_Admin();
    B_Department bllDepartment = new B_Department();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, so repeater commands such as delete also go through the same
        // check.
        bllAdmin.CheckIsLoginForOAPower("Department");                  //检查是否登陆,OA组成员
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            DepartmentBind();
        }
    }

    private void DepartmentBind()
    {
        RepDepartment.DataSource = bllDepartment.GetDepartmentTree(0);
        RepDepartment.DataBind();
    }

    protected void RepDepartment_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold a whole number; a non-numeric argument makes int.Parse throw
        // before any command runs.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "del":
                bllDepartment.Delete(id);
                break;
        }
        // Rebinding after the switch runs for every command name, not only "del", so the list is
        // read again from storage.
        DepartmentBind();
    }
}
