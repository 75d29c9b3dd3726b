/*
 * Adds or edits one exam paper, selected by the ItemId query value, where 0 or absent means add.
 * Page_Load checks the exam login and, on first load, fills in defaults, point labels and the
 * user-group list. It then loads the paper through GetShow under the "ExamEditPaper" permission,
 * or prepares an empty form under "ExamAddPaper". Button3_Click checks the same permission again,
 * validates through Exists, copies the form into the model and adds or updates the paper. On
 * update, the paper may only be started if its question scores add up to the entered total.
 */
namespace ObriLin.Web.admin.exam
{
    using D.BLL; // B_Admin, B_UserGroup, B_SiteUser, B_SiteExam
    using D.Common; // Function
    using D.Exam.BLL; // B_ExamPaper
    using D.Exam.Model; // M_ExamPaper
    using D.Model; // M_SiteUser, M_SiteExam
    using System;
    using System.Data; // DataTable
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_exam_setexampaper : Page, IRequiresSessionState
    {
        protected HtmlLink CssName;
        protected ScriptManager ScriptManager1;
        protected TextBox txtName;
        protected TextBox FilePicPath;
        protected TextBox txtImage;
        protected TextBox txtColumnName;
        protected TextBox txtColumnId;
        protected TextBox txtNumber;
        protected DropDownList DropSaveDir;
        protected DropDownList DropFileName;
        protected TextBox txtTimeLimit;
        protected TextBox txtTotalFraction;
        protected Literal LitTotalValue;
        protected TextBox txtHeGeFraction;
        protected RadioButtonList RadType;
        protected TextBox txtStartTime;
        protected TextBox txtEndTime;
        protected TextBox txtAdvanceTime;
        protected TextBox txtBelateTime;
        protected TextBox txtDelayTime;
        protected HtmlGenericControl Type_1;
        protected RadioButton RadPower1;
        protected RadioButton RadPower2;
        protected CheckBoxList CheckUserGroup;
        protected RadioButton RadPower3;
        protected TextBox txtPowerUserId;
        protected TextBox txtPowerUser;
        protected TextBox txtAnswerNum;
        protected TextBox txtTemplate;
        protected TextBox txtTransitionTemplate;
        protected TextBox txtMobileTemplate;
        protected TextBox txtMobileTransitionTemplate;
        protected RadioButtonList RadioIsCreateTransition;
        protected RadioButtonList RadThemeSave;
        protected TextBox txtIntegral;
        protected Literal LitPointName;
        protected TextBox txtPoint;
        protected Literal LitPointUnit;
        protected TextBox txtRandomTime;
        protected TextBox txtKeyWords;
        protected TextBox txtDescription;
        protected RadioButtonList RadIsStart;
        protected TextBox txtClick;
        protected Button Button3;
        protected HtmlForm form1;

        /// <summary>
        /// Zero means a new paper. Any other value is the paper being edited, re-read from the
        /// query string on every request.
        /// </summary>
        private int ItemId;

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get
            {
                return Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckExamIsLogin();
            modelSiteExam = bllSiteExam.GetModel();
            if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
            {
                // A non-numeric ItemId is swallowed and leaves 0, which silently switches the page
                // to add mode.
                try { ItemId = int.Parse(Request.QueryString["ItemId"]); }
                catch { }
            }
            if (!Page.IsPostBack)
            {
                CssName.Attributes.Add("href", "../css/exam/css.css");
                // Both boxes are marked readonly in the browser, so they are not typed into
                // directly. Their values still post back and are saved by Button3_Click.
                txtColumnName.Attributes.Add("readonly", "");
                txtPowerUser.Attributes.Add("readonly", "");
                AjaxPro.Utility.RegisterTypeForAjax(typeof(D.Exam.BLL.B_ExamPaper));
                modelSiteUser = bllSiteUser.GetModel();
                // The point name and unit labels shown beside txtPoint come from the site user
                // settings.
                LitPointName.Text = modelSiteUser.PointName;
                LitPointUnit.Text = modelSiteUser.PointUnit;
                // A default paper number comes from Function.GetFileName. On add, Exists rejects
                // it if that number is already used.
                txtNumber.Text = Function.GetFileName();
                // For example, opening the form at 14:30 gives a start of 14:30 and an end of
                // 16:30. The format matches the one GetShow writes for an existing paper.
                txtStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                txtEndTime.Text = DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm");
                DataTable dtusergroup = new DataTable();
                dtusergroup = bllUserGroup.GetAll();
                if (dtusergroup.Rows.Count > 0)
                {
                    for (int i = 0; i < dtusergroup.Rows.Count; i++)
                        CheckUserGroup.Items.Add(new ListItem(dtusergroup.Rows[i]["GroupName"].ToString(), dtusergroup.Rows[i]["UserGroupId"].ToString()));
                }
                if (ItemId != 0)
                {
                    // Editing and adding need different permissions. This block runs only on first
                    // load, which is why Button3_Click repeats the check.
                    bllAdmin.CheckIsLogin("ExamEditPaper", "exam");
                    GetShow();
                }
                else
                {
                    bllAdmin.CheckIsLogin("ExamAddPaper", "exam");
                    // The start option is disabled for a new paper, although Button3_Click still
                    // reads its selected value on the add path.
                    RadIsStart.Enabled = false;
                }
            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            // Page_Load checks these permissions only when the page is not a postback, so the
            // submit checks them again here.
            if (ItemId != 0) bllAdmin.CheckIsLogin("ExamEditPaper", "exam");
            else bllAdmin.CheckIsLogin("ExamAddPaper", "exam");
            // Exists validates the name, the number and the main numeric fields before they are
            // parsed below.
            Exists();
            modelExampaper.Name = txtName.Text.Trim();
            modelExampaper.Number = txtNumber.Text.Trim();
            modelExampaper.SaveDir = int.Parse(DropSaveDir.SelectedValue);
            modelExampaper.FileName = int.Parse(DropFileName.SelectedValue);
            modelExampaper.TimeLimit = int.Parse(txtTimeLimit.Text.Trim());
            modelExampaper.TotalFraction = int.Parse(txtTotalFraction.Text.Trim());
            modelExampaper.Type = int.Parse(RadType.SelectedValue);
            modelExampaper.StartTime = DateTime.Parse(txtStartTime.Text);
            modelExampaper.EndTime = DateTime.Parse(txtEndTime.Text);
            modelExampaper.AdvanceTime = int.Parse(txtAdvanceTime.Text.Trim());
            modelExampaper.BelateTime = int.Parse(txtBelateTime.Text.Trim());
            modelExampaper.DelayTime = int.Parse(txtDelayTime.Text.Trim());
            // The three radio buttons map to Power codes 2, 3 and 4, and GetShow maps them back
            // the same way. If none is checked, Power keeps whatever the model already holds.
            if (RadPower1.Checked) modelExampaper.Power = 2;
            else if (RadPower2.Checked) modelExampaper.Power = 3;
            else if (RadPower3.Checked) modelExampaper.Power = 4;
            modelExampaper.AnswerNum = int.Parse(txtAnswerNum.Text.Trim());
            modelExampaper.AddTime = DateTime.Now;
            modelExampaper.UpdateTime = DateTime.Now;
            modelExampaper.IsThemeSave = bool.Parse(RadThemeSave.SelectedValue);
            modelExampaper.ColName = txtColumnName.Text;
            modelExampaper.ColId = int.Parse(txtColumnId.Text);
            modelExampaper.Integral = int.Parse(txtIntegral.Text.Trim());
            modelExampaper.Point = decimal.Parse(txtPoint.Text.Trim());
            modelExampaper.RandomTime = int.Parse(txtRandomTime.Text.Trim());
            modelExampaper.Image = txtImage.Text.Trim();
            modelExampaper.TransitionTemplate = txtTransitionTemplate.Text;
            modelExampaper.KeyWords = txtKeyWords.Text;
            // The description is stored encoded, and GetShow decodes it when refilling the form.
            modelExampaper.Description = Function.Encode(txtDescription.Text.Trim());
            modelExampaper.Click = int.Parse(txtClick.Text.Trim());
            modelExampaper.MobileTemplate = txtMobileTemplate.Text;
            modelExampaper.MobileTransitionTemplate = txtMobileTransitionTemplate.Text;
            modelExampaper.IsCreateTransition = bool.Parse(RadioIsCreateTransition.SelectedValue);
            modelExampaper.HeGeFraction = int.Parse(txtHeGeFraction.Text);
            modelExampaper.PowerUser = txtPowerUser.Text;
            modelExampaper.PowerUserId = txtPowerUserId.Text;
            string strGroupId = string.Empty;
            for (int i = 0; i < CheckUserGroup.Items.Count; i++)
                if (CheckUserGroup.Items[i].Selected) strGroupId += CheckUserGroup.Items[i].Value + ",";
            if (strGroupId.EndsWith(",")) strGroupId = strGroupId.Substring(0, strGroupId.Length - 1);
            modelExampaper.UserGroup = strGroupId;
            modelExampaper.Template = txtTemplate.Text;
            if (ItemId == 0)
            {
                // A new paper takes IsStart straight from the radio list, with no score check,
                // because its questions have not been totalled yet.
                modelExampaper.IsStart = int.Parse(RadIsStart.SelectedValue);
                ItemId = bllExamPaper.Add(modelExampaper);
                Function.AdminExamMsg(1, "<li>成功添加试卷</li><li><a href='exampaperlist.aspx'>返回试卷列表</a> <a href='setexampaper.aspx?ItemId=" + ItemId + "'>修改信息</a> <a href='setexampaper.aspx'>继续添加</a></li>");
            }
            else
            {
                // Both totals are formatted to one decimal place before comparing. Question scores
                // of 100 and an entered total of 100 both give "100.0", so the chosen option is
                // kept; scores of 95.5 against 100 force IsStart to 0.
                if(bllExamPaper.GetPaperTotalValue(ItemId).ToString("0.0")==decimal.Parse(txtTotalFraction.Text.Trim()).ToString("0.0"))
                    modelExampaper.IsStart = int.Parse(RadIsStart.SelectedValue);//只有分数相等的情况才能把可否开始的选项启用
                else
                    modelExampaper.IsStart = 0;//否则设置为不能参加
                // Setting ItemId makes Update target the existing record instead of creating a new
                // one.
                modelExampaper.ItemId = ItemId;
                bllExamPaper.Update(modelExampaper);
                Function.AdminExamMsg(1, "<li>成功修改试卷</li><li><a href='exampaperlist.aspx'>返回试卷列表</a> <a href='setexampaper.aspx?ItemId=" + ItemId + "'>修改信息</a> <a href='setexampaper.aspx'>继续添加</a></li>");
            }
        }

        private void Exists()
        {
            // Each failed check shows an error page through AdminExamMsg with code 0 and a back
            // link.
            if (txtName.Text.Trim().Length == 0) Function.AdminExamMsg(0, "<li>请输入试卷名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (txtNumber.Text.Trim().Length == 0) Function.AdminExamMsg(0, "<li>请输入试卷编号</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            // Duplicate numbers are checked only when adding, so an edited paper may keep its own
            // number.
            if (ItemId == 0 && bllExamPaper.Exists(txtNumber.Text.Trim())) Function.AdminExamMsg(0, "<li>试卷编号重复</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (txtTimeLimit.Text.Trim().Length == 0) Function.AdminExamMsg(0, "<li>考试时长不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (!Function.CheckInteger(txtTimeLimit.Text.Trim())) Function.AdminExamMsg(0, "<li>请输入正确的考试时长</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (txtTotalFraction.Text.Trim().Length == 0) Function.AdminExamMsg(0, "<li>试卷总分数不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (!Function.CheckInteger(txtTotalFraction.Text.Trim())) Function.AdminExamMsg(0, "<li>请输入正确的试卷总分数</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (!Function.CheckInteger(txtAnswerNum.Text.Trim())) Function.AdminExamMsg(0, "<li>请输入正确的用户回答次数</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            // For type "1" only, the advance, late-entry and delay time fields are also checked as
            // integers.
            if (RadType.SelectedValue == "1")
            {
                if (txtAdvanceTime.Text.Trim().Length == 0) Function.AdminExamMsg(0, "<li>提前发卷时间不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckInteger(txtAdvanceTime.Text.Trim())) Function.AdminExamMsg(0, "<li>请输入正确的提前发卷时间</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtBelateTime.Text.Trim().Length == 0) Function.AdminExamMsg(0, "<li>禁考时限不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckInteger(txtBelateTime.Text.Trim())) Function.AdminExamMsg(0, "<li>请输入正确的禁考时限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckInteger(txtDelayTime.Text.Trim())) Function.AdminExamMsg(0, "<li>请输入正确的交卷时间</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }

        private void GetShow()
        {
            // Refills the form from the stored paper, reversing the field copy done in
            // Button3_Click.
            modelExampaper = bllExamPaper.GetModel(ItemId);
            txtName.Text = modelExampaper.Name;
            txtNumber.Text = modelExampaper.Number;
            DropSaveDir.SelectedValue = modelExampaper.SaveDir.ToString();
            DropFileName.SelectedValue = modelExampaper.FileName.ToString();
            txtTimeLimit.Text = modelExampaper.TimeLimit.ToString();
            txtTotalFraction.Text = modelExampaper.TotalFraction.ToString();
            RadType.SelectedValue = modelExampaper.Type.ToString();
            txtDelayTime.Text = modelExampaper.DelayTime.ToString();
            txtAnswerNum.Text = modelExampaper.AnswerNum.ToString();
            // Only for type 1 is the inline style of the Type_1 container cleared; for other types
            // it keeps the style set in markup.
            if (modelExampaper.Type == 1) Type_1.Style.Value = "";
            txtStartTime.Text = modelExampaper.StartTime.ToString("yyyy-MM-dd HH:mm");
            txtEndTime.Text = modelExampaper.EndTime.ToString("yyyy-MM-dd HH:mm");
            txtAdvanceTime.Text = modelExampaper.AdvanceTime.ToString();
            txtBelateTime.Text = modelExampaper.BelateTime.ToString();
            switch (modelExampaper.Power)
            {
                case 2: RadPower1.Checked = true; break;
                case 3: RadPower2.Checked = true; break;
                case 4: RadPower3.Checked = true; break;
            }
            // Wrapping the list in commas makes the match whole-value. ",3,17," contains ",17,"
            // but not ",7,", so group 7 is not ticked because of group 17.
            string strGroupId = "," + modelExampaper.UserGroup + ",";
            for (int i = 0; i < CheckUserGroup.Items.Count; i++)
            {
                if (strGroupId.IndexOf("," + CheckUserGroup.Items[i].Value + ",") != -1)
                    CheckUserGroup.Items[i].Selected = true;
            }
            txtTemplate.Text = modelExampaper.Template;
            RadIsStart.SelectedValue = modelExampaper.IsStart.ToString();
            // The start option stays enabled only when GetIsGarvanex returns true for this paper.
            if (!bllExamPaper.GetIsGarvanex(ItemId)) RadIsStart.Enabled = false;
            RadThemeSave.SelectedValue = modelExampaper.IsThemeSave.ToString();
            // Shows the sum of the question scores next to the entered total. Button3_Click
            // compares the same sum with the total to decide IsStart.
            LitTotalValue.Text = "<font color=red>试卷各题总分数：" + bllExamPaper.GetPaperTotalValue(ItemId) + " 分</font>";
            txtColumnId.Text = modelExampaper.ColId.ToString();
            txtColumnName.Text = modelExampaper.ColName;
            txtIntegral.Text = modelExampaper.Integral.ToString();
            txtPoint.Text = modelExampaper.Point.ToString();
            txtRandomTime.Text = modelExampaper.RandomTime.ToString();
            txtImage.Text = modelExampaper.Image;
            txtTransitionTemplate.Text = modelExampaper.TransitionTemplate;
            txtKeyWords.Text = modelExampaper.KeyWords;
            txtDescription.Text = Function.Decode(modelExampaper.Description);
            txtClick.Text = modelExampaper.Click.ToString();
            txtMobileTemplate.Text = modelExampaper.MobileTemplate;
            txtMobileTransitionTemplate.Text = modelExampaper.MobileTransitionTemplate;
            RadioIsCreateTransition.SelectedValue = modelExampaper.IsCreateTransition.ToString();
            txtHeGeFraction.Text = modelExampaper.HeGeFraction.ToString();
            txtPowerUser.Text = modelExampaper.PowerUser;
            txtPowerUserId.Text = modelExampaper.PowerUserId;
        }

        private B_Admin bllAdmin = new B_Admin();
        private B_UserGroup bllUserGroup = new B_UserGroup();
        private B_ExamPaper bllExamPaper = new B_ExamPaper();
        private M_ExamPaper modelExampaper = new M_ExamPaper();
        private B_SiteUser bllSiteUser = new B_SiteUser();
        private M_SiteUser modelSiteUser = new M_SiteUser();
        private B_SiteExam bllSiteExam = new B_SiteExam();
        private M_SiteExam modelSiteExam = new M_SiteExam();
    }
}
