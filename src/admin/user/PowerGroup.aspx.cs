/*
 * Admin page that creates or edits one power group. Page_Load checks the admin login and reads
 * PowerId. On first load it fills the iframe dropdown, trims the PowerGroupStr options for the
 * configured data path, binds the info-model and form repeaters, and calls GetShow when PowerId is
 * nonzero. Button1_Click turns every checkbox list and repeater row into delimited strings on the
 * shared modelPowerGroup, then adds or updates depending on PowerId. GetShow must run after the
 * repeaters are bound, because it reads each row's id from a text box inside that row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

public partial class admin_user_PowerGroup : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    /// <summary>
    /// Shared by two methods: Button1_Click fills it for saving, and GetShow replaces it with the
    /// stored record.
    /// </summary>
    private D.Model.M_PowerGroup modelPowerGroup = new D.Model.M_PowerGroup();
    private D.BLL.B_Iframe bllIframe = new D.BLL.B_Iframe();
    /// <summary>
    /// A value of 0 means add and a positive value means edit. A missing or non-integer query value
    /// leaves it at 0, so the page behaves as add.
    /// </summary>
    private int PowerId;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.bllAdmin.CheckIsLogin("PowerGroup");
        if (!string.IsNullOrEmpty(Request.QueryString["PowerId"]))
        {
            try
            {
                this.PowerId = int.Parse(Request.QueryString["PowerId"]);
            }
            catch
            { }
        }
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
            DataTable dt = new DataTable();
            // Only children of parent 0 are listed. Name becomes the item text and Id the item
            // value, which Button1_Click later reads back with int.Parse.
            dt = this.bllIframe.GetChild(0);
            for (int i = 0; i < dt.Rows.Count; i++)
                DropIframe.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
            // Removes options that do not apply to the active data path. ListItem equality
            // compares both text and value, so an item is only removed when both match the markup
            // exactly.
            switch (D.Common.Param.Path.ToLower())
            {
                case "d.sqldal":
                    this.PowerGroupStr.Items.Remove(new ListItem("备份数据库", "BackupDatabase"));
                    this.PowerGroupStr.Items.Remove(new ListItem("压缩数据库", "CompressDatabase"));
                    break;
                case "d.accdal":
                    this.PowerGroupStr.Items.Remove(new ListItem("备份数据库", "BackUpSQLServer"));
                    this.PowerGroupStr.Items.Remove(new ListItem("还原数据库", "RestoreSQLServer"));
                    this.PowerGroupStr.Items.Remove(new ListItem("更改数据库", "ChangeDatabase"));
                    break;
                default:
                    break;
            }
            // Both repeaters must be bound before GetShow, which walks their rows to set the
            // checkboxes.
            InfoStrBind();
            FormStrBind();
            if (this.PowerId != 0)
                GetShow();
        }
    }

    private void InfoStrBind()
    {
        this.RepInfo.DataSource = this.bllInfoModel.GetAll();
        this.RepInfo.DataBind();
    }
    private void FormStrBind()
    {
        this.RepForm.DataSource = this.bllForm.GetAll();
        this.RepForm.DataBind();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Reports through AdminMsg when the group name is blank.
        Exists();
        // Selected values are joined with a leading and trailing comma: with A and C selected the
        // result is ",A,C,", and with nothing selected it is ",". GetShow relies on these wrapping
        // commas for its IndexOf membership test.
        string _powergroupstr = ",";
        for (int i = 0; i < PowerGroupStr.Items.Count; i++)
            if (PowerGroupStr.Items[i].Selected)
                _powergroupstr += PowerGroupStr.Items[i].Value + ",";
        this.modelPowerGroup.GroupName = txtGroupName.Text.Trim();
        this.modelPowerGroup.IframeId = int.Parse(DropIframe.SelectedValue);
        this.modelPowerGroup.GroupDesc = txtGroupDesc.Text;
        this.modelPowerGroup.PowerGroupStr = _powergroupstr;
        this.modelPowerGroup.FengGe = int.Parse(this.radFengGe.SelectedValue);
        // Each info-model row becomes "id=show|insert|update|delete|auditing", and rows are joined
        // by commas. For example, model 3 with Show and Insert checked and auditing 1 gives
        // "3=1|1|0|0|1". The four flags follow the order of the indexes 0 to 3 that GetShow passes
        // to GetModelPower.
        StringBuilder sb_infostr = new StringBuilder();
        if (this.RepInfo.Items.Count > 0)
        {
            for (int i = 0; i < this.RepInfo.Items.Count; i++)
            {
                sb_infostr.Append(((TextBox)this.RepInfo.Items[i].FindControl("txtModelId")).Text + "=");
                if (((CheckBox)this.RepInfo.Items[i].FindControl("Show")).Checked)
                    sb_infostr.Append("1|");
                else
                    sb_infostr.Append("0|");
                if (((CheckBox)this.RepInfo.Items[i].FindControl("Insert")).Checked)
                    sb_infostr.Append("1|");
                else
                    sb_infostr.Append("0|");
                if (((CheckBox)this.RepInfo.Items[i].FindControl("Update")).Checked)
                    sb_infostr.Append("1|");
                else
                    sb_infostr.Append("0|");
                if (((CheckBox)this.RepInfo.Items[i].FindControl("Delete")).Checked)
                    sb_infostr.Append("1|");
                else
                    sb_infostr.Append("0|");
                sb_infostr.Append(((RadioButtonList)this.RepInfo.Items[i].FindControl("RadioAuditing")).SelectedValue);
                sb_infostr.Append(",");
            }
        }
        // Removes the comma after the last row. With no rows the string stays empty.
        if (sb_infostr.ToString().EndsWith(","))
            sb_infostr.Remove(sb_infostr.Length - 1, 1);
        this.modelPowerGroup.InfoStr = sb_infostr.ToString();

        // Form rows use the same layout without the auditing field. Because nothing follows the
        // Delete flag, its bar is kept: form 5 with only Show checked gives "5=1|0|0|0|".
        StringBuilder sb_formstr = new StringBuilder();
        if (this.RepForm.Items.Count > 0)
        {
            for (int i = 0; i < this.RepForm.Items.Count; i++)
            {
                sb_formstr.Append(((TextBox)this.RepForm.Items[i].FindControl("txtFormId")).Text + "=");
                if (((CheckBox)this.RepForm.Items[i].FindControl("Show")).Checked)
                    sb_formstr.Append("1|");
                else
                    sb_formstr.Append("0|");
                if (((CheckBox)this.RepForm.Items[i].FindControl("Insert")).Checked)
                    sb_formstr.Append("1|");
                else
                    sb_formstr.Append("0|");
                if (((CheckBox)this.RepForm.Items[i].FindControl("Update")).Checked)
                    sb_formstr.Append("1|");
                else
                    sb_formstr.Append("0|");
                if (((CheckBox)this.RepForm.Items[i].FindControl("Delete")).Checked)
                    sb_formstr.Append("1|");
                else
                    sb_formstr.Append("0|");
                sb_formstr.Append(",");
            }
        }
        if (sb_formstr.ToString().EndsWith(","))
            sb_formstr.Remove(sb_formstr.Length - 1, 1);
        this.modelPowerGroup.FormStr = sb_formstr.ToString();

        // Shop, exam and OA permissions use the same comma-wrapped format as PowerGroupStr, so
        // GetShow can test them the same way.
        string _shoppower = ",";
        for (int i = 0; i < ShopPower.Items.Count; i++)
            if (ShopPower.Items[i].Selected)
                _shoppower += ShopPower.Items[i].Value + ",";
        this.modelPowerGroup.ShopPower = _shoppower;

        string _exampower = ",";
        for (int i = 0; i < ExamPower.Items.Count; i++)
            if (ExamPower.Items[i].Selected)
                _exampower += ExamPower.Items[i].Value + ",";
        this.modelPowerGroup.ExamPower = _exampower;

        string _oapower = ",";
        for (int i = 0; i < OAPower.Items.Count; i++)
            if (OAPower.Items[i].Selected)
                _oapower += OAPower.Items[i].Value + ",";
        this.modelPowerGroup.OaPower = _oapower;

        // These values are set the same way on both the add and the update path.
        this.modelPowerGroup.AdminId = 0;
        this.modelPowerGroup.AddTime = DateTime.Now;
        this.modelPowerGroup.UpdateTime = DateTime.Now;
        this.modelPowerGroup.IsSystem = false;
        // Add returns the new id, and storing it in PowerId makes the edit link in the success
        // message point at the created record.
        if (this.PowerId == 0)
        {
            this.PowerId = this.bllPowerGroup.Add(this.modelPowerGroup);
            D.Common.Function.AdminMsg(1, "<li>成功添加管理员组</li><li><a href='user/PowerGroupList.aspx'>返回列表</a> <a href='user/PowerGroup.aspx?PowerId=" + this.PowerId + "'>修改管理员组</a> <a href='user/PowerGroup.aspx'>继续添加</a></li>");
        }
        else
        {
            this.modelPowerGroup.PowerId = this.PowerId;
            this.bllPowerGroup.Update(this.modelPowerGroup);
            D.Common.Function.AdminMsg(1, "<li>成功修改管理员组</li><li><a href='user/PowerGroupList.aspx'>返回列表</a> <a href='user/PowerGroup.aspx?PowerId=" + this.PowerId + "'>修改管理员组</a> <a href='user/PowerGroup.aspx'>继续添加</a></li>");
        }
    }
    /// <summary>
    /// Copies the stored group into the form. Comma-list membership is tested with IndexOf on
    /// ",value,", which only works with the wrapping commas written by Button1_Click; for example
    /// ",A,C," matches A and C but not B. Each repeater row is matched by the id in its text box,
    /// and its flags are read through B_PowerGroup by index 0 to 3.
    /// </summary>
    private void GetShow()
    {
        this.modelPowerGroup = this.bllPowerGroup.GetModel(this.PowerId);
        this.txtGroupName.Text = this.modelPowerGroup.GroupName;
        // The stored IframeId must still be one of the top-level iframes in the list, because
        // setting SelectedValue to a value that is not present throws.
        this.DropIframe.SelectedValue = this.modelPowerGroup.IframeId.ToString();
        this.txtGroupDesc.Text = this.modelPowerGroup.GroupDesc;
        this.radFengGe.SelectedValue = this.modelPowerGroup.FengGe.ToString();
        string _powergroupstr = this.modelPowerGroup.PowerGroupStr;
        for (int i = 0; i < this.PowerGroupStr.Items.Count; i++)
            if (-1 != _powergroupstr.IndexOf("," + this.PowerGroupStr.Items[i].Value + ","))
                this.PowerGroupStr.Items[i].Selected = true;

        string _infostr = this.modelPowerGroup.InfoStr;
        int _modelId = 0;
        if (this.RepInfo.Items.Count > 0)
        {
            for (int i = 0; i < this.RepInfo.Items.Count; i++)
            {
                // The row's txtModelId text must parse as an integer, since int.Parse throws
                // otherwise.
                _modelId = int.Parse(((TextBox)this.RepInfo.Items[i].FindControl("txtModelId")).Text);
                ((CheckBox)this.RepInfo.Items[i].FindControl("Show")).Checked = this.bllPowerGroup.GetModelPower(_modelId, _infostr, 0);
                ((CheckBox)this.RepInfo.Items[i].FindControl("Insert")).Checked = this.bllPowerGroup.GetModelPower(_modelId, _infostr, 1);
                ((CheckBox)this.RepInfo.Items[i].FindControl("Update")).Checked = this.bllPowerGroup.GetModelPower(_modelId, _infostr, 2);
                ((CheckBox)this.RepInfo.Items[i].FindControl("Delete")).Checked = this.bllPowerGroup.GetModelPower(_modelId, _infostr, 3);
                ((RadioButtonList)this.RepInfo.Items[i].FindControl("RadioAuditing")).SelectedValue = this.bllPowerGroup.GetModelAuditing(_modelId, _infostr).ToString();
            }
        }

        // Form rows are restored the same way as info rows but have no auditing radio list.
        string _formstr = this.modelPowerGroup.FormStr;
        int _formId = 0;
        if (this.RepForm.Items.Count > 0)
        {
            for (int i = 0; i < this.RepForm.Items.Count; i++)
            {
                _formId = int.Parse(((TextBox)this.RepForm.Items[i].FindControl("txtFormId")).Text);
                ((CheckBox)this.RepForm.Items[i].FindControl("Show")).Checked = this.bllPowerGroup.GetFormPower(_formId, _formstr, 0);
                ((CheckBox)this.RepForm.Items[i].FindControl("Insert")).Checked = this.bllPowerGroup.GetFormPower(_formId, _formstr, 1);
                ((CheckBox)this.RepForm.Items[i].FindControl("Update")).Checked = this.bllPowerGroup.GetFormPower(_formId, _formstr, 2);
                ((CheckBox)this.RepForm.Items[i].FindControl("Delete")).Checked = this.bllPowerGroup.GetFormPower(_formId, _formstr, 3);
            }
        }

        string _shoppower = this.modelPowerGroup.ShopPower;
        for (int i = 0; i < this.ShopPower.Items.Count; i++)
            if (-1 != _shoppower.IndexOf("," + this.ShopPower.Items[i].Value + ","))
                this.ShopPower.Items[i].Selected = true;
        string _oapower = this.modelPowerGroup.OaPower;
        for (int i = 0; i < this.OAPower.Items.Count; i++)
            if (-1 != _oapower.IndexOf("," + this.OAPower.Items[i].Value + ","))
                this.OAPower.Items[i].Selected = true;
        string _exampower = this.modelPowerGroup.ExamPower;
        for (int i = 0; i < this.ExamPower.Items.Count; i++)
            if (-1 != _exampower.IndexOf("," + this.ExamPower.Items[i].Value + ","))
                this.ExamPower.Items[i].Selected = true;
    }

    /// <summary>
    /// Checks only that the trimmed group name is not empty. Code 0 is used here, while the success
    /// messages in this class pass 1.
    /// </summary>
    private void Exists()
    {
        if (this.txtGroupName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入管理员组名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
}
