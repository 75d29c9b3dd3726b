/*
 * Creates or edits the settings of a content page bound to one form table. Page_Load checks the
 * login and reads Id from the query string. On first load it fills the table and extension
 * dropdowns before GetShow copies a stored record into the controls. Button2_Click runs the Exists
 * checks, copies the controls into modelFormInfo, and then adds a record when Id is 0 or updates
 * the record with that Id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class admin_info_FormInfo : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_FormInfo bllFormInfo = new D.BLL.B_FormInfo();
    D.Model.M_FormInfo modelFormInfo = new D.Model.M_FormInfo();
    D.BLL.B_Form bllForm = new D.BLL.B_Form();
    /// <summary>
    /// Id 0 means a new record; a missing or non-numeric query value leaves it at 0.
    /// </summary>
    int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Form");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl="../images/p_go.gif";
            BindTable();
            FilePostfixBind();
            // GetShow has to run after both bind methods, because setting SelectedValue to a value
            // the list does not contain throws.
            if (Id != 0) GetShow();
        }
    }
    private void FilePostfixBind()
    {
        modelSite = bllSite.GetModel();
        // The site's FilePostfix setting is a '|'-separated list; for example, "html|htm" gives
        // two items whose text and value are both the extension.
        string[] arrFilePostfix = modelSite.FilePostfix.Split('|');
        for (int i = 0; i < arrFilePostfix.Length; i++) ExpandName.Items.Add(new ListItem(arrFilePostfix[i].ToString(), arrFilePostfix[i].ToString()));
        // Split always returns at least one element, so Items[0] exists and becomes the default
        // extension for a new record.
        ExpandName.Items[0].Selected = true;
    }
    private void BindTable()
    {
        DataTable dtForm = bllForm.GetAll();
        if (dtForm.Rows.Count > 0)
        {
            for (int i = 0; i < dtForm.Rows.Count; i++)
            {
                // Item text is the form's display name and the value is its TableName, which is
                // what gets stored and what the duplicate check looks up.
                DropTable.Items.Add(new ListItem(dtForm.Rows[i]["Name"].ToString(), dtForm.Rows[i]["TableName"].ToString()));
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Exists();
        modelFormInfo.Name = txtName.Text.Trim();
        modelFormInfo.TableName = DropTable.SelectedValue;
        modelFormInfo.Template = txtTemplate.Text;
        modelFormInfo.Folder = txtFolder.Text.Trim();
        // These selected values are parsed as int and bool, matching the ToString forms that
        // GetShow writes back into the same lists.
        modelFormInfo.InfoSaveDir = int.Parse(InfoSaveDir.SelectedValue);
        modelFormInfo.FileUsingType = int.Parse(FileUsingType.SelectedValue);
        modelFormInfo.ExpandName = ExpandName.SelectedValue;
        modelFormInfo.IsCreateHtml = Boolean.Parse(IsCreateHtml.SelectedValue);
        // Both timestamps are set to now on every save, so an edit also overwrites AddTime.
        modelFormInfo.AddTime = DateTime.Now;
        modelFormInfo.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new record's id, which is used in the "modify" link of the success
            // message.
            Id = bllFormInfo.Add(modelFormInfo);
            D.Common.Function.AdminMsg(1, "<li>成功添加表单内容页</li><li><a href='info/FormInfoList.aspx'>返回表单内容页列表</a> <a href='info/FormInfo.aspx'>继续添加</a> <a href='info/FormInfo.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
        else
        {
            modelFormInfo.Id = Id;
            bllFormInfo.Update(modelFormInfo);
            D.Common.Function.AdminMsg(1, "<li>成功修改表单内容页</li><li><a href='info/FormInfoList.aspx'>返回表单内容页列表</a> <a href='info/FormInfo.aspx'>继续添加</a> <a href='info/FormInfo.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
    }
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>名称不能为空</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        // A selected value of "0" counts as no table chosen.
        if (DropTable.SelectedValue == "0") D.Common.Function.AdminMsg(0, "<li>请选择一张表</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        // The duplicate-table check runs only when adding; in edit mode the dropdown is disabled
        // and keeps the stored table.
        if (Id == 0 && bllFormInfo.Exists(DropTable.SelectedValue)) D.Common.Function.AdminMsg(0, "<li>该表内容页已经创建，请选择其他表</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtTemplate.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>请选择内容页模板</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtFolder.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入自定义目录</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        // The folder must be relative with no slash at either end: "news/form" passes, but "/news"
        // or "news/" is rejected.
        if (txtFolder.Text.Trim().StartsWith("/")) D.Common.Function.AdminMsg(0, "<li>自定义目录开始不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtFolder.Text.Trim().EndsWith("/")) D.Common.Function.AdminMsg(0, "<li>自定义目录结尾不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
    }
    private void GetShow()
    {
        modelFormInfo = bllFormInfo.GetModel(Id);
        txtName.Text = modelFormInfo.Name;
        DropTable.SelectedValue = modelFormInfo.TableName;
        // The table cannot be changed once a content page exists for it.
        DropTable.Enabled = false;
        txtTemplate.Text = modelFormInfo.Template;
        txtFolder.Text = modelFormInfo.Folder;
        InfoSaveDir.SelectedValue = modelFormInfo.InfoSaveDir.ToString();
        FileUsingType.SelectedValue = modelFormInfo.FileUsingType.ToString();
        ExpandName.SelectedValue = modelFormInfo.ExpandName.ToString();
        IsCreateHtml.SelectedValue = modelFormInfo.IsCreateHtml.ToString();
    }
}
