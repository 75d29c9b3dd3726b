/*
 * Builds exam label tags for the admin label editor. Page_Load checks the admin login and reads
 * the optional Html query value. On first load it also points the stylesheet at the current skin
 * and highlights the ExamName entry, unless Html was given. Button1_Click turns the type in
 * txtType and its related form fields into a {$D .../} tag string, then writes it back through
 * bllCommon.WinOpenLhgDialog with mode 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;

public partial class admin_exam_SystemCommon : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_InfoModel bllInfoModel = new B_InfoModel();//模型
    private B_Style bllStyle = new B_Style();
    private B_Special bllSpecial = new B_Special();
    private B_AdZone bllAdZone = new B_AdZone();
    private B_Purpose bllPurpose = new B_Purpose();
    private B_Weather bllWeather = new B_Weather();
    /// <summary>
    /// Holds the Html query value. It stays empty when the parameter is missing or empty, and only
    /// then does Page_Load go on to highlight ExamName.
    /// </summary>
    string html = string.Empty;
    private B_Create bllCreate = new B_Create();
    private B_Common bllCommon = new B_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
        if (Request.QueryString["Html"] != null && Request.QueryString["Html"] != string.Empty)
        {
            try
            {
                html = Request.QueryString["Html"];
            }
            catch
            { }
        }
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            // When Html was passed, the ExamName highlighting below is skipped, but the stylesheet
            // link above is still set.
            if (html.Length > 0)
                return;

            ExamName.Attributes.Add("class", "LabelTd2");
            DivExamName.Attributes.Add("style", "");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strType = this.txtType.Text.Trim();
        string result = string.Empty;
        // Matching is case-insensitive. Any type other than these three leaves result empty, and
        // that empty string is still written out.
        switch (strType.ToLower())
        {
            case "examname":
                result = "{$D Id=\"ExamName\"/}";
                break;
            case "examclassinfo":
                result = "{$D Id=\"ExamClassInfo\" Value=\"" + DropExamClassInfo.SelectedValue + "\"/}";
                break;
            case "exampageposition":
                // Checkbox states are written as the text of bool.ToString, so each one is True or
                // False.
                result = "{$D Id=\"ExamPagePosition\" WeiZhiText=\"" + txtWeiZhiText.Text.Trim() + "\" SpaceCharacter=\"" + txtSpaceCharacter.Text + "\" Class=\"" + txtStyleId.Text.Trim() +
                    "\" Style=\"" + txtStyle.Text.Trim() + "\" HomeText=\"" + txtHomeText.Text.Trim() + "\" ExamText=\"" + txtExamText.Text.Trim() +
                    "\" ShowWeiZhiText=\"" + CheckShowWeiZhiText.Checked.ToString() + "\" ShowHomeText=\"" + CheckHomeText.Checked.ToString() + "\" ShowExamText=\"" + CheckExamText.Checked.ToString() +"\"/}";
                break;
        }

        Response.Write(bllCommon.WinOpenLhgDialog(result, 1));
    }
}
