/*
 * Shows an admin the results of one survey. The survey id comes from the query string and stays 0
 * when missing or not numeric. On first load, the HTML built by bllSurvey.CreateResult is placed
 * into Literal1.
 */
using D.BLL;
using D.BLL.Survey;
using D.Common;
using D.Model;
using D.Model.Survey;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_survey_showsurveyresult : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private M_Admin modelAdmin = new M_Admin();
    private B_Survey bllSurvey = new B_Survey();
    private M_Survey modelSurvey = new M_Survey();
    protected int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = Int32.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        // The survey model is fetched on every request, postbacks included.
        modelSurvey = bllSurvey.GetModel(Id);

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Literal1.Text = bllSurvey.CreateResult(Id);

        }
    }
}
