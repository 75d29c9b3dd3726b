/*
 * Serves the admin form for one user space page: a display name, a file name, a template, a
 * visibility flag, a page type and an information model. Page_Load checks the login and reads Id.
 * On first load it registers B_Page for AjaxPro client calls, fills the model dropdown and, for an
 * existing Id, loads the page through GetShow. Button1_Click runs the Exists checks, builds
 * modelPage and saves with Add or Update depending on Id. When the sender's ID is Button3, it also
 * calls CreateFile for the saved Id.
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
using D.Model;
using D.Common;
using D.UserSpace.Model;
using D.UserSpace.BLL;


public partial class admin_userspace_setpage : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Page bllPage = new B_Page();
    private M_Page modelPage = new M_Page();
    private B_Garvanex bllGarvanex = new B_Garvanex();
    private B_InfoModel bllInfoModel = new B_InfoModel();
    private int Id ;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // AjaxPro registers the type's Ajax methods so that client script on this page can
            // call them.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.UserSpace.BLL.B_Page));
            DataTable dtModel = new DataTable();
            dtModel = bllInfoModel.GetAll();
            for (int i = 0; i < dtModel.Rows.Count; i++)
                this.DropModel.Items.Add(new ListItem(dtModel.Rows[i]["ModelName"].ToString(), dtModel.Rows[i]["ModelId"].ToString()));
            if (Id != 0) GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        modelPage.Name = txtName.Text.Trim();
        // Underscores and hyphens are removed from the file name, so "my_page-1" is saved as
        // "mypage1".
        modelPage.EnName = txtEnName.Text.Trim().Replace("_","").Replace("-","");
        modelPage.Template = txtTemplate.Text.Trim();
        modelPage.IsShow = bool.Parse(RadIsShow.SelectedValue);
        modelPage.AddTime = DateTime.Now;
        modelPage.UpdateTime = DateTime.Now;
        modelPage.PageType = int.Parse(PageType.SelectedValue);
        modelPage.ModelId = int.Parse(DropModel.SelectedValue);
        string RemindText = string.Empty;
        if (Id == 0)
        {
            // Add returns the new Id, which is used both for CreateFile and for the edit link in
            // the message.
            Id = bllPage.Add(modelPage);
             RemindText= "成功添加信息";
            if (((Button)sender).ID == "Button3")
            {
                bllGarvanex.CreateFile(Id);
                 RemindText= "成功添加并生成文件";
            }
            Function.AdminMsg(1, "<li>" + RemindText + "</li><li><a href='userspace/pagelist.aspx'>返回信息列表</a> <a href='userspace/setpage.aspx?Id=" + Id + "'>修改信息</a> <a href='userspace/setpage.aspx'>继续添加</a></li>");
        }
        else
        {
            modelPage.Id = Id;
            bllPage.Update(modelPage);
            RemindText= "成功修改信息";
            if (((Button)sender).ID == "Button3")
            {
                bllGarvanex.CreateFile(Id);
                RemindText= "成功修改并生成文件";
            }
            Function.AdminMsg(1, "<li>" + RemindText + "</li><li><a href='userspace/pagelist.aspx'>返回信息列表</a> <a href='userspace/setpage.aspx?Id=" + Id + "'>修改信息</a> <a href='userspace/setpage.aspx'>继续添加</a></li>");
        }
    }

    private void Exists()
    {
        // The duplicate file-name check runs only when adding; with a nonzero Id no duplicate
        // check is made.
        if (Id == 0 && bllPage.Exists(txtEnName.Text.Trim())) Function.AdminMsg(0, "<li>该文件名称已经重复</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入链接名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtEnName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入文件名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtTemplate.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入模板文件</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }

    private void GetShow()
    {
        modelPage = bllPage.GetModel(Id);
        // A null result from GetModel leaves the form's controls at their defaults.
        if (modelPage != null)
        {
            txtName.Text = modelPage.Name;
            txtEnName.Text = modelPage.EnName;
            txtTemplate.Text = modelPage.Template;
            RadIsShow.SelectedValue = modelPage.IsShow.ToString();
            PageType.SelectedValue = modelPage.PageType.ToString();
            DropModel.SelectedValue = modelPage.ModelId.ToString();
        }
    }
}
