/*
 * An admin settings page for exams: it checks the admin login, then on first load fills the
 * extension lists from the site's pipe-separated postfix setting and copies the stored exam
 * settings into the form. On submit it reads every form control back into an exam model and saves
 * it through SetSite. The extension lists must be filled before ShowInfo assigns their
 * SelectedValue, since that value needs a matching list item.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Model;
using D.OA;

public partial class admin_exam_site : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    B_SiteExam bllSiteExam = new B_SiteExam();
    D.Model.M_SiteExam modelSiteExam = new D.Model.M_SiteExam();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    
    D.BLL.B_Site bllSite = new D.BLL.B_Site(); D.Model.M_Site modelSite = new D.Model.M_Site();
    private B_SiteUser bllSiteUser = new B_SiteUser(); private M_SiteUser modelSiteUser = new M_SiteUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamSite", "exam");
        // The site and site-user models are loaded on every request, postbacks included.
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
       
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            FilePostfixBind();
            ShowInfo();

            // These labels take their wording from the site-user point name and unit.
            Literal1.Text = modelSiteUser.PointName;
            Literal2.Text = modelSiteUser.PointUnit;
            CheckShowPoint.Text = "显示用户" + modelSiteUser.PointName;
           
           
        }


    }

    private void ShowInfo()
    {
        modelSiteExam = bllSiteExam.GetModel();

        txtName.Text = modelSiteExam.Name;
        txtTemplate.Text = modelSiteExam.Template;
        IsCreatePage.SelectedValue = modelSiteExam.IsCreatePage.ToString();
        ExpandName.SelectedValue = modelSiteExam.ExpandName;
        txtFolder.Text = modelSiteExam.Folder;
        txtKeyWords.Text = modelSiteExam.KeyWords;
        // Description and answer title are stored encoded, so they are decoded for display here
        // and encoded again on save.
        txtDescription.Text = D.Common.Function.Decode(modelSiteExam.Description);
        txtIntegral.Text = modelSiteExam.Integral.ToString();
        txtPoint.Text = modelSiteExam.Point.ToString();
        CheckShowIntegral.Checked = modelSiteExam.ShowIntegral;
        CheckShowPoint.Checked = modelSiteExam.ShowPoint;
        txtAnswerTitle.Text = D.Common.Function.Decode(modelSiteExam.AnswerTitle);

        // Booleans go into the radio lists through ToString, giving "True" or "False", which
        // Boolean.Parse reads back on submit.
        RadioTransitionPage.SelectedValue = modelSiteExam.TransitionPage.ToString();
        RadioTransitionExpandName.SelectedValue = modelSiteExam.TransitionExpandName;
        txtTransitionTemplate.Text = modelSiteExam.TransitionTemplate;
        txtMobileTemplate.Text = modelSiteExam.MobileTemplate;
        txtMobileTransitionTemplate.Text = modelSiteExam.MobileTransitionTemplate;
     
        

    }
    private void FilePostfixBind()
    {
        string FilePostfix = modelSite.FilePostfix;
        // For example, ".html|.aspx" becomes two items whose text and value are both the
        // extension. An empty string still yields one empty item, so Items[0] below exists.
        string[] strFilePostfix = FilePostfix.Split('|');
        for (int i = 0; i < strFilePostfix.Length; i++)
        {
            ExpandName.Items.Add(new ListItem(strFilePostfix[i].ToString(), strFilePostfix[i].ToString()));
            RadioTransitionExpandName.Items.Add(new ListItem(strFilePostfix[i].ToString(), strFilePostfix[i].ToString()));

        }
        // The first extension is only a default until ShowInfo selects the stored one.
        ExpandName.Items[0].Selected = true; RadioTransitionExpandName.Items[0].Selected = true;
    }

  
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The model here is a new field instance on this postback, not the one ShowInfo loaded.
        modelSiteExam.Name = txtName.Text.Trim();
        modelSiteExam.Template = txtTemplate.Text;
        modelSiteExam.IsCreatePage = Boolean.Parse(IsCreatePage.SelectedValue);
        modelSiteExam.ExpandName = ExpandName.SelectedValue;
        modelSiteExam.Folder = txtFolder.Text.Trim();
        modelSiteExam.KeyWords = txtKeyWords.Text.Trim();
        modelSiteExam.Description = D.Common.Function.Encode(txtDescription.Text);
        // Integral and point must be whole-number text, or Int32.Parse throws a FormatException
        // before anything is saved.
        modelSiteExam.Integral = Int32.Parse(txtIntegral.Text.Trim());
        modelSiteExam.Point = Int32.Parse(txtPoint.Text.Trim());
        modelSiteExam.ShowIntegral = CheckShowIntegral.Checked;
        modelSiteExam.ShowPoint = CheckShowPoint.Checked;
        modelSiteExam.AnswerTitle = D.Common.Function.Encode(txtAnswerTitle.Text);

        modelSiteExam.TransitionPage = Boolean.Parse(RadioTransitionPage.SelectedValue);
        modelSiteExam.TransitionExpandName = RadioTransitionExpandName.SelectedValue;
        modelSiteExam.TransitionTemplate = txtTransitionTemplate.Text;
        modelSiteExam.MobileTemplate = txtMobileTemplate.Text;
        modelSiteExam.MobileTransitionTemplate = txtMobileTransitionTemplate.Text;
       
        

        bllSiteExam.SetSite(modelSiteExam);
        // Shows a success message with a link back to this page.
        D.Common.Function.AdminExamMsg(1, "<li>成功设置考试参数</li><li><a href='site.aspx'>返回参数设置</a></li>");

    }
}
