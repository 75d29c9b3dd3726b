/*
 * Shows a theme's question and answer only when the result named by the Number query value belongs
 * to the logged-in user and its Theme text lists the ThemeId. Query values are read on every
 * request, but lookups and filling the controls happen only on first load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class user_exam_showanswer : System.Web.UI.Page
{
    D.Exam.BLL.B_Result bllResult = new D.Exam.BLL.B_Result();
    D.Exam.Model.M_Result modelResult = new D.Exam.Model.M_Result();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.Exam.BLL.B_Theme bllTheme = new D.Exam.BLL.B_Theme();
    D.Exam.Model.M_Theme modelTheme = new D.Exam.Model.M_Theme();
    string Number = string.Empty;
    int ThemeId;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Number"]))
        {
            try
            {
                Number = Request.QueryString["Number"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ThemeId"]))
        {
            try
            {
                // A non-numeric ThemeId is swallowed, leaving ThemeId at 0.
                ThemeId = int.Parse(Request.QueryString["ThemeId"]);
            }
            catch { }
        }
        if (!this.IsPostBack)
        {
            int UserId = modelUser.UserId;
            modelResult = bllResult.GetModel(Number);
            if (modelResult != null && modelResult.UserId == UserId)
            {
                modelTheme = bllTheme.GetModel(ThemeId);
                // The id must follow '=' or ',' and precede ',', ';' or the end, so for ThemeId 5,
                // "a=5;" matches but "a=15;" does not.
                if (modelTheme != null && System.Text.RegularExpressions.Regex.IsMatch(modelResult.Theme, "[=,]" + ThemeId + "([,;]|$)"))
                {
                    LitQuestion.Text = modelTheme.Question;
                    txtAnswer.Text = modelTheme.Answer;
                }
            }
        }
    }
}
