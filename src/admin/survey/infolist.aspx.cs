/*
 * Lists the answer rows of one survey, one page at a time, with a per-row delete command. The rows
 * are stored in a table whose name is "D_Survey_U_" followed by the survey's EnName. Page_Load
 * reads Id and the page number P from the query string, then loads the survey model on every
 * request. SurveyDataBind then fills the repeater and the pager from the Pager helper. After a
 * delete, the list is rebound with the same P.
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
using D.Model;
using D.BLL.Survey;
using D.Model.Survey;

public partial class admin_survey_infolist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    private Int32 P = 1;
    private B_Survey bllSurvey = new B_Survey();
    private M_Survey modelSurvey = new M_Survey();
    private B_Excel bllExcel = new B_Excel();

    private int Id;
    /// <summary>
    /// Because it is static, this table is shared by every request to this page in the application,
    /// and each SurveyDataBind overwrites it.
    /// </summary>
    private static DataTable dtExcelInfo;
    protected string EnName = string.Empty;
    protected B_Info bllInfo = new B_Info();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        // This runs on postbacks too, so EnName is already set when RepSurveyList_ItemCommand
        // builds the table name for a delete.
        modelSurvey = bllSurvey.GetModel(Id);
        EnName = modelSurvey.EnName;
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LitSurveyName.Text = modelSurvey.Name;
            SurveyDataBind();
        }
    }

    private void SurveyDataBind()
    {
        // The same source table feeds both GetPage and RecordCount, so the rows shown and the
        // total count come from one query result.
        DataTable sourceData = page.GetWhereTable("");
        page.tableName = "D_Survey_U_" + modelSurvey.EnName;
        page.Id = "Id";
        page.strWhere = "";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        dtExcelInfo = page.GetPage(sourceData);
        RepSurveyList.DataSource = dtExcelInfo;
        RepSurveyList.DataBind();
        Pager.RecordCount = page.RecordCount(sourceData);
        Pager.CurrentPageIndex = P;
        // The format fills in the current page, page count, record count and page size in that
        // order, e.g. page 2 of 3 with 45 records at 20 per page.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepSurveyList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The argument is converted before the command name is checked, so a non-numeric argument
        // throws for any command.
        int id = Convert.ToInt32(e.CommandArgument);
        // The name is compared in lower case, so "Delete" also matches, and any other command only
        // rebinds the list.
        if (e.CommandName.ToLower() == "delete")
            bllInfo.DeleteInfo("D_Survey_U_" + EnName, "Id", id);
        SurveyDataBind();
    }

    protected void RepSurveyList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        switch (e.Item.ItemType)
        {
            case ListItemType.Item:
            case ListItemType.AlternatingItem:
                DataRow dtrow = ((DataRowView)e.Item.DataItem).Row;
                System.Text.StringBuilder strRequest = new System.Text.StringBuilder();
                break;
        }
    }
}
