/*
 * Creates or edits a survey. An Id of 0 in the query string means a new survey. On first load the
 * form gets default times and the vote-limit choices, and for an existing survey its stored
 * values. On submit, Exists checks the inputs and the model is filled from the controls. A new
 * survey is then added and gets its own answer table with five fields; an existing one is updated
 * by Id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;
using D.BLL.Survey;
using D.Model.Survey;

public partial class admin_survey_setsurvey : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private M_Admin modelAdmin = new M_Admin();
    private B_VoteLimit bllVoteLimit = new B_VoteLimit();
    private B_Survey bllSurvey = new B_Survey();
    private M_Survey modelSurvey = new M_Survey();
    private B_Model bllModel = new B_Model();

    protected int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // The admin is loaded on every request, including postbacks, so btnSubmit_Click can store
        // its AdminId.
        modelAdmin = bllAdmin.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // These defaults are a start of now and an end one day later, and GetShow overwrites
            // them when Id is set.
            txtStartTime.Text = DateTime.Now.ToString();
            txtEndTime.Text = DateTime.Now.AddDays(1).ToString();
            // The list must be filled before GetShow, so that setting DropVoteLimit.SelectedValue
            // there can match an existing item.
            BindVoteLimit();
            if (Id != 0)
                GetShow();
        }
    }

    private void BindVoteLimit()
    {
        DataTable dt = new DataTable();
        dt = bllVoteLimit.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropVoteLimit.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The inputs are checked before any control value is read into the model.
        Exists();
        modelSurvey.UserId = 0;
        modelSurvey.UserName = string.Empty;
        modelSurvey.AdminId = modelAdmin.AdminId;
        modelSurvey.Name = txtName.Text.Trim();
        modelSurvey.EnName = txtEnName.Text.Trim();
        modelSurvey.VoteLimitId = int.Parse(DropVoteLimit.SelectedValue);
        modelSurvey.AdminTemplate = txtAdminTemplate.Text;
        modelSurvey.HtmlTemplate = string.Empty;
        // The int.Parse, bool.Parse and DateTime.Parse calls throw FormatException on text they
        // cannot read, e.g. an empty txtIntegral.
        modelSurvey.Skip = int.Parse(RadioSkip.SelectedValue);
        modelSurvey.SkipLang = txtSkipLang.Text;
        modelSurvey.SkipUrl = txtSkipUrl.Text;
        modelSurvey.Integral = int.Parse(txtIntegral.Text);
        // bool.Parse accepts "True" or "False" in any case, which matches the bool.ToString values
        // that GetShow selects.
        modelSurvey.IsValidate = bool.Parse(txtIsValidate.SelectedValue);
        modelSurvey.AddTime = DateTime.Now;
        modelSurvey.UpdateTime = DateTime.Now;
        modelSurvey.IsUnlockTime = bool.Parse(txtIsUnlockTime.SelectedValue);
        // DateTime.Parse uses the current culture, the same culture that DateTime.ToString used
        // when filling these boxes.
        modelSurvey.StartTime = DateTime.Parse(txtStartTime.Text);
        modelSurvey.EndTime = DateTime.Parse(txtEndTime.Text);
        modelSurvey.IsStatus = bool.Parse(radIsStatus.SelectedValue);
        // Id is 0 only when the query gave no usable Id, so this branch creates a new survey.
        if (Id == 0)
        {
            // Add returns the new record's Id, which the edit link in the message below uses.
            Id = bllSurvey.Add(modelSurvey);
            // This prefix must match the one infolist.aspx.cs uses to read answer rows, e.g.
            // EnName "poll1" gives D_Survey_U_poll1.
            string name = "D_Survey_U_" + txtEnName.Text.Trim();
            bllModel.CreateTable(name);
            bllModel.CreateTableField(name, "UserId", "int");
            bllModel.CreateTableField(name, "UserName", "nvarchar");
            bllModel.CreateTableField(name, "ip", "nvarchar");
            bllModel.CreateTableField(name, "AddTime", "datetime");
            bllModel.CreateTableField(name, "UpdateTime", "datetime");
            Function.AdminMsg(1, "<li>成功添加调查</li><li><a href='survey/surveylist.aspx'>返回列表</a> <a href='survey/setsurvey.aspx'>继续添加</a> <a href='survey/setsurvey.aspx?Id=" + Id + "'>修改调查</a></li>");
        }
        else
        {
            // modelSurvey is a fresh object on each request, so the Id must be set here before
            // Update.
            modelSurvey.Id = Id;
            bllSurvey.Update(modelSurvey);
            Function.AdminMsg(1, "<li>成功修改调查</li><li><a href='survey/surveylist.aspx'>返回列表</a> <a href='survey/setsurvey.aspx'>继续添加</a> <a href='survey/setsurvey.aspx?Id=" + Id + "'>修改调查</a></li>");
        }
    }

    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(1, "<li>调查名称不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtEnName.Text.Trim().Length == 0)
            Function.AdminMsg(1, "<li>调查英文名称不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Per its message, the English name may hold only letters, digits and underscores; it also
        // becomes part of a table name.
        if (!Function.CheckLetterAndNumber(txtEnName.Text.Trim()))
            Function.UserMsg(0, "<li>调查英文名称只能是英文、数字和下划线</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The duplicate check applies only to new surveys, because GetShow locks txtEnName when
        // editing.
        if (Id == 0 && bllSurvey.Exists(txtEnName.Text.Trim()))
            Function.AdminMsg(1, "<li>调查英文名称不能重复</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

    }

    private void GetShow()
    {
        modelSurvey = bllSurvey.GetModel(Id);
        txtName.Text = modelSurvey.Name;
        txtEnName.Text = modelSurvey.EnName;
        // EnName cannot be edited because the survey's answer table name was already built from
        // it.
        txtEnName.Enabled = false;
        DropVoteLimit.SelectedValue = modelSurvey.VoteLimitId.ToString();
        txtAdminTemplate.Text = modelSurvey.AdminTemplate;
        RadioSkip.SelectedValue = modelSurvey.Skip.ToString();
        txtSkipLang.Text = modelSurvey.SkipLang;
        txtSkipUrl.Text = modelSurvey.SkipUrl;
        txtIntegral.Text = modelSurvey.Integral.ToString();
        txtIsValidate.SelectedValue = modelSurvey.IsValidate.ToString();
        txtIsUnlockTime.SelectedValue = modelSurvey.IsUnlockTime.ToString();
        txtStartTime.Text = modelSurvey.StartTime.ToString();
        txtEndTime.Text = modelSurvey.EndTime.ToString();
        radIsStatus.SelectedValue = modelSurvey.IsStatus.ToString();
    }
}
