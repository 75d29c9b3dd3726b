/*
 * Creates a form definition or edits an existing one. A non-zero FormId from the query string
 * selects edit mode, and 0 selects add mode. On first load the page fills in defaults: a time
 * window from now to one day later, the site domain as the skip URL, and three fixed template
 * paths. It then binds the user groups, and in edit mode GetShow overwrites the defaults with the
 * stored values. On submit the input is validated through Exists and an M_Form is built from the
 * controls and added or updated. The table's system fields are then synced with the FieldData
 * checkboxes: unchecked existing fields are dropped and checked missing ones are created.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using D.BLL;
using D.Model;
using D.Common;

public class admin_form_SetForm : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtFormName;
    protected TextBox txtTableName;
    protected TextBox txtUploadPath;
    protected TextBox txtUploadSize;
    protected CheckBoxList FieldData;
    protected TextBox txtFormDesc;
    protected RadioButtonList txtIsUnlockTime;
    protected TextBox txtStartTime;
    protected TextBox txtEndTime;
    protected DataList dlGroupIdStr;
    protected RadioButtonList txtIsSubmitNum;
    protected TextBox txtAdminTemplate;
    protected TextBox txtUserTemplate;
    protected TextBox txtHtmlTemplate;
    protected CheckBoxList IsAutoHtml;
    protected RadioButtonList RadioSkip;
    protected TextBox txtSkipLang;
    protected TextBox txtSkipUrl;
    protected TextBox txtIntegral;
    protected RadioButtonList txtIsValidate;
    protected Button ObriLin_Submit;
    protected HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    private D.Model.M_Form modelForm = new D.Model.M_Form();
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.Model.M_Field modelField = new D.Model.M_Field();
 

    /// <summary>
    /// A value of 0 means a new form is being added; any other value is the id of the form being
    /// edited.
    /// </summary>
    protected int FormId;
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    
 
    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin("Form");

        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
        {
            try
            {
                FormId = Int32.Parse(Request.QueryString["FormId"]);
            }
            catch
            {

            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // Default window: if it is now 10:00, the end is 10:00 the next day. Both are written
            // with the current culture's ToString and read back with DateTime.Parse on submit.
            txtStartTime.Text = DateTime.Now.ToString();
            txtEndTime.Text = DateTime.Now.AddDays(1).ToString();
            // The readonly attribute stops the browser from accepting typed input in the three
            // template boxes.
            txtAdminTemplate.Attributes.Add("readonly", "");
            txtUserTemplate.Attributes.Add("readonly", "");
            txtHtmlTemplate.Attributes.Add("readonly", "");
            modelSite = bllSite.GetModel();
            txtSkipUrl.Text = modelSite.Domain;
            txtAdminTemplate.Text = @"/系统模板/管理员后台模型_表单通用录入界面.html";
            txtUserTemplate.Text = @"/系统模板/用户后台模型_表单通用录入界面.html";
            txtHtmlTemplate.Text = @"/系统模板/表单Html调用模板.html"; 
            
            // Groups must be bound before GetShow, because GetShow ticks checkboxes inside the
            // bound items.
            BindUserGroup();
            if (FormId != 0) GetShow();
        }
    }

    private void BindUserGroup()
    {
        dlGroupIdStr.DataSource = bllUserGroup.GetAll();
        dlGroupIdStr.DataBind();  
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    { 
        Exists();
        // The table name always gets the "D_F_" prefix; "news" becomes "D_F_news".
        string TableName = "D_F_" + txtTableName.Text.Trim();
        // The existence check runs only when adding, so an edit can keep its own table name.
        if (FormId == 0)
            if (bllModel.Exists(TableName))
                Function.AdminMsg(0, "<li>该表名已经存在，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        
        modelForm.Name = txtFormName.Text.Trim();
        modelForm.TableName = TableName;
        modelForm.UploadPath = txtUploadPath.Text.Trim();
        // The size is parsed after Exists has run CheckNumber on the same text.
        modelForm.UploadSize = int.Parse(txtUploadSize.Text.Trim());
        modelForm.FormDesc = txtFormDesc.Text.Trim();
        // The radio list values must be text that bool.Parse accepts; GetShow selects them with
        // bool.ToString(), which gives "True" or "False".
        modelForm.IsUnlockTime = bool.Parse(txtIsUnlockTime.SelectedValue);
        modelForm.StartTime = DateTime.Parse(txtStartTime.Text);
        modelForm.EndTime = DateTime.Parse(txtEndTime.Text);

        // All three HTML snippets are reset to empty on every save, edits included.
        modelForm.AdminHtml = string.Empty;
        modelForm.UserHtml = string.Empty;
        modelForm.HtmlHtml = string.Empty;

        // Items 0, 1 and 2 of IsAutoHtml map to the admin, user and Html flags. GetShow uses the
        // same indices, so the list needs at least three items.
        if (IsAutoHtml.Items[0].Selected) modelForm.IsAutoAdminHtml = true; else modelForm.IsAutoAdminHtml = false;
        if (IsAutoHtml.Items[1].Selected) modelForm.IsAutoUserHtml = true; else modelForm.IsAutoUserHtml = false;
        if (IsAutoHtml.Items[2].Selected) modelForm.IsAutoHtmlHtml = true; else modelForm.IsAutoHtmlHtml = false;

        modelForm.AdminTemplate = txtAdminTemplate.Text.Trim();
        modelForm.UserTemplate = txtUserTemplate.Text.Trim();
        modelForm.HtmlTemplate = txtHtmlTemplate.Text.Trim(); 
        string GroupIdStr = string.Empty;
        // Builds a comma list of the ticked group ids: ids 2 and 5 give "2,5," which the trim
        // below turns into "2,5". With no group ticked the list stays empty.
        if (dlGroupIdStr.Items.Count > 0)
        {
            for (int i = 0; i < dlGroupIdStr.Items.Count; i++)
            {
                if (((CheckBox)dlGroupIdStr.Items[i].FindControl("CheckBox1")).Checked)
                {
                    GroupIdStr = GroupIdStr + ((HiddenField)(dlGroupIdStr.Items[i].FindControl("hidGroupId"))).Value + ",";
                }
            }
        }
        if (GroupIdStr.EndsWith(",")) GroupIdStr = GroupIdStr.Substring(0, GroupIdStr.Length - 1);

        modelForm.GroupIdStr = GroupIdStr;

        modelForm.IsSubmitNum = bool.Parse(txtIsSubmitNum.SelectedValue);
        modelForm.Integral = int.Parse(txtIntegral.Text.Trim());
        modelForm.IsValidate = bool.Parse(txtIsValidate.SelectedValue);
        modelForm.AddTime = DateTime.Now;
        modelForm.UpdateTime = DateTime.Now;

        // Skip is stored as three comma-joined parts: the radio value, the Base64-encoded URL and
        // the Base64-encoded text. GetShow splits them back in that order.
        StringBuilder stx = new StringBuilder();
        stx.Append(RadioSkip.SelectedValue + ",");
        stx.Append(Function.EncodeBase64(txtSkipUrl.Text) + ",");
        stx.Append(Function.EncodeBase64(txtSkipLang.Text) + "");
         
        modelForm.Skip = stx.ToString();

        // id is set only in add mode, where it fills the "edit form" link of the success message.
        int id = 0;
        if (FormId == 0)
        {
             id = bllForm.Add(modelForm);
        }
        else
        {
            modelForm.FormId = FormId;
            bllForm.Update(modelForm);
        }

        // The view holds the table's existing field records; each pass of the loop filters it by
        // one checkbox's value as the field Name.
        DataView DV = new DataView(bllField.GetList(TableName));
        for (int i = 0; i < FieldData.Items.Count; i++)
        {
            DV.RowFilter = "Name='" + FieldData.Items[i].Value + "'";
            if (DV.Count > 0)
            {
                // A field that exists but is unchecked is removed twice: DeleteField drops the
                // column and Delete removes its field record.
                if (!FieldData.Items[i].Selected)
                {
                    bllField.DeleteField(TableName, FieldData.Items[i].Value);
                    bllField.Delete(TableName, FieldData.Items[i].Value);
                }
            }
            else
            {
                if (FieldData.Items[i].Selected)
                {

                    // modelField is a single instance reused for each new field. DataType,
                    // FieldData and Content are set only in the switch cases below.
                    modelField.TableName = TableName;
                    modelField.Alias = FieldData.Items[i].Text;
                    modelField.Name = FieldData.Items[i].Value;
                    modelField.Description = "";
                    modelField.IsNotNull = false;
                    modelField.RegexId = 0;
                    modelField.IsList = false;
                    modelField.IsListSearch = false;
                    modelField.AddDate = DateTime.Now;
                    modelField.IsUserInsert = false;

                    // The column type follows the field name. "Click" gets an int column with
                    // default 0, "AddTime" gets datetime shown as yyyy-MM-dd HH:mm:ss, and
                    // "IsComment" gets a bit column shown as a checkbox.
                    switch (FieldData.Items[i].Value)
                    {
                        case "AdminId":
                        case "UserId":
                        case "Click":
                            bllModel.CreateTableField(TableName, FieldData.Items[i].Value, "int");
                            modelField.DataType = "int";
                            modelField.FieldData = "Text";
                            modelField.Content = @"TextLength=100px,IsPassWord=text,DefaultValue=0";
                            break;
                        case "AdminName":
                        case "UserName":
                        case "Ip":
                        case "IpAddress":
                        case "IpNetwork":
                        case "ExpandName":
                        case "Tag":
                        case "InsertWeb":
                            bllModel.CreateTableField(TableName, FieldData.Items[i].Value, "nvarchar");
                            modelField.DataType = "nvarchar";
                            modelField.FieldData = "Text";
                            modelField.Content = @"TextLength=100px,IsPassWord=text,DefaultValue=";
                            break;
                        case "Template":
                            bllModel.CreateTableField(TableName, FieldData.Items[i].Value, "nvarchar");
                            modelField.DataType = "nvarchar";
                            modelField.FieldData = "Text";
                            modelField.Content = @"TextLength=200px,IsPassWord=text,DefaultValue=";
                            break;
                        case "AddTime":
                        case "UpdateTime":
                            bllModel.CreateTableField(TableName, FieldData.Items[i].Value, "datetime");
                            modelField.DataType = "datetime";
                            modelField.FieldData = "Date";
                            modelField.Content = @"Data=nvarchar,GeShi=yyyy-MM-dd HH:mm:ss";
                            break;
                        case "IsComment":
                        case "IsCreate":
                            bllModel.CreateTableField(TableName, FieldData.Items[i].Value, "bit");
                            modelField.DataType = "bit";
                            modelField.FieldData = "Bit";
                            modelField.Content = @"Direction=Horizontal,GeShi=checkbox,Label=0";
                            break;
                    }

                    // The new field goes after all existing ones; with a current maximum of 7 it
                    // gets OrderId 8.
                    int OrderId = bllField.GetMaxOrderId(TableName) + 1;
                    modelField.OrderId = OrderId;
                    bllField.Add(modelField);
                }
            }
        }

        // The success links point back to the list, to a blank add form, and to this form using
        // the new id or the edited FormId.
        if (FormId == 0)
        {
            Function.AdminMsg(1, "<li>成功添加表单</li><li><a href='form/formlist.aspx'>返回表单列表</a> <a href='form/setform.aspx'>继续添加表单</a> <a href='form/setform.aspx?FormId=" + id + "'>修改表单</a></li>");
        }
        else
        {
            Function.AdminMsg(1, "<li>成功修改表单</li><li><a href='form/formlist.aspx'>返回表单列表</a> <a href='form/setform.aspx'>继续添加表单</a> <a href='form/setform.aspx?FormId=" + FormId + "'>修改表单</a></li>");
        }
    }

    /// <summary>
    /// Each failed check calls AdminMsg with code 0 and a back link; the checks run in this order.
    /// </summary>
    private void Exists()
    {
        if (txtFormName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入表单名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtTableName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入表名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtUploadPath.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入上传存放目录</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The letters-and-digits check runs on the untrimmed upload path.
        if (!Function.CheckLetterAndNumber(txtUploadPath.Text)) Function.AdminMsg(0, "<li>上传文件目录只能够是英文或者数字组成</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtUploadSize.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入文件上传大小</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!Function.CheckNumber(txtUploadSize.Text)) Function.AdminMsg(0, "<li>上传文件大小只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtAdminTemplate.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请选择管理员后台录入模板</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtUserTemplate.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请选择用户后台录入模板</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtHtmlTemplate.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请选择Html调用模板</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
    }

    private void GetShow()
    {
        modelForm = bllForm.GetModel(FormId);
        txtFormName.Text = modelForm.Name;
        // The table name is lowercased before the prefix is stripped, so "D_F_News" shows as
        // "news" and a resubmit saves "D_F_news".
        txtTableName.Text = modelForm.TableName.ToLower().Replace("d_f_","");
        txtUploadPath.Text = modelForm.UploadPath;
        txtUploadSize.Text = modelForm.UploadSize.ToString();
        txtFormDesc.Text = modelForm.FormDesc;
        txtIsUnlockTime.SelectedValue = modelForm.IsUnlockTime.ToString();

        txtStartTime.Text = modelForm.StartTime.ToString();
        txtEndTime.Text = modelForm.EndTime.ToString();

        string GroupIdStr = modelForm.GroupIdStr;
        // The list is wrapped in commas so that only whole ids match: ",12,5," contains ",5," but
        // does not contain ",1,".
        if (GroupIdStr.Length > 0)
        {
            GroupIdStr = "," + GroupIdStr + ",";
            for (int i = 0; i < dlGroupIdStr.Items.Count; i++)
            {
                if (GroupIdStr.IndexOf("," + ((HiddenField)dlGroupIdStr.Items[i].FindControl("hidGroupId")).Value + ",") != -1)
                {
                    ((CheckBox)dlGroupIdStr.Items[i].FindControl("CheckBox1")).Checked = true;
                }
            }
        } 
        txtIsSubmitNum.SelectedValue = modelForm.IsSubmitNum.ToString();
        txtIntegral.Text = modelForm.Integral.ToString();
        txtIsValidate.SelectedValue = modelForm.IsValidate.ToString();
        txtAdminTemplate.Text = modelForm.AdminTemplate;
        txtUserTemplate.Text = modelForm.UserTemplate;
        txtHtmlTemplate.Text = modelForm.HtmlTemplate;

        IsAutoHtml.Items[0].Selected = modelForm.IsAutoAdminHtml;
        IsAutoHtml.Items[1].Selected = modelForm.IsAutoUserHtml;
        IsAutoHtml.Items[2].Selected = modelForm.IsAutoHtmlHtml;

        // A field checkbox is ticked exactly when a field record with that Name exists for the
        // form's table.
        DataView DV = new DataView(bllField.GetList(modelForm.TableName));
        for (int i = 0; i < FieldData.Items.Count; i++)
        {
            DV.RowFilter = "Name='" + FieldData.Items[i].Value + "'";
            if (DV.Count > 0)
            {
                FieldData.Items[i].Selected = true;
            }
            else
            {
                FieldData.Items[i].Selected = false;
            }
        }

        string Skip = modelForm.Skip;
        // Part 0 of Skip is the radio value for RadioSkip.
        RadioSkip.SelectedValue = Skip.Split(',')[0];
        try
        {
            // A missing second part or a decoding error is caught, and the exception message is
            // shown in the URL box.
            txtSkipUrl.Text = Function.DecodeBase64(Skip.Split(',')[1]);
        }
        catch (Exception ex)
        {
            txtSkipUrl.Text = ex.Message;
        }
        try
        {
            txtSkipLang.Text = Function.DecodeBase64(Skip.Split(',')[2]);
        }
        catch
        {
            // If the third part is missing or cannot be decoded, the skip text falls back to a
            // fixed success message.
            txtSkipLang.Text = "成功发布信息";
        }
    }
    
     
}
