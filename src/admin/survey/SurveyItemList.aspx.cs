/*
 * Lists the questions of one survey for a logged-in admin and lets each one be deleted. The
 * surveyid query value selects the list and stays 0 when absent or not numeric. Every command ends
 * by rebinding the repeater from the database.
 */
using D.BLL;
using D.BLL.Survey;
using D.Common;
using D.Model;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class admin_survey_surveyitemlist : System.Web.UI.Page
{
	private B_Admin bllAdmin = new B_Admin();


    private B_Survey_Item bllSurveyItem = new B_Survey_Item();
    private B_Survey_ItemTitle bllSurveyItemTitle = new B_Survey_ItemTitle();
    protected int surveyid;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
		if (!String.IsNullOrEmpty(Request.QueryString["surveyid"])) //取得Request参数surveyid
		{
			try
			{
				surveyid = Int32.Parse(Request.QueryString["surveyid"]);
			}
			catch { }
		}


        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindSurveyItem();
        }

    }

    #region 绑定
    private void BindSurveyItem()
    {
        RepSurveyItem.DataSource = bllSurveyItem.GetList(surveyid);
        RepSurveyItem.DataBind();
    }
    protected void RepSurveyItem_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int intId = int.Parse(e.CommandArgument.ToString());
        // Command names are lower-cased first, so any casing of "delete" matches.
        switch (e.CommandName.ToLower())
		{
            case "delete":
                // The question row is removed first, and then its options through DeleteItem,
                // keyed by the same id.
                bllSurveyItem.Delete(intId);
                bllSurveyItemTitle.DeleteItem(intId);
			    break;

		}
        // The repeater is rebound after the command, so a deleted question disappears from the
        // list at once.
        BindSurveyItem();
    }
    #endregion
}
