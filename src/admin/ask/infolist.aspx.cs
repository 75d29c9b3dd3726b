/*
 * Admin page that shows a paged list of questions from D_Ask_Question, newest reply first, with
 * audit and delete commands. The page number comes from the "p" query value. BindVoid configures
 * the pager object, fetches one page and updates the pager display. Each command rebinds the list.
 * The public helpers are called from the markup per row to show answer counts and a link to each
 * question's generated page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
public partial class admin_ask_infolist : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Page number; stays 1 when "p" is absent or not an integer.
    /// </summary>
    protected int P = 1;
    D.BLL.Ask.B_Answer bllAnswer = new D.BLL.Ask.B_Answer();
    D.BLL.Ask.B_Class bllClass = new D.BLL.Ask.B_Class();
    D.Model.Ask.M_Class modelClass = new D.Model.Ask.M_Class();
    D.BLL.Ask.B_Question bllQuestion = new D.BLL.Ask.B_Question();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    protected void Page_Load(object sender, EventArgs e)
    {

        // 检查是否登录
        bllAdmin.CheckIsLogin();
        // 页码
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            //绑定信息
            BindVoid();
        }
    }
    /// <summary>
    /// The same filter table is passed both to GetPageCreate and to RecordCount, so the rows shown
    /// and the total count use one filter; here the class path is empty.
    /// </summary>
    private void BindVoid()
    {
        string ClassPath = "";

        DataTable dt = page.GetWhereTable(ClassPath);
        page.tableName = "D_Ask_Question";
        page.Id = "Id";
        // The page size is taken from the Pager control so the query and the pager display agree.
        page.pageSize = Pager.PageSize;
        page.strOrder = "ReplyTime desc";
        page.pageIndex = P;
        RepQuestion.DataSource = page.GetPageCreate(dt);
        RepQuestion.DataBind();

        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = this.P;
        // Example: page 2 of 5 with 48 records and 10 per page gives "当前第2/5页 共48条记录 每页10条".
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepQuestion_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // Once Auditing is "1", the button reads as audited and is disabled so it can't be
            // pressed again.
            if (dr["Auditing"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Text = "已审核";
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Enabled = false;
            }
            else
            {
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Text = "未审核";
            }
        }
    }
    protected void RepQuestion_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "auditing":
                // Audits the question through UpdateReply, stamping the current time.
                bllQuestion.UpdateReply(id, DateTime.Now, 1, 0, 2);
                break;
            case "del":
                // Deletes the question first and then its answers by the question id.
                bllQuestion.Delete(id);
                bllAnswer.DeleteItem(id);
                break;
            default:
                break;
        }
        BindVoid();
    }
    public string GetHuiFuCount(string Id)
    {
        // Returns the number of rows GetList yields for this question with -1, as text.
        return bllAnswer.GetList(int.Parse(Id), -1).Rows.Count.ToString();
    }
    public string GetAuditingCount(string Id)
    {
        // Counts rows for this question with 0; any nonzero count is wrapped in red so it stands
        // out.
        int count = bllAnswer.GetList(int.Parse(Id), 0).Rows.Count;
        if (count > 0)
            return "<font color=red>" + count.ToString() + "</font>";
        return count.ToString();
    }
    public string GetAskInfoUrl(string Id, string t)
    {
        // Wraps the text t in a link to the question's generated page, opened in a new window.
        return "<a href='" + bllCreate.GetAskInfoUrl(int.Parse(Id)) + "' target='_blank'>" + t + "</a>";
    }
}
