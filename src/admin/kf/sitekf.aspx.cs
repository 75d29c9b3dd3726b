/*
 * Admin page for the site-wide online service settings. On the first load it reads the single
 * settings model and copies each value into its control. On save it reads the controls back,
 * parses the choice lists and the word count, and stores the result with SetSiteUser. Controls and
 * model fields match one to one in both directions, so any new setting must be added to both
 * ShowInfo and Button1_Click.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_kf_sitekf : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_SiteKF bllSiteKF = new B_SiteKF();
    M_SiteKF modelSiteKF = new M_SiteKF();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            ShowInfo();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The list values must be text that bool.Parse or int.Parse accepts, such as True/False
        // for IsOnline and ClearMessage; any other value throws and nothing is saved.
        modelSiteKF.IsOnline = bool.Parse(IsOnline.SelectedValue);
        modelSiteKF.IsMessage = int.Parse(IsMessage.SelectedValue);
        modelSiteKF.ClearMessage = bool.Parse(ClearMessage.SelectedValue);
        modelSiteKF.RobotName = txtRobotName.Text.Trim();
        modelSiteKF.RobotWelcome = txtRobotWelcome.Text.Trim();
        modelSiteKF.RobotNotLanguage = txtRobotNotLanguage.Text.Trim();
        // A blank or non-numeric word count throws FormatException before SetSiteUser is reached.
        modelSiteKF.WordCount = int.Parse(txtWordCount.Text.Trim());
        modelSiteKF.UrlTemplate = txtUrlTemplate.Text.Trim();
        modelSiteKF.RobotTemplate = txtRobotTemplate.Text.Trim();
        modelSiteKF.PeopleTemplate = txtPeopleTemplate.Text.Trim();
        modelSiteKF.Width = txtWidth.Text.Trim();
        modelSiteKF.Height = txtHeight.Text.Trim();
        modelSiteKF.Folder = txtFolder.Text.Trim();
        bllSiteKF.SetSiteUser(modelSiteKF);
        D.Common.Function.AdminMsg(1, "<li>成功设置在线客服参数</li><li><a href='kf/sitekf.aspx'>返回在线客服参数设置页面</a></li>");
    }
    private void ShowInfo()
    {
        modelSiteKF = bllSiteKF.GetModel();
        // bool.ToString gives "True" or "False", and an int gives its digits, so the lists need
        // items with exactly those values for the stored setting to be selected.
        IsOnline.SelectedValue = modelSiteKF.IsOnline.ToString();
        IsMessage.SelectedValue = modelSiteKF.IsMessage.ToString();
        ClearMessage.SelectedValue = modelSiteKF.ClearMessage.ToString();
        txtRobotName.Text = modelSiteKF.RobotName;
        txtRobotWelcome.Text = modelSiteKF.RobotWelcome;
        txtRobotNotLanguage.Text =  modelSiteKF.RobotNotLanguage;
        txtWordCount.Text = modelSiteKF.WordCount.ToString();
        txtUrlTemplate.Text = modelSiteKF.UrlTemplate;
        txtRobotTemplate.Text = modelSiteKF.RobotTemplate;
        txtPeopleTemplate.Text = modelSiteKF.PeopleTemplate;
        txtWidth.Text = modelSiteKF.Width;
        txtHeight.Text = modelSiteKF.Height;
        txtFolder.Text = modelSiteKF.Folder;
    }
}
