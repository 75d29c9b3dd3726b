/*
 * Edits the file output settings for one label, keyed by the LabelId query value, and can also
 * generate the file. Page_Load fills the extension list from the site's FilePostfix and then, if
 * settings already exist for the label, loads them into the form. Submit_Click validates through
 * CheckExists, copies the form into the model, and adds or updates depending on whether a record
 * exists. It calls CreateFile only when the clicked button's ID is "Create".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;

public partial class admin_label_SetLabelToFile : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_LabelToFile bllLabelToFile = new D.BLL.B_LabelToFile();
    D.Model.M_LabelToFile modelLabelToFile = new D.Model.M_LabelToFile();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    /// <summary>
    /// Stays 0 when LabelId is missing or not an integer.
    /// </summary>
    int LabelId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
        if (!string.IsNullOrEmpty(Request.QueryString["LabelId"]))
        {
            try
            {
                LabelId = int.Parse(Request.QueryString["LabelId"]);
            }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            
            P_Go.ImageUrl = "../images/p_go.gif";
            FilePostfixBind();
            // GetShow runs after FilePostfixBind so the stored extension can be matched against
            // items that already exist.
            if (bllLabelToFile.Exists(LabelId))
                GetShow();
        }
    }

    #region 文件扩展名
        /// <summary>
    /// 文件扩展名
    /// </summary>
    private void FilePostfixBind()
    {
        modelSite = bllSite.GetModel();
        string strExpandName = modelSite.FilePostfix;
            // FilePostfix is a '|'-separated list, so "html|htm" gives two items; an empty string
            // still splits into one empty item, so Items[0] below is present.
            string[] strTemp = strExpandName.Split('|');
            for (int i = 0; i < strTemp.Length; i++)
                ExpandName.Items.Add(new ListItem(strTemp[i].ToString(), strTemp[i].ToString()));
            ExpandName.Items[0].Selected = true;
    }
    #endregion


    protected void Submit_Click(object sender, EventArgs e)
    {
        // Validation runs before the model is filled; whether a failed check ends the request
        // depends on AdminMsg.
        CheckExists();
        modelLabelToFile.Name = txtName.Text.Trim();
        modelLabelToFile.FileName = txtFileName.Text.Trim();
        modelLabelToFile.FilePath = txtFilePath.Text.Trim();
        modelLabelToFile.LabelId = LabelId;
        modelLabelToFile.AddTime = DateTime.Now;
        modelLabelToFile.UpdateTime = DateTime.Now;
        modelLabelToFile.ExpandName = ExpandName.SelectedValue;
        modelLabelToFile.Encoding = RadEncoding.SelectedValue;
        // Exists(LabelId) picks insert or update, so the same form serves both new and existing
        // settings.
        if (!bllLabelToFile.Exists(LabelId))
        {
            bllLabelToFile.Add(modelLabelToFile);
            // Both submit buttons share this handler, and the sender's ID tells them apart.
            if (((Button)sender).ID == "Create")
            {
                bllLabelToFile.CreateFile(LabelId);
                D.Common.Function.AdminMsg(1, "<li>成功添加并生成文件</li><li><a href='label/LabelToFileList.aspx'>返回文件列表</a> <a href='label/SetLabelToFile.aspx?LabelId=" + LabelId + "'>修改信息</a></li>");
            }
            else
            {
                D.Common.Function.AdminMsg(1, "<li>成功添加文件</li><li><a href='label/LabelToFileList.aspx'>返回文件列表</a> <a href='label/SetLabelToFile.aspx?LabelId=" + LabelId + "'>修改信息</a></li>");
            }
        }
        else
        {
            bllLabelToFile.Update(modelLabelToFile);
            if (((Button)sender).ID == "Create")
            {
                bllLabelToFile.CreateFile(LabelId);
                D.Common.Function.AdminMsg(1, "<li>成功修改并生成文件</li><li><a href='label/LabelToFileList.aspx'>返回文件列表</a> <a href='label/SetLabelToFile.aspx?LabelId=" + LabelId + "'>修改信息</a></li>");
                
            }
            else
            {
                D.Common.Function.AdminMsg(1, "<li>成功修改文件</li><li><a href='label/LabelToFileList.aspx'>返回文件列表</a> <a href='label/SetLabelToFile.aspx?LabelId=" + LabelId + "'>修改信息</a></li>");
            }
        }

    } 


    #region 获取数据并显示
       /// <summary>
    /// 获取数据并显示
    /// </summary>
    private void GetShow()
    {
        // Setting SelectedValue below needs the stored value to be among the items already bound.
        modelLabelToFile = bllLabelToFile.GetModel(LabelId);
        txtName.Text = modelLabelToFile.Name;
        txtFileName.Text = modelLabelToFile.FileName;
        txtFilePath.Text = modelLabelToFile.FilePath;
        ExpandName.SelectedValue = modelLabelToFile.ExpandName;
        RadEncoding.SelectedValue = modelLabelToFile.Encoding;

    }
    #endregion

    #region 验证
    /// <summary>
    /// 验证
    /// </summary>
    private void CheckExists()
    {
        if (txtFileName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入文件名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Slashes are removed before CheckLetterAndNumber, so "news/list" is checked as
        // "newslist"; an empty path skips this check.
        if (txtFilePath.Text.Trim().Length > 0 && !D.Common.Function.CheckLetterAndNumber(txtFilePath.Text.Trim().Replace("/", "")))
            D.Common.Function.AdminMsg(0, "<li>文件路径只能够是数字、字母和下划线组成</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // A trailing '/' is refused, so "news/" fails while "news" passes.
        if (txtFilePath.Text.EndsWith("/"))
            D.Common.Function.AdminMsg(0, "<li>请取消文件路径后面的“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    #endregion
}
