/*
 * Shows an admin the embed label and the generated HTML for one survey, both keyed by the Id query
 * value. Every request disables response caching and runs the login check. Both text boxes are
 * filled only on the first load, not on postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;
using D.Model.Survey;
using D.BLL.Survey;

public partial class admin_survey_html : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Survey bllSurvey = new B_Survey();

    int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // Id stays at its default of 0 when the value is missing or not an integer, so a
                // bad query still renders the label and HTML for Id 0.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // For example, Id 7 gives the label {D_Survey_7}.
            txtLabel.Text = "{D_Survey_" + Id.ToString() + "}";
            txtHtml.Text = bllSurvey.CreateHtml(Id);
        }
    }
}
