/*
 * Lists the logged-in user's account records from D_ShopAccounts one page at a time. Page_Load
 * reads the page number p, then Bind filters the rows by UserId, puts the requested page into the
 * repeater, and fills the pager's count and summary text. PayStatus turns a stored status into
 * colored markup for the repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Wuqi.Webdiyer;

using D.BLL;
using D.Model;
using D.Common;

public partial class user_shop_ShopAccountsList : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    Pager page = new Pager();
    protected int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            // A missing or non-numeric p leaves P at 1.
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            Bind();
        }
    }
    private void Bind()
    {
        // Filter in the pager helper's "Field[Type](op)value" form, built from the logged-in
        // user's Id rather than from request input.
        string Cmd = "UserId[Integer](=)" + modelUser.UserId;

        DataTable dt = page.GetWhereTable(Cmd);

        page.tableName = "D_ShopAccounts";
        page.Id = "Id";
        // The page size is taken from the pager control so that the repeater slice and the pager
        // agree.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepShopAccount.DataSource = page.GetPage(dt);
        RepShopAccount.DataBind();
        // RecordCount is set before the summary is formatted so that PageCount reflects it.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    /// <summary>
    /// Only "1" and "0" are recognised; null or any other text shows the unknown label.
    /// </summary>
    public string PayStatus(string v)
    {
        switch (v)
        {
            case "1": return "<font color=green>成功</font>";
            case "0": return "<font color=red>失败</font>";
            default: return "未知";
        }
    }
}
