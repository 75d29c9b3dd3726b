/*
 * Admin form for creating or editing a user registration model. Page_Load reads ModelId from the
 * query string, and 0 means a new model. On first load, any other value fills the form from the
 * stored model through GetShow. Button1_Click validates the inputs and builds the table name from
 * the prefix box plus the typed name. It then either adds a model or updates the one with ModelId,
 * and reports the result through Function.AdminMsg with links to the list, the edit page and the
 * field list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;
using D.Garvanex;

public partial class admin_user_SetUserModel : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();//实例化管理员类
    B_UserModel bllUserModel = new B_UserModel();//实例化用户模型类
    M_UserModel modelUserModel = new M_UserModel();//实例化用户模型实体
    B_Model bllModel = new B_Model();
    M_SiteUser modelSiteUser = new M_SiteUser();//实例化站点设置实体类
    B_SiteUser bllSiteUser = new B_SiteUser();//实例化站点设置类
    private int ModelId;//定义用户模型Id
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("UserModel");//判断当前管理员是否已经登录
        modelSiteUser = bllSiteUser.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))//判断用户模型Id不为空
        {
            try
            {
                // A non-numeric value is swallowed by the empty catch, so ModelId stays 0 and the
                // page behaves as for a new model.
                ModelId = Int32.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Defaults are set before GetShow runs, so an edit overwrites them with the stored
            // paths while a new model keeps these.
            txtTemplate.Text = "/系统模板/用户后台用户资料界面.html";
            txtAdminTemplate.Text = "/系统模板/管理员后台用户资料界面.html";
            if (ModelId != 0)
            {
                GetShow();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        CheckValidate();
        // The name is the prefix box text joined to the typed suffix; if the prefix box holds
        // D_User_ and the admin types Teacher, the result is D_User_Teacher.
        string TableName = txtTabelName_1.Text.Trim() + txtTableName.Text.Trim();
        // Only new models are checked against existing tables through bllModel.Exists; an edit
        // skips this check.
        if (ModelId == 0 && bllModel.Exists(TableName))
        {
            Function.AdminMsg(0, "<li>该表名已经存在，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        modelUserModel.ModelName = txtModelName.Text.Trim();
        modelUserModel.TableName = TableName;
        modelUserModel.ModelDesc = txtModelDesc.Text;
        modelUserModel.IsValidate = Boolean.Parse(txtIsValidate.SelectedValue);
        modelUserModel.Template = txtTemplate.Text.Trim();
        modelUserModel.IsHtml = Boolean.Parse(IsHtml.SelectedValue);
        modelUserModel.AddTime = DateTime.Now;
        modelUserModel.UpdateTime = DateTime.Now;
        modelUserModel.AdminTemplate = txtAdminTemplate.Text.Trim();
        modelUserModel.IsReg = bool.Parse(IsReg.SelectedValue);
        if (ModelId == 0)//如果模型Id为空
        {
            // Add returns the new model's id, which is stored back in ModelId so the edit link in
            // the message points at the model just created.
            ModelId = bllUserModel.Add(modelUserModel);//添加用户模型
            Function.AdminMsg(1, "<li>成功添加注册模型</li><li><a href='user/usermodellist.aspx'>返回注册模型列表</a> <a href='user/SetUserModel.aspx?ModelId=" + ModelId + "'>修改注册模型</a> <a href='field/FieldList.aspx?TableName=" + TableName + "'>进入字段列表</a></li>");
        }
        else//如果模型不为空
        {
            // The id is set only on this branch, so Update knows which stored model to change.
            modelUserModel.ModelId = ModelId;
            bllUserModel.Update(modelUserModel);//修改用户模型
            Function.AdminMsg(1, "<li>成功修改注册模型</li><li><a href='user/usermodellist.aspx'>返回注册模型列表</a> <a href='user/SetUserModel.aspx?ModelId=" + ModelId + "'>修改注册模型</a> <a href='field/FieldList.aspx?TableName=" + TableName + "'>进入字段列表</a></li>");
       
        }
    }
    private void CheckValidate()//检查数据有效性
    {
        if (txtModelName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入注册模型名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtTableName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入模型表名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtTemplate.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>用户后台模板不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtAdminTemplate.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>管理员后台模板不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    private void GetShow()
    {
        modelUserModel = bllUserModel.GetModel(ModelId);
        txtModelName.Text = modelUserModel.ModelName;
        // Only the "D_User_" prefix is removed for display, and saving rebuilds the full name from
        // the prefix box; for example D_User_Teacher shows as Teacher.
        txtTableName.Text = modelUserModel.TableName.Replace("D_User_", "");
        txtModelDesc.Text = modelUserModel.ModelDesc;
        // Booleans are shown through ToString as "True" or "False", which the list item values
        // must match to be selected and which Boolean.Parse reads back on save.
        txtIsValidate.SelectedValue = modelUserModel.IsValidate.ToString();
        txtTemplate.Text = modelUserModel.Template;
        IsHtml.SelectedValue = modelUserModel.IsHtml.ToString();
        txtAdminTemplate.Text = modelUserModel.AdminTemplate;
        IsReg.SelectedValue = modelUserModel.IsReg.ToString();
    }
}
