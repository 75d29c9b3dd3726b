/*
 * Provides the admin form for creating or editing a model's data-entry interface. Page_Load checks
 * the login, reads "Id" and, when it is nonzero, loads the record on every request, postbacks
 * included. The first load also binds the information models and shows the saved values. On
 * submit, Button5_Click validates the input, copies the controls into that loaded object and
 * either adds it, setting the table, model name and IsSystem, or updates it. When Button8 is the
 * sender, it also generates the page file.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class admin_model_SetInsertWeb : System.Web.UI.Page
{
    /// <summary>
    /// Stays 0 when the value is missing or not an integer, which selects add mode.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The "ModelWeb" argument is passed through to the login check as it stands.
        bllAdmin.CheckIsLogin("ModelWeb");//判断用户是否已经登录
        #region 参数判断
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
        #endregion
        // This load runs outside the IsPostBack check, so on an edit submit modelInsertWeb still
        // carries TableName, ModelName and IsSystem, which Button5_Click sets only for new
        // records.
        if (Id != 0)//判断是否是修改界面
        {
            modelInsertWeb = bllInsertWeb.GetModel(Id);
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");//加载风格样式
            P_Go.ImageUrl = "../images/p_go.gif";//加载提交按钮
            // The template box is read-only in the browser and defaults to the general form-entry
            // template.
            txtTemplate.Attributes.Add("readonly", "");
            txtTemplate.Text = "/系统模板/管理员后台模型_表单通用录入界面.html";
            ModelNameBind();
            if (Id != 0)//判断是否是修改界面
            {
                GetShow();
            }
        }
    }
    /// <summary>
    /// Lists only information models, not custom forms, with the table name as the value.
    /// </summary>
    private void ModelNameBind()
    {
        System.Data.DataTable dtb = new System.Data.DataTable();
        dtb = bllInfoModel.GetList();
        for (int i = 0; i < dtb.Rows.Count; i++)
        {
            dropModelName.Items.Add(new ListItem(dtb.Rows[i]["ModelName"].ToString(), dtb.Rows[i]["TableName"].ToString()));
        }
    }
    protected void dropModelName_SelectedIndexChanged(object sender, EventArgs e)
    {
        FieldDataBind();
    }
    private void FieldDataBind()
    {
        System.Data.DataTable dtb = new System.Data.DataTable();
        string table = dropModelName.SelectedValue;
        if (table != "0")
        {
            dtb = bllField.GetList(table);
            this.DataList1.DataSource = dtb;
            DataList1.DataBind();
        }
    }
    /// <summary>
    /// Shared by Button5 and Button8; Button8 additionally generates the page after saving.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        CheckExits();
        #region 返回查询对象
        // The values must parse as booleans; GetShow writes bool.ToString() ("True"/"False"), so
        // saved values round-trip.
        modelInsertWeb.IsDefault = bool.Parse(IsDefault.SelectedValue);
        modelInsertWeb.IsUse = int.Parse(IsUse.SelectedValue);
        modelInsertWeb.Html = txtHtml.Text;
        // Only the first item of IsEnabled counts as the enabled flag.
        modelInsertWeb.IsEnabled = IsEnabled.Items[0].Selected;
        modelInsertWeb.AddTime = DateTime.Now;
        modelInsertWeb.UpdateTime = DateTime.Now;
        modelInsertWeb.Template = txtTemplate.Text;
        modelInsertWeb.Name = txtName.Text.Trim();
        modelInsertWeb.Alias = txtAlias.Text.Trim();
        modelInsertWeb.IsGuest = IsGuest.Checked;
        modelInsertWeb.Aspxcs = int.Parse(RadAspxcs.SelectedValue);
        #endregion
        if (Id == 0)//判断是否是修改界面
        {
            modelInsertWeb.TableName = dropModelName.SelectedValue;
            modelInsertWeb.ModelName = dropModelName.SelectedItem.Text;
            modelInsertWeb.IsSystem = false;
            // Add returns the new key, which is then used for generation and the edit link.
            Id = bllInsertWeb.Add(modelInsertWeb);
            if (((Button)sender).ID == "Button8")
            {
                // Generates from the stored record with this Id; the second argument is passed as
                // 0.
                createaspx.Start(Id, 0);
                D.Common.Function.AdminMsg(1, "<li>成功添加并生成录入界面</li>" +
                    "<li><a href='model/insertweb.aspx'>返回列表</a> <a href='model/setinsertweb.aspx?id="+ Id +"'>修改录入界面</a> <a href='model/setinsertweb.aspx'>继续添加</a></li>");
                // The return stops the plain "added" message from also being sent.
                return;
            }
            D.Common.Function.AdminMsg(1, "<li>成功添加录入界面</li>" +
                "<li><a href='model/insertweb.aspx'>返回列表</a> <a href='model/setinsertweb.aspx?id=" + Id + "'>修改录入界面</a> <a href='model/setinsertweb.aspx'>继续添加</a></li>");
        }
        else
        {
            // Everything not set above keeps the values loaded in Page_Load.
            modelInsertWeb.Id = Id;
            bllInsertWeb.Update(modelInsertWeb);
            if (((Button)sender).ID == "Button8")
            {
                createaspx.Start(Id, 0);
                D.Common.Function.AdminMsg(1, "<li>成功修改并生成录入界面</li>" +
                    "<li><a href='model/insertweb.aspx'>返回列表</a> <a href='model/setinsertweb.aspx?id=" + Id + "'>修改录入界面</a> <a href='model/setinsertweb.aspx'>继续添加</a></li>");
                return;
            }
            D.Common.Function.AdminMsg(1, "<li>成功修改录入界面</li>" +
                "<li><a href='model/insertweb.aspx'>返回列表</a> <a href='model/setinsertweb.aspx?id=" + Id + "'>修改录入界面</a> <a href='model/setinsertweb.aspx'>继续添加</a></li>");
        }
    }
    /// <summary>
    /// 检验“是否有空”
    /// </summary>
    private void CheckExits()
    {
        if (dropModelName.SelectedValue == "0")
        {
            D.Common.Function.AdminMsg(0, "<li>请选择模型</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // These checks do not trim, so text made only of whitespace counts as filled.
        if (txtHtml.Text.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>请设置录入界面</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtTemplate.Text.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>请选择模板</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    /// <summary>
    /// The table is selected before FieldDataBind so that the field list matches the saved model,
    /// and the dropdown is disabled so the table cannot change on edit.
    /// </summary>
    private void GetShow()
    {
        dropModelName.Enabled = false;
        dropModelName.SelectedValue = modelInsertWeb.TableName;
        FieldDataBind();
        IsDefault.SelectedValue = modelInsertWeb.IsDefault.ToString();
        IsUse.SelectedValue = modelInsertWeb.IsUse.ToString();
        txtTemplate.Text = modelInsertWeb.Template;
        txtHtml.Text = modelInsertWeb.Html;
        IsEnabled.Items[0].Selected = modelInsertWeb.IsEnabled;
        txtName.Text = modelInsertWeb.Name;
        txtAlias.Text = modelInsertWeb.Alias;
        IsGuest.Checked = modelInsertWeb.IsGuest;
        RadAspxcs.SelectedValue = modelInsertWeb.Aspxcs.ToString();
    }

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();//设置管理员
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();//声明信息模块
    D.BLL.B_Field bllField = new D.BLL.B_Field();//字段表
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();//自定义模型录入
    D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();
    D.Garvanex.CreateAspx createaspx = new D.Garvanex.CreateAspx();
}
