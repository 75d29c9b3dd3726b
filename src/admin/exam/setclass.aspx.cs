/*
 * Adds or edits one exam class, with the query-string Id choosing the mode. When Id is 0 the form
 * starts empty and submit adds a new class. A nonzero Id fills the form from the stored class on
 * the first request, and submit updates that class. The parent and extension lists are bound
 * before the form is filled, and every field is copied back into modelClass on submit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;
public partial class admin_exam_setclass : System.Web.UI.Page
{
    private D.BLL.B_ExamClass bllClass = new D.BLL.B_ExamClass();
    private D.Model.M_ExamClass modelClass = new D.Model.M_ExamClass();
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    /// <summary>
    /// 0 means add mode; a missing or non-integer Id also leaves it 0, so the page adds.
    /// </summary>
    int Id = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamPaperClass", "exam");

        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_CHS2PinYin));
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            BindParent();
            FilePostfixBind();
            // GetShow runs after both lists are bound, because setting SelectedValue to a value
            // that is not in a list throws.
            if (Id != 0)
                GetShow();
        }
    }

    private void BindParent()
    {
        DataTable dt = new DataTable(); dt = bllClass.GetClassTree(0);
        for (int i = 0; i < dt.Rows.Count; i++)
            DropParentId.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["Id"].ToString()));
    }

    /// <summary>
    /// 绑定附件后缀
    /// </summary>
    private void FilePostfixBind()
    {
        String s_FilePostfix = modelSite.FilePostfix;
        string[] extList = s_FilePostfix.Split('|');
        for (int i = 0; i < extList.Length; i++)
            ExpandName.Items.Add(new ListItem(extList[i].ToString(), extList[i].ToString()));
        // Default for a new class; GetShow replaces it when editing.
        ExpandName.Items[0].Selected = true;
    }
    protected void ObriLin_Submit_Click(object sender, EventArgs e)
    {
        // Unlike the batch page, every field is overwritten from the form.
        modelClass.ParentId = int.Parse(DropParentId.SelectedValue);
        modelClass.CnName = txtCnName.Text.Trim();
        modelClass.EnName = txtEnName.Text.Trim();
        modelClass.Image = txtImage.Text.Trim();
        modelClass.KeyWords = txtKeyWords.Text.Trim();
        modelClass.Description = Function.Encode(txtDescription.Text);
        modelClass.Template = txtTemplate.Text;
        modelClass.IsCreate = bool.Parse(IsCreate.SelectedValue);
        modelClass.SaveDir = int.Parse(SaveDir.SelectedValue);
        modelClass.ExpandName = ExpandName.SelectedValue;
        modelClass.OrderId = int.Parse(txtOrderId.Text.Trim());
        modelClass.AddTime = System.DateTime.Now;
        modelClass.UpdateTime = System.DateTime.Now;
        modelClass.MobileTemplate = txtMobileTemplate.Text;
        if (Id == 0)
        {
            // Add returns the new class's Id, which the links use so "修改信息" opens the class just
            // created.
            Id = bllClass.Add(modelClass);
            Function.AdminExamMsg(1, "<li>成功添加分类</li><li><a href='classlist.aspx'>返回分类列表</a> <a href='setclass.aspx?Id=" + Id + "'>修改信息</a> <a href='setclass.aspx'>继续添加</a></li>");
        }
        else
        {
            // modelClass is a fresh object on postback, since GetShow does not run then, so the Id
            // must be set here for Update to target the stored class.
            modelClass.Id = Id;
            bllClass.Update(modelClass);
            Function.AdminExamMsg(1, "<li>成功修改分类</li><li><a href='classlist.aspx'>返回分类列表</a> <a href='setclass.aspx?Id=" + Id + "'>修改信息</a> <a href='setclass.aspx'>继续添加</a></li>");
        }
    }

    #region 自定义函数
    /// <summary>
    /// 检查分类名称是否为空
    /// </summary>
    private void Exists()
    {
        // An empty or whitespace-only name shows the failure message with a link back.
        if (txtCnName.Text.Trim().Length == 0)
            Function.AdminExamMsg(0, "<li>请输入分类名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    /// <summary>
    /// 页面一开始的显示信息
    /// </summary>
    private void GetShow()
    {
        modelClass = bllClass.GetModel(Id);
        DropParentId.SelectedValue = modelClass.ParentId.ToString();
        txtCnName.Text = modelClass.CnName;
        txtEnName.Text = modelClass.EnName;
        txtImage.Text = modelClass.Image;
        txtKeyWords.Text = modelClass.KeyWords;
        // Reverses the Function.Encode applied on save.
        txtDescription.Text = Function.Decode(modelClass.Description);
        txtTemplate.Text = modelClass.Template;
        // bool.ToString gives "True" or "False", so the IsCreate list values must match that text;
        // bool.Parse on save accepts either case.
        IsCreate.SelectedValue = modelClass.IsCreate.ToString();
        SaveDir.SelectedValue = modelClass.SaveDir.ToString();
        ExpandName.SelectedValue = modelClass.ExpandName;
        txtOrderId.Text = modelClass.OrderId.ToString();
        txtMobileTemplate.Text = modelClass.MobileTemplate;
    }
    #endregion
}
