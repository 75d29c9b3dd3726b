/*
 * Admin form that adds or edits a template program: name, folder name, image, in-use flag and
 * content. The Id query value chooses the mode. A non-zero Id loads the record into the form on
 * first view through GetShow. Saving runs Exists first, which validates input and creates the
 * program folder under the site's template folder. The record is then added or updated, and
 * SetIsUse is called when "in use" was chosen.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using D.Common;

public partial class admin_template_SetProgram : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected TextBox txtName;
    protected TextBox FilePicPath;
    protected TextBox txtFolderName;
    protected TextBox txtImage;
    protected RadioButtonList IsUse;
    protected TextBox txtContent;
    protected Button Button1;
    protected HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();
    private D.Model.M_TemplateProgram modelTemplateProgram = new D.Model.M_TemplateProgram();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    /// <summary>
    /// Zero means "add". A missing or unparsable query value leaves it at 0, so the page falls back
    /// to adding.
    /// </summary>
    private int Id = 0;

    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin("TemplateProgram");

        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }


        if (!this.Page.IsPostBack)
        {
            //语言包皮肤
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0)
            {
                // Fills the form only on first view so that posted edits are not overwritten.
                GetShow();
            }
        }

    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        // Must run before the model is filled; besides validating, it creates the folder on disk.
        Exists();
        modelTemplateProgram.Name = txtName.Text.Trim();
        modelTemplateProgram.FolderName = txtFolderName.Text.Trim();
        modelTemplateProgram.Image = txtImage.Text.Trim();
        // bool.Parse accepts "true"/"false" in any case and throws on anything else, including an
        // empty selection.
        modelTemplateProgram.IsUse = bool.Parse(IsUse.SelectedValue);
        modelTemplateProgram.AddTime = System.DateTime.Now;
        modelTemplateProgram.UpdateTime = System.DateTime.Now;
        // Stored encoded; GetShow decodes it, so the two calls must stay paired.
        modelTemplateProgram.Content = D.Common.Function.Encode(txtContent.Text);
        if (Id == 0)
        {
            // Add returns the new record's Id, which SetIsUse and the edit link in the message
            // both need.
            Id = bllTemplateProgram.Add(modelTemplateProgram);
            if (this.IsUse.SelectedValue.ToLower() == "true")
            {
                bllTemplateProgram.SetIsUse(Id);
            }
            D.Common.Function.AdminMsg(1, "<li>成功添加模版方案</li><li><a href='Template/ProgramList.aspx'>返回方案列表</a> <a href='Template/SetProgram.aspx'>继续添加</a> <a href='Template/SetProgram.aspx?Id=" + Id + "'>修改模版方案</a></li>");
        }
        else
        {
            // The query Id is the key of the record being replaced.
            modelTemplateProgram.Id = Id;
            bllTemplateProgram.Update(modelTemplateProgram);
            if (this.IsUse.SelectedValue.ToLower() == "true")
            {
                bllTemplateProgram.SetIsUse(Id);
            }
            D.Common.Function.AdminMsg(1, "<li>成功修改模版方案</li><li><a href='Template/ProgramList.aspx'>返回方案列表</a> <a href='Template/SetProgram.aspx'>继续添加</a> <a href='Template/SetProgram.aspx?Id=" + Id + "'>修改模版方案</a></li>");

        }
    }
    /// <summary>
    /// 判断方案名称是否被使用
    /// </summary>
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(1, "<li>请输入模版方案名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        #region 验证文件夹名称

        if (txtFolderName.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(1, "<li>请输入文件夹名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtFolderName.Text.Trim().IndexOf("/") != -1)
        {
            D.Common.Function.AdminMsg(1, "<li>文件夹名称中不能够包含“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (Id == 0)
        {
            // Exists returns the Id of the program using the folder name, 0 if none. A new program
            // may not reuse any folder name.
            if (bllTemplateProgram.Exists(txtFolderName.Text.Trim()) != 0)
                D.Common.Function.AdminMsg(1, "<li>文件夹名称:" + txtFolderName.Text.Trim() + "已被使用</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        else
        {
            // When editing, the program's own folder name is allowed; only another program's match
            // is rejected.
            if (bllTemplateProgram.Exists(txtFolderName.Text.Trim()) != 0 && (bllTemplateProgram.Exists(txtFolderName.Text.Trim()) != Id))
                D.Common.Function.AdminMsg(1, "<li>文件夹名称:" + txtFolderName.Text.Trim() + "已被使用</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        }
        #endregion


        #region 判断文件目录是否存在
        // E.g. root "" with TemplateFolder "templates" and folder "blue" maps "/templates/blue". A
        // folder that is already there is left as is.
        string dirpath= Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + txtFolderName.Text.Trim());
        if (!System.IO.Directory.Exists(dirpath))
        {
            System.IO.Directory.CreateDirectory(dirpath);
        }
        #endregion


    }
    /// <summary>
    /// 获取模版方案
    /// </summary>
    private void GetShow()
    {
        modelTemplateProgram = bllTemplateProgram.GetModel(Id);
        txtName.Text = modelTemplateProgram.Name;
        txtFolderName.Text = modelTemplateProgram.FolderName;
        txtImage.Text = modelTemplateProgram.Image;
        // The flag is rendered as text so it can match the radio list values.
        IsUse.SelectedValue = modelTemplateProgram.IsUse.ToString();
        if (modelTemplateProgram.IsUse)
            IsUse.Enabled = false;
        txtContent.Text = D.Common.Function.Decode(modelTemplateProgram.Content);
    }
}
