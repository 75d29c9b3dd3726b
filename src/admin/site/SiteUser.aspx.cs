/*
 * Edits the site-wide member settings. On first view Page_Load binds the info-model list to
 * RepInfoModel and then calls ShowInfo to copy the stored M_SiteUser into the form. That order
 * matters because ShowInfo fills the repeater's title boxes by matching model ids against rows
 * that must already exist. Button1_Click reads the controls back into a model, packs paired and
 * list fields into delimited strings, saves through SetSiteUser and reports with
 * Function.AdminMsg. ShowInfo decodes the same string formats, so the two methods must change
 * together.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using System.Text.RegularExpressions;
using D.Common;

    public partial class admin_site_SiteUser : System.Web.UI.Page
    {
        B_Admin bllAdmin=new B_Admin();
        B_Site bllSite =new B_Site();
        D.Model.M_Site  modelSite=new D.Model.M_Site();
        B_TemplateProgram bllTemplateProgram = new B_TemplateProgram();
        B_SiteUser bllSiteUser = new B_SiteUser();
        D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
        B_InfoModel bllInfoModel=new B_InfoModel();
		protected void Page_Load(object sender, EventArgs e)
		{
            // This runs on postbacks as well, so a save also has to pass the "SiteUser" check.
            bllAdmin.CheckIsLogin("SiteUser");
            if (!Page.IsPostBack)
            {
                CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
                P_Go.ImageUrl = "../images/p_go.gif";
                modelSite = bllSite.GetModel();
                // Shows the folder of the template in use; for example, TemplateFolder "skin" and
                // folder "default" show /skin/default/.
                LitUserSpaceTemplateFolder.Text = "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + "/";
                BindInfoModel();
                ShowInfo();
            }
		}
        /// <summary>
        /// Binds one repeater row per info-model row. Each row's txtModelId and txtModelTitle boxes
        /// are later matched by ShowInfo and read back by Button1_Click.
        /// </summary>
        private void BindInfoModel()
        {
            DataTable dt = bllInfoModel.GetList();
            RepInfoModel.DataSource = dt;
            RepInfoModel.DataBind();
        }
		protected void Button1_Click(object sender, EventArgs e)
		{
            // The radio lists must hold "True"/"False" as values, the same text ShowInfo writes
            // with bool.ToString(). bool.Parse throws on any other value.
            modelSiteUser.IsUserOnline = bool.Parse(RadUserOnline.SelectedValue);
            modelSiteUser.IsReg = bool.Parse(IsReg.SelectedValue);
            modelSiteUser.IsEmailVer = bool.Parse(IsEmailVer.SelectedValue);
            modelSiteUser.IsEmailOne = bool.Parse(IsEmailOne.SelectedValue);
            // Questions are typed one per line and stored comma-separated, so "a\r\nb" becomes
            // "a,b". ShowInfo turns commas back into line breaks, so a comma typed inside a
            // question comes back as two lines.
            modelSiteUser.Question = Regex.Replace(txtQuestion.Text, "\r\n", ",", RegexOptions.IgnoreCase);
            modelSiteUser.IsRegVer = bool.Parse(IsRegVer.SelectedValue);
            // Each numeric box must hold an integer once trimmed, because int.Parse throws
            // FormatException on empty or non-numeric text.
            modelSiteUser.LoginErrorNum = int.Parse(txtLoginErrorNum.Text.Trim());
            modelSiteUser.EnjoinTime = int.Parse(txtEnjoinTime.Text.Trim());
            modelSiteUser.LoginAddIntegral = int.Parse(txtLoginAddIntegral.Text.Trim());
            modelSiteUser.DayLoginNum = int.Parse(txtDayLoginNum.Text.Trim());
            modelSiteUser.IsLoginVer = bool.Parse(IsLoginVer.SelectedValue);
            modelSiteUser.IsQuestion = IsQuestion.Checked;
            modelSiteUser.IsRegEmail = IsRegEmail.Checked;
            modelSiteUser.IsInvite = bool.Parse(IsInvite.SelectedValue);
            modelSiteUser.IsCommentVer = IsCommentVer.Checked;
            modelSiteUser.IsAnonymityComment = IsAnonymityComment.Checked;
            modelSiteUser.EditorType = EditorType.SelectedValue;
            modelSiteUser.EmailVerContent = txtEmailVerContent.Text.Trim();
            modelSiteUser.EmailBackPassContent = txtEmailBackPassContent.Text;
            modelSiteUser.IsAuditingComment = IsAuditingComment.Checked;
            modelSiteUser.UserNameStartLength = int.Parse(txtUserNameStartLength.Text.Trim());
            modelSiteUser.UserNameEndLength = int.Parse(txtUserNameEndLength.Text.Trim());
            modelSiteUser.UserNameDisabled = txtUserNameDisabled.Text;
            modelSiteUser.PointName = txtPointName.Text;
            modelSiteUser.PointUnit = txtPointUnit.Text;
            // Each pair of boxes is joined with "$", so 10 and 1 become "10$1". ShowInfo splits on
            // "$" and reads parts 0 and 1 back into the same boxes.
            modelSiteUser.MoneyPoint = txtMoneyPoint1.Text.Trim() + "$" + txtMoneyPoint2.Text.Trim();
            modelSiteUser.MoneyExpire = txtMoneyExpire1.Text.Trim() + "$" + txtMoneyExpire2.Text.Trim(); 
            modelSiteUser.IntegralPoint = txtIntegralPoint1.Text.Trim() + "$" + txtIntegralPoint2.Text.Trim();
            modelSiteUser.IntegralExpire = txtIntegralExpire1.Text.Trim() + "$" + txtIntegralExpire2.Text.Trim();
            modelSiteUser.LoginAddPoint = int.Parse(txtLoginAddPoint.Text.Trim());
            modelSiteUser.RegLogin =int.Parse(RegLogin.SelectedValue);
            modelSiteUser.CommonIntegral = int.Parse(txtCommonIntegral.Text.Trim());
            modelSiteUser.CommonPoint = int.Parse(txtCommonPoint.Text.Trim());
            modelSiteUser.IsExpandInfo = bool.Parse(IsExpandInfo.SelectedValue);
            modelSiteUser.OpenLink = bool.Parse(OpenLink.SelectedValue);
            modelSiteUser.PassWordModel = int.Parse(PassWordModel.SelectedValue);
            modelSiteUser.SpaceTemplateFolder = txtUserSpaceFolder.Text.Trim();
            modelSiteUser.SpaceFileFolder = txtUserSpaceFileFolder.Text.Trim();
            modelSiteUser.IsURLRewriting = bool.Parse(RadSpaceUrlRe.SelectedValue);
            //栏目
            string str = string.Empty;
            // Builds "id=title" entries separated by commas, with only the title trimmed. For
            // example, rows 1/News and 2/Blog give "1=News,2=Blog,".
            if (RepInfoModel.Items.Count > 0)
            {
                for (int i = 0; i < RepInfoModel.Items.Count; i++)
                {
                    str +=((TextBox)RepInfoModel.Items[i].FindControl("txtModelId")).Text+"="+
                        ((TextBox)RepInfoModel.Items[i].FindControl("txtModelTitle")).Text.Trim() + ",";
                }
            }
            // Drops the trailing comma, giving "1=News,2=Blog". With no rows, str stays empty.
            if (str.EndsWith(",")) str = str.Substring(0,str.Length-1);
            modelSiteUser.CommentTitle = str;

            modelSiteUser.SpaceDomain = bool.Parse(radSpaceDomain.SelectedValue);
            modelSiteUser.DomainDisabled = txtDomainDisabled.Text;
            // ShowInfo runs only on first view, so on this postback modelSiteUser is the fresh
            // instance from the field initializer, filled only by the assignments above.
            bllSiteUser.SetSiteUser(modelSiteUser);
            Function.AdminMsg(1, "<li>成功设置用户参数</li>" +
            "<li><a href='site/SiteUser.aspx'>返回用户参数设置页面</a></li>");
		}
        private void ShowInfo()
        {
            modelSiteUser = bllSiteUser.GetModel();
            // The labels show the unit directly followed by the name; for example, unit "x" and
            // name "Points" give "xPoints".
            LitPoint.Text = modelSiteUser.PointUnit+modelSiteUser.PointName;
            LitPoint1.Text = modelSiteUser.PointName;
            LitPoint2.Text = modelSiteUser.PointName;
            LitPoint3.Text = modelSiteUser.PointUnit + modelSiteUser.PointName;
            LitPoint4.Text = modelSiteUser.PointName;
            LitPoint5.Text = modelSiteUser.PointUnit + modelSiteUser.PointName;
            LitCommonPoint.Text = modelSiteUser.PointUnit + modelSiteUser.PointName;
            if (modelSiteUser != null)
            {
                RadUserOnline.SelectedValue = modelSiteUser.IsUserOnline.ToString();
                IsReg.SelectedValue = modelSiteUser.IsReg.ToString();
                IsEmailVer.SelectedValue = modelSiteUser.IsEmailVer.ToString();
                IsEmailOne.SelectedValue = modelSiteUser.IsEmailOne.ToString();
                // Reverses the comma join done in Button1_Click so each stored question appears on
                // its own line.
                txtQuestion.Text = Regex.Replace(modelSiteUser.Question,",","\r\n", RegexOptions.IgnoreCase);
                IsRegVer.SelectedValue = modelSiteUser.IsRegVer.ToString();
                txtLoginErrorNum.Text = modelSiteUser.LoginErrorNum.ToString();
                txtEnjoinTime.Text = modelSiteUser.EnjoinTime.ToString();
                txtLoginAddIntegral.Text = modelSiteUser.LoginAddIntegral.ToString();
                txtDayLoginNum.Text = modelSiteUser.DayLoginNum.ToString();
                IsLoginVer.SelectedValue = modelSiteUser.IsLoginVer.ToString();
                IsQuestion.Checked = modelSiteUser.IsQuestion;
                IsRegEmail.Checked = modelSiteUser.IsRegEmail;
                IsInvite.SelectedValue = modelSiteUser.IsInvite.ToString();
                IsCommentVer.Checked = modelSiteUser.IsCommentVer;
                IsAnonymityComment.Checked = modelSiteUser.IsAnonymityComment;
                // Setting SelectedValue to a value that is not among the list items throws, so
                // stored values must match the items in the markup.
                EditorType.SelectedValue = modelSiteUser.EditorType;
                txtEmailVerContent.Text = modelSiteUser.EmailVerContent.ToString();
                txtEmailBackPassContent.Text = modelSiteUser.EmailBackPassContent.ToString();
                IsAuditingComment.Checked = modelSiteUser.IsAuditingComment;
                txtUserNameStartLength.Text = modelSiteUser.UserNameStartLength.ToString();
                txtUserNameEndLength.Text = modelSiteUser.UserNameEndLength.ToString();
                txtUserNameDisabled.Text = modelSiteUser.UserNameDisabled;
                txtPointName.Text = modelSiteUser.PointName;
                txtPointUnit.Text = modelSiteUser.PointUnit;
                // Each stored pair must contain "$", or index 1 is out of range and the second
                // line of the pair throws IndexOutOfRangeException.
                txtMoneyPoint1.Text = modelSiteUser.MoneyPoint.Split('$')[0];
                txtMoneyPoint2.Text = modelSiteUser.MoneyPoint.Split('$')[1];
                txtMoneyExpire1.Text = modelSiteUser.MoneyExpire.Split('$')[0];
                txtMoneyExpire2.Text = modelSiteUser.MoneyExpire.Split('$')[1];
                txtIntegralPoint1.Text = modelSiteUser.IntegralPoint.Split('$')[0];
                txtIntegralPoint2.Text = modelSiteUser.IntegralPoint.Split('$')[1];
                txtIntegralExpire1.Text = modelSiteUser.IntegralExpire.Split('$')[0];
                txtIntegralExpire2.Text = modelSiteUser.IntegralExpire.Split('$')[1];
                txtLoginAddPoint.Text = modelSiteUser.LoginAddPoint.ToString();
                RegLogin.SelectedValue = modelSiteUser.RegLogin.ToString();
                txtCommonIntegral.Text = modelSiteUser.CommonIntegral.ToString();
                txtCommonPoint.Text = modelSiteUser.CommonPoint.ToString();
                IsExpandInfo.SelectedValue = modelSiteUser.IsExpandInfo.ToString();
                OpenLink.SelectedValue = modelSiteUser.OpenLink.ToString();
                PassWordModel.SelectedValue = modelSiteUser.PassWordModel.ToString();
                txtUserSpaceFolder.Text = modelSiteUser.SpaceTemplateFolder;
                txtUserSpaceFileFolder.Text = modelSiteUser.SpaceFileFolder;
                RadSpaceUrlRe.SelectedValue = modelSiteUser.IsURLRewriting.ToString();
                //栏目ID
                string commentTitle = modelSiteUser.CommentTitle;
                // Each stored "id=title" entry is compared with every repeater row. Rows with no
                // matching id are left as bound.
                string[] commentTitleID = commentTitle.Split(',');
                if (RepInfoModel.Items.Count > 0)
                {
                    for (int i = 0; i < RepInfoModel.Items.Count; i++)
                    {
                        for (int j = 0; j < commentTitleID.Length; j++)
                        {
                            // The id text must match exactly. On a match, the part after the first
                            // "=" becomes the row's title, so "2=Blog" puts "Blog" in row 2.
                            if (commentTitleID[j].Split('=')[0] == ((TextBox)RepInfoModel.Items[i].FindControl("txtModelId")).Text)
                            {
                                ((TextBox)RepInfoModel.Items[i].FindControl("txtModelTitle")).Text = commentTitleID[j].Split('=')[1];
                            }
                        }
                    }
                }
                radSpaceDomain.SelectedValue = modelSiteUser.SpaceDomain.ToString();
                txtDomainDisabled.Text = modelSiteUser.DomainDisabled;
            }
        }
    }
