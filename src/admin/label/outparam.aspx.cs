/*
 * Adds or edits one label parameter, identified by the ParamId query value, where 0 means a new
 * parameter. On first load the category list is filled from the "vslabel" category tree, and for
 * an existing parameter GetShow then fills the form. Button1_Click validates through Exists and
 * copies the form into the model. It then adds the parameter, taking the new id for the follow-up
 * links, or updates the record with that ParamId.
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
public partial class admin_label_outparam : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modeClass = new D.Model.M_Class();
    D.BLL.B_LabelParam bllLabelParam = new D.BLL.B_LabelParam();
    D.Model.M_LabelParam modelLabelParam = new D.Model.M_LabelParam();
    /// <summary>
    /// Stays 0 when ParamId is missing or not an integer, which selects add mode.
    /// </summary>
    int ParamId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VSFree");

        if (!string.IsNullOrEmpty(Request.QueryString["ParamId"]))
        {
            try
            {
                ParamId = int.Parse(Request.QueryString["ParamId"]);
            }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";
            VSLabelClassBind();
            // Runs after VSLabelClassBind so the stored ClassId matches an item already in the
            // list.
            if (ParamId != 0)
                GetShow();
        }
    }

    #region 绑定栏目
    /// <summary>
    /// 绑定栏目
    /// </summary>
    private void VSLabelClassBind()
    {
        DataTable dt = new DataTable();
        dt = bllClass.GetTree(0, "vslabel");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            Class.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
        }
    }
    #endregion


    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        // Both list values are parsed as integers; category values are the tree's id column.
        modelLabelParam.ParamSource = int.Parse(radParamSource.SelectedValue);
        modelLabelParam.ParamName = txtParamName.Text.Trim();
        modelLabelParam.ParamType = RadParamType.SelectedValue;
        modelLabelParam.ClassId = int.Parse(Class.SelectedValue);
        modelLabelParam.Content = txtContent.Text;
        modelLabelParam.AddTime = DateTime.Now;
        modelLabelParam.UpdateTime = DateTime.Now;
        if (ParamId == 0)
        {
            // Name is set only when adding; on edit the name box is disabled and the name is left
            // out of the update model.
            modelLabelParam.Name = txtName.Text.Trim();
            // Add returns the new id, which the edit link below uses.
            ParamId = bllLabelParam.Add(modelLabelParam);
            D.Common.Function.AdminMsg(1, "<li>成功添加数据</li><li><a href='label/outparamlist.aspx'>返回列表</a> <a href='label/outparam.aspx'>继续添加</a> <a href='label/outparam.aspx?ParamId=" + ParamId + "'>修改数据</a></li>");
        }
        else
        {
            modelLabelParam.ParamId = ParamId;
            bllLabelParam.Update(modelLabelParam);
            D.Common.Function.AdminMsg(1, "<li>成功修改数据</li><li><a href='label/outparamlist.aspx'>返回列表</a> <a href='label/outparam.aspx'>继续添加</a> <a href='label/outparam.aspx?ParamId=" + ParamId + "'>修改数据</a></li>");
        }
    }
    #region 是否存在
    /// <summary>
    /// 是否存在
    /// </summary>
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入参数名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The duplicate name check applies only when adding.
        if (bllLabelParam.Exists(txtName.Text.Trim()) && ParamId == 0)
            D.Common.Function.AdminMsg(0, "<li>该参数名称已被使用</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtParamName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>参数/字段名不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    #endregion

    #region 获取数据并显示
    /// <summary>
    /// 获取数据并显示
    /// </summary>
    private void GetShow()
    {
        modelLabelParam = bllLabelParam.GetModel(ParamId);
        txtName.Text = modelLabelParam.Name;
        // Locks the name on edit, matching the add-only duplicate check in Exists.
        txtName.Enabled = false;
        radParamSource.SelectedValue = modelLabelParam.ParamSource.ToString();
        txtParamName.Text = modelLabelParam.ParamName;
        RadParamType.SelectedValue = modelLabelParam.ParamType.ToString();
        Class.SelectedValue = modelLabelParam.ClassId.ToString();
        txtContent.Text = modelLabelParam.Content;
    }
    #endregion
}
