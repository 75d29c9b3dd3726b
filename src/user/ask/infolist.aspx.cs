/*
 * Shows the logged-in user the questions they asked, one page at a time, and lets them approve or
 * delete each one. Page_Load checks login, loads the user and reads the page number p. BindVoid
 * then builds a UserId filter, asks the shared Pager helper for that page ordered by ReplyTime
 * descending, and feeds both the repeater and the AspNetPager control. Repeater commands change a
 * question and rebind the list. The item and helper methods format each row with the approval link
 * state, the reply count and the detail link.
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
using D.Model.Ask;
using D.BLL.Ask;
using Wuqi.Webdiyer;

public class user_ask_infolist : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.WebControls.Repeater RepQuestion;
    protected Wuqi.Webdiyer.AspNetPager Pager;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private   D.Common.Pager page = new   D.Common.Pager();
    /// <summary>
    /// Current page number: 1 by default and kept at 1 when p is not an integer. BindVoid uses it
    /// for both the query and the pager display.
    /// </summary>
    protected int P = 1;
    private D.BLL.Ask.B_Answer bllAnswer = new D.BLL.Ask.B_Answer();
    private D.BLL.Ask.B_Class bllClass = new D.BLL.Ask.B_Class();
    private D.Model.Ask.M_Class modelClass = new D.Model.Ask.M_Class();
    private D.BLL.Ask.B_Question bllQuestion = new D.BLL.Ask.B_Question();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            BindVoid();
        }
    }
    #region BindVoid 绑定数据=================================
    private void BindVoid()
    {
        // Restricts rows to the current user; with UserId 7 the filter string is
        // UserId[Integer](=)7, which GetWhereTable turns into a table.
        string where = "UserId[Integer](=)" + modelUser.UserId;
        DataTable DtData = page.GetWhereTable(where);
        page.tableName = "D_Ask_Question";
        page.Id = "Id";
        // Page size comes from the pager control, so the query and the displayed page count use
        // the same size.
        page.pageSize = Pager.PageSize;
        page.strOrder = "ReplyTime desc";
        page.pageIndex = P;

        RepQuestion.DataSource = page.GetPageCreate(DtData);
        RepQuestion.DataBind();
        Pager.RecordCount = page.RecordCount(DtData);
        Pager.CurrentPageIndex = P;
        // With 45 records, PageSize 20 and P of 3, this reads as page 3/3 with 45 records at 20
        // per page.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    #region RepQuestion_ItemCommand==========================
    protected void RepQuestion_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold the question Id as an integer, or int.Parse throws.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "auditing":
                bllQuestion.UpdateReply(Id, DateTime.Now, 1, 0, 2);
                break;
            case "del":
                // Deleting a question also removes its answers through DeleteItem with the same
                // Id.
                bllQuestion.Delete(Id);
                bllAnswer.DeleteItem(Id);
                break;
        }
        // Rebinding after either command shows the changed state on the same page P.
        BindVoid();
    }
    #endregion
    #region  RepQuestion_ItemDataBound====================================
    protected void RepQuestion_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // An Auditing value of 1 marks an approved question, whose link is disabled so it
            // cannot be approved again; any other value leaves the link active.
            if (dr["Auditing"].ToString() == "1")
            {   //已通过审核
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Text = "已审核";
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Enabled = false;
            }
            else
            {  //未通过审核
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Text = "未审核";
            }
        }
    }
    #endregion
    #region GetHuiFuCount回复列表=======================================
    public string GetHuiFuCount(string Id)
    {
        // Counts replies by loading the question's answer list with -1 as the second argument and
        // taking its row count.
        return bllAnswer.GetList(int.Parse(Id), -1).Rows.Count.ToString();
    }
    #endregion

    #region GetInfoUrl得到详情页地址=============================
    public string GetAskInfoUrl(string Id, string t)
    {
        // Wraps t in a link to the question's detail page that opens in a new window; Id must
        // parse as an integer.
        return "<a href='" + bllCreate.GetAskInfoUrl(int.Parse(Id)) + "' target='_blank'>" + t + "</a>";
    }
    #endregion
}
