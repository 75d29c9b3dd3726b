/*
 * Lists user space templates in a paged repeater for admins and lets them delete one from its row.
 * Page_Load checks the login and takes the page number from the "p" query value, defaulting to 1.
 * UserSpaceTemplateBind queries D_UserSpace_Template with the newest Id first, binds the repeater
 * and updates the pager's record count and info text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.UserSpace.Model;
using D.UserSpace.BLL;


public partial class admin_userspace_templatelist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    /// <summary>
    /// Stays 1 when "p" is absent or not a number.
    /// </summary>
    protected int P = 1;
    private B_Template bllUserSpaceTemplate = new B_Template();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            UserSpaceTemplateBind();
        }
    }

    private void UserSpaceTemplateBind()
    {
        string strValue = "";
        DataTable dt = page.GetWhereTable(strValue);
        page.tableName = "D_UserSpace_Template";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.strOrder = "Id desc";
        // The pager control's own page size together with P decides which slice GetPage returns.
        page.pageIndex = P;
        RepUserSpaceTemplate.DataSource = page.GetPage(dt);
        RepUserSpaceTemplate.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML =string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
          Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepUserSpaceTemplate_ItemCommand(object source, RepeaterCommandEventArgs e)
    { 
        // The command name comparison is case-sensitive, so only "delete" deletes. The list is
        // rebound after every command, whether it deleted or not.
        if (e.CommandName == "delete")
        {
            int id =Convert.ToInt32(e.CommandArgument);
            bllUserSpaceTemplate.Delete(id);
        }
        UserSpaceTemplateBind();
    }
}
