/*
 * Lists notices in a paged repeater for the admin area and lets a row be deleted. Page_Load checks
 * the login, reads the page number from the query string and binds only on first load. NoticeBind
 * is the one binding path and runs again after each repeater command, so the list reflects a
 * deletion. GetState is public for use from the page markup.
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
using D.Common;
using D.Model;
using D.BLL;
public partial class admin_user_NoticeList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;
    D.BLL.B_Notice bllNotice = new D.BLL.B_Notice();

    /// <summary>
    /// 公告数据绑定
    /// </summary>
    private void NoticeBind()
    {
        // The filter stays empty, so every row of D_Notice is listed, highest Priority first.
        string strWhere=string.Empty;
        
       DataTable dt= page.GetWhereTable(strWhere);
        page.tableName = "D_Notice";
        page.Id = "Id";
        page.strOrder = "Priority desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepNotice.DataSource = page.GetPage(dt);
        RepNotice.DataBind();
        // The total is set before CustomInfoHTML is built, so the Pager control's PageCount is
        // already right when the info line reads it.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Notice");
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            // A non-numeric p is swallowed and P stays at 1.
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            NoticeBind();
        }
    }

    /// <summary>
    /// 根据状态数字形式返回文字形式
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public string GetState(string state)
    {
        // Maps the stored status code to its label: 1 is draft, 2 is pending review, 3 is finally
        // approved. Any other value gives an empty string.
        switch (state)
        {
            case "1":
                return "草稿";
            case "2":
                return "待审核";
            case "3":
                return "终审通过";
            default:
                 return string.Empty;
        }
    }
    protected void RepNotice_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int ID = Convert.ToInt32(e.CommandArgument);
            bllNotice.Delete(ID);
        }
        // Rebinding runs for any command, not only delete, so the repeater always shows current
        // data after a postback.
        NoticeBind();
    }
}
