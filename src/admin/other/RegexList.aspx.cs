/*
 * Shows the records of the D_Regex table one page at a time, highest RegexId first, and deletes a
 * record when its repeater row sends the Del command. Page_Load requires a login with the Regex
 * permission and reads the page number, and it binds only on the first request.
 * RepRegex_ItemCommand rebinds after each command.
 */
using System;
using System.Web.UI;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;
using D.Model;

/// <summary>
/// 正则表达式
/// </summary>
public partial class admin_other_RegexList : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Regex bllRegex = new B_Regex();
    private M_Regex modelRegex = new M_Regex();
    private Pager page = new Pager();
    protected int P = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Regex");

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            RegexBind();
        }
    }

    private void RegexBind()
    {
        string str = "";

        System.Data.DataTable dt = page.GetWhereTable(str);

        page.tableName = "D_Regex";
        page.Id = "RegexId";
        // Descending RegexId puts the most recently added ids on page 1.
        page.strOrder = "RegexId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepRegex.DataSource = page.GetPage(dt);
        RepRegex.DataBind();

        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;

        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
                Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepRegex_ItemCommand(object sender, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
    {
        // A non-integer CommandArgument throws before the switch, so even unknown commands need a
        // numeric argument.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllRegex.Delete(id);
                break;
        }
        RegexBind();
    }
}
