/*
 * An ASP.NET admin page that loads and saves the question-and-answer module's settings. On first
 * load it checks the admin login, builds the reward options using the point name from the
 * site-user settings, and then copies every stored setting into the form controls through GetShow.
 * On submit, Button1_Click reads the same controls back into a settings model, HTML-encodes the
 * free-form HTML fields, saves the model with SetAsk and shows a success message. GetShow and
 * Button1_Click mirror each other field for field, so a setting added to one needs the matching
 * line in the other.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;
using D.BLL.Ask;
using D.Model.Ask;
using B_Site = D.BLL.Ask.B_Site; // D.BLL.B_Site 是网站设置
using M_Site = D.Model.Ask.M_Site;

public partial class admin_ask_site : System.Web.UI.Page
{
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();

    B_Site bllSite = new B_Site();
    /// <summary>
    /// A fresh instance on each request; Button1_Click fills it from the controls, while GetShow
    /// replaces it with the stored model.
    /// </summary>
    M_Site modelSite = new M_Site();
    B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any setting is read or written.
        bllAdmin.CheckIsLogin();
        // Controls are filled only on first load, because on postback view state holds the admin's
        // edits, and refilling would overwrite them before Button1_Click reads them.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            modelSiteUser = bllSiteUser.GetModel();

            // The item values "1", "2" and "3" are the integers stored in Reward and parsed back
            // in Button1_Click.
            RadioReward.Items.Add(new ListItem("使用金钱悬赏", "1"));
            RadioReward.Items.Add(new ListItem("使用" + modelSiteUser.PointName + "悬赏", "2"));
            RadioReward.Items.Add(new ListItem("使用积分悬赏", "3"));
            // This default stands only until GetShow runs below and selects the stored Reward
            // value, which needs these items to already exist.
            RadioReward.SelectedValue = "3";
            Literal1.Text = modelSiteUser.PointName;
            Literal2.Text = modelSiteUser.PointUnit;

            GetShow();

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

        modelSite.Name = txtName.Text.Trim();
        modelSite.Folder = txtFolder.Text.Trim();

        modelSite.Skin = DropSkin.SelectedValue;
        modelSite.HomePage = txtHomePage.Text;
        modelSite.ClassPage = txtClassPage.Text;
        modelSite.InfoPage = txtInfoPage.Text;
        modelSite.SearchPage = txtSearchPage.Text;
        modelSite.NewTemplate = txtNewTemplate.Text;

        // Each int.Parse throws a FormatException on text that is not a whole number, so nothing
        // is saved in that case because SetAsk runs last.
        modelSite.Reward = int.Parse(RadioReward.SelectedValue);
        // bool.Parse accepts only "True" or "False" (case-insensitive), which matches what GetShow
        // writes with bool.ToString(), so these list item values must use those words.
        modelSite.GuestQuestion = bool.Parse(IsGuestQuestion.SelectedValue);
        modelSite.UrlType = int.Parse(RadioUrlType.SelectedValue);
        modelSite.QuestAuditing = int.Parse(RadioQuestAuditing.SelectedValue);
        modelSite.AnswerAuditing = int.Parse(RadioAnswerAuditing.SelectedValue);
        modelSite.GuestAnswer = bool.Parse(RadioGuestAnswer.SelectedValue);
        // The three reward amounts come from free text boxes, so an empty box or a value like
        // "10.5" stops the save with an exception.
        modelSite.AnswerMoney = int.Parse(txtAnswerMoney.Text);
        modelSite.AnswerPoint = int.Parse(txtAnswerPoint.Text);
        modelSite.AnswerIntegral = int.Parse(txtAnswerIntegral.Text);

        modelSite.JustifyLeft = this.CheckJustifyLeft.Checked;
        modelSite.JustifyCenter = this.CheckJustifyCenter.Checked;
        modelSite.JustifyRight = this.CheckJustifyRight.Checked;
        modelSite.JustifyFull = this.CheckJustifyFull.Checked;
        modelSite.Bold = this.CheckBold.Checked;
        modelSite.Italic = this.CheckItalic.Checked;
        modelSite.Underline = this.CheckUnderline.Checked;
        modelSite.StrikeThrough = this.CheckStrikeThrough.Checked;
        modelSite.SubScript = this.CheckSubScript.Checked;
        modelSite.SuperScript = this.CheckSuperScript.Checked;
        modelSite.InsertOrderedList = this.CheckInsertOrderedList.Checked;
        modelSite.InsertUnorderedList = this.CheckInsertUnorderedList.Checked;
        modelSite.Outdent = this.CheckOutdent.Checked;
        modelSite.Indent = this.CheckIndent.Checked;
        modelSite.Undo = this.CheckUndo.Checked;
        modelSite.Redo = this.CheckRedo.Checked;
        modelSite.Cut = this.CheckCut.Checked;
        modelSite.Delete = this.CheckDelete.Checked;
        modelSite.Link = this.CheckLink.Checked;
        modelSite.Image = this.CheckImage.Checked;

        // Stored encoded and turned back into raw HTML by Function.HtmlDecode in GetShow, so the
        // admin always edits the original markup.
        modelSite.QuestionHtmlOne = Function.HtmlEncode(txtQuestionHtmlOne.Text);
        modelSite.QuestionHtmlTwo = Function.HtmlEncode(txtQuestionHtmlTwo.Text);
        modelSite.RightHtml = Function.HtmlEncode(txtRightHtml.Text);
        modelSite.AnswerHtml = Function.HtmlEncode(txtAnswerHtml.Text);

        modelSite.AnswerUrlType = int.Parse(RadioAnswerUrlType.SelectedValue);
        modelSite.ShowAnswerOrder = int.Parse(RadioAnswerOrder.SelectedValue);

        modelSite.SearchResultHtml = Function.HtmlEncode(txtSearchResultHtml.Text);
        modelSite.CssName = txtCssName.Text.Trim();
        modelSite.PageId = int.Parse(DropPager.SelectedValue);

        // Called only after every control has been read, so a parse failure above leaves the
        // stored settings unchanged.
        bllSite.SetAsk(modelSite);

        Function.AdminMsg(1, "<li>成功设置问答参数</li><li><a href='ask/site.aspx'>返回问答设置页面</a></li>");

    }

    /// <summary>
    /// Public and called from Page_Load on first load only; it reads all settings in one GetModel
    /// call before touching any control.
    /// </summary>
    public void GetShow()
    {
        modelSite = bllSite.GetModel();
        txtName.Text = modelSite.Name;
        txtFolder.Text = modelSite.Folder;
        // The stored skin must match an item already present in DropSkin, and the same holds for
        // the radio lists and DropPager below.
        DropSkin.SelectedValue = modelSite.Skin;
        txtHomePage.Text = modelSite.HomePage;
        txtClassPage.Text = modelSite.ClassPage;
        txtInfoPage.Text = modelSite.InfoPage;
        txtSearchPage.Text = modelSite.SearchPage;
        txtNewTemplate.Text = modelSite.NewTemplate;
        RadioReward.SelectedValue = modelSite.Reward.ToString();
        IsGuestQuestion.SelectedValue = modelSite.GuestQuestion.ToString();
        RadioUrlType.SelectedValue = modelSite.UrlType.ToString();

        RadioQuestAuditing.SelectedValue = modelSite.QuestAuditing.ToString();
        RadioAnswerAuditing.SelectedValue = modelSite.AnswerAuditing.ToString();
        RadioGuestAnswer.SelectedValue = modelSite.GuestAnswer.ToString();
        txtAnswerMoney.Text = modelSite.AnswerMoney.ToString();
        txtAnswerPoint.Text = modelSite.AnswerPoint.ToString();
        txtAnswerIntegral.Text = modelSite.AnswerIntegral.ToString();

        CheckJustifyLeft.Checked = modelSite.JustifyLeft;
        CheckJustifyCenter.Checked = modelSite.JustifyCenter;
        CheckJustifyRight.Checked = modelSite.JustifyRight;
        CheckJustifyFull.Checked = modelSite.JustifyFull;
        CheckBold.Checked = modelSite.Bold;
        CheckItalic.Checked = modelSite.Italic;
        CheckUnderline.Checked = modelSite.Underline;
        CheckStrikeThrough.Checked = modelSite.StrikeThrough;
        CheckSubScript.Checked = modelSite.SubScript;
        CheckSuperScript.Checked = modelSite.SuperScript;
        CheckInsertOrderedList.Checked = modelSite.InsertOrderedList;
        CheckInsertUnorderedList.Checked = modelSite.InsertUnorderedList;
        CheckOutdent.Checked = modelSite.Outdent;
        CheckIndent.Checked = modelSite.Indent;
        CheckUndo.Checked = modelSite.Undo;
        CheckRedo.Checked = modelSite.Redo;
        CheckCut.Checked = modelSite.Cut;
        CheckDelete.Checked = modelSite.Delete;
        CheckLink.Checked = modelSite.Link;
        CheckImage.Checked = modelSite.Image;

        // Reverses the encoding applied on save, e.g. stored "&lt;b&gt;" shows as "<b>" in the
        // text box.
        txtQuestionHtmlOne.Text = Function.HtmlDecode(modelSite.QuestionHtmlOne);
        txtQuestionHtmlTwo.Text = Function.HtmlDecode(modelSite.QuestionHtmlTwo);
        txtRightHtml.Text = Function.HtmlDecode(modelSite.RightHtml);
        txtAnswerHtml.Text = Function.HtmlDecode(modelSite.AnswerHtml);

        RadioAnswerUrlType.SelectedValue = modelSite.AnswerUrlType.ToString();
        RadioAnswerOrder.SelectedValue = modelSite.ShowAnswerOrder.ToString();

        txtSearchResultHtml.Text = Function.HtmlDecode(modelSite.SearchResultHtml);
        txtCssName.Text = modelSite.CssName;
        DropPager.SelectedValue = modelSite.PageId.ToString();
    }
}
