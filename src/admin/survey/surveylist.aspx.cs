/*
 * Lists survey records from D_Survey, one page at a time. Each row has a delete command and a
 * create command. Delete removes the survey together with its items and item titles by survey Id,
 * then rebinds the list. Create calls bllSurvey.Create and reports the result as a success or
 * failure message.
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

public partial class admin_survey_surveylist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    protected int P = 1;
    private B_Survey bllSurvey = new B_Survey();
    private B_Survey_Item bllSurveyItem = new B_Survey_Item();
    private B_Survey_ItemTitle bllSurveyItemTitle = new B_Survey_ItemTitle();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // A missing or non-integer p keeps the default page 1.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindSurvey();
        }
    }

    private void BindSurvey()
    {
        string strWhere = "";
        // One source table feeds both GetPage and RecordCount, so the rows shown and the total
        // count stay consistent.
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Survey";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepSurvey.DataSource = page.GetPage(dt);
        RepSurvey.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepSurvey_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The argument is parsed before the switch, so a non-numeric argument throws even for an
        // unknown command.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllSurvey.Delete(Id);
                // Items and item titles are removed by survey Id after the survey row, and the
                // list is then rebound so the row disappears.
                bllSurveyItem.DeleteSurvey(Id);
                bllSurveyItemTitle.DeleteSurvey(Id);
                BindSurvey();
                break;
            case "create":
                // Any exception from Create is caught, and its message is shown in a failure
                // message with code 0 instead of the success message.
                try
                {
                    bllSurvey.Create(Id);
                    Function.AdminMsg(1, "<li>成功生成问卷调查</li><li><a href='survey/surveylist.aspx'>返回问卷调查列表</a></li>",false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='survey/surveylist.aspx'>返回问卷调查列表</a></li>");
                }
                break;
        }
    }
}
