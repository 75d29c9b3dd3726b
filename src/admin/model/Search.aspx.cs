/*
 * Provides the admin form for creating or editing a search configuration. A nonzero integer "Id"
 * in the query string puts the page in edit mode. On first load it fills the style sheet link, the
 * default template, the model/form list and the pager list, and in edit mode it then copies the
 * saved record into the controls. Choosing a model rebinds two field lists from that model's
 * table. On submit, Exists validates the inputs, the controls are copied into modelSearch, and the
 * record is added or updated; when the sender is Button17, a search file is also generated.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class admin_model_Search : System.Web.UI.Page
{
    /// <summary>
    /// Stays 0 when the query value is missing or does not parse, because the catch swallows the
    /// error, so a bad Id silently opens the page in add mode.
    /// </summary>
    private int Id;//查询ID
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any data is read.
        bllAdmin.CheckIsLogin();//判断用户是否已经登录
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
        // Lists are filled only on the first load, because running this again on a postback would
        // append the same items to the dropdowns a second time.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");//加载风格样式
            P_Go.ImageUrl = "../images/p_go.gif";//加载提交按钮
            txtTemplate.Text = "/系统模板/查询结果页_单列.html";//设置默认搜索模板
            LitParam.Text = D.Common.Param.ApplicationRootPath + "/";
            ModelNameBind();
            // The pager list is filled before GetShow runs so that the saved PagerId can be
            // selected.
            System.Data.DataTable dtb = bllPager.GetAll();
            for (int i = 0; i < dtb.Rows.Count; i++)
            {
                DropPager.Items.Add(new ListItem(dtb.Rows[i]["Name"].ToString(),dtb.Rows[i]["Id"].ToString()));
            }
            if (Id != 0)//判断是否是修改界面
            {
                GetShow();
            }
        }
    }
    /// <summary>
    /// Adds information models first and then custom forms, each with its display name as text and
    /// its table name as value. That value is both the table passed to bllField.GetList and the
    /// TableName that gets saved.
    /// </summary>
    private void ModelNameBind()
    {
        System.Data.DataTable dtb = new System.Data.DataTable();
        dtb = bllInfoModel.GetList();
        for (int i = 0; i < dtb.Rows.Count; i++)
        {
            dropModelName.Items.Add(new ListItem(dtb.Rows[i]["ModelName"].ToString(),dtb.Rows[i]["TableName"].ToString()));
        }
        dtb = bllForm.GetAll();
        for (int i = 0; i < dtb.Rows.Count; i++)
        {
            dropModelName.Items.Add(new ListItem(dtb.Rows[i]["Name"].ToString(), dtb.Rows[i]["TableName"].ToString()));
        }
    }
    protected void dropModelName_SelectedIndexChanged(object sender, EventArgs e)
    {
        FieldDataBind();
    }
    /// <summary>
    /// Does nothing while the selected value is "0". Otherwise DataList1 lists every field of the
    /// table, and DataList2 lists only the field types in the filter below.
    /// </summary>
    private void FieldDataBind()
    {
        System.Data.DataTable dtb = new System.Data.DataTable();
        string table = dropModelName.SelectedValue;
        if (table != "0")
        {
            dtb = bllField.GetList(table);
            this.DataList1.DataSource = dtb;
            DataList1.DataBind();
            System.Data.DataView dv = new System.Data.DataView(dtb);
            dv.RowFilter = "FieldData='Text' or FieldData='Radio' or FieldData='Multiple' or FieldData='Radom' or FieldData='ErLink' or FieldData='SanLink'";
            DataList2.DataSource = dv;
            DataList2.DataBind();
        }
        // An empty display value removes the hiding style, so the DataList settings block becomes
        // visible when that layout is chosen.
        if (RadLayout.SelectedValue == "DataList")
        {
            DivDataList.Attributes.Add("style", "display:");
        }
    }
    /// <summary>
    /// Also serves Button17; the sender's ID decides whether the search file is generated after
    /// saving.
    /// </summary>
    protected void Button10_Click(object sender, EventArgs e)
    {
        Exists();
        modelSearch.Name = txtName.Text.Trim();
        modelSearch.Layout = RadLayout.SelectedValue;
        modelSearch.Template = txtTemplate.Text.Trim();
        // Throws if the column box is not an integer, for example "2" works but "" does not.
        modelSearch.Column = int.Parse(txtColumn.Text);
        modelSearch.HeaderStyle = txtHeaderStyle.Text;
        modelSearch.ItemStyle = txtItemStyle.Text;
        modelSearch.ModelName = dropModelName.SelectedItem.Text;
        modelSearch.TableName = dropModelName.SelectedValue;
        modelSearch.HeaderHtml = txtHeaderHtml.Text;
        modelSearch.ItemHtml = txtItemHtml.Text;
        modelSearch.AddTime = DateTime.Now;
        modelSearch.UpdateTime = DateTime.Now;
        modelSearch.FormHtml = txtFormHtml.Text;
        modelSearch.Method = Radmethod.SelectedValue;
        modelSearch.Direction = RadDirection.SelectedValue;
        modelSearch.Aspxcs = int.Parse(RadAspxcs.SelectedValue);
        modelSearch.FilePath = txtFilePath.Text.Trim();
        modelSearch.FileName = txtFileName.Text.Trim();
        modelSearch.CssName = txtCssName.Text;
        modelSearch.PagerId = int.Parse(DropPager.SelectedValue);
        string msg = string.Empty;//操作类型
        // Id was set from the query string in Page_Load; 0 means a new record.
        if (Id == 0)//判断是否是修改界面
        {
            // Add returns the new key, which is reused for file generation and the edit link, e.g.
            // Search.aspx?Id=7.
            Id = bllSearch.Add(modelSearch);
            msg = "成功添加查询";
            if (((Button)sender).ID=="Button17")
            {
                // Generation runs only after the save, so it works from the stored record with
                // this Id.
                create.Start(Id);
                msg = "成功添加并生成查询文件";
            }
            D.Common.Function.AdminMsg(1, "<li>" + msg + "</li>" +
                "<li><a href='model/SearchList.aspx'>返回列表</a> <a href='model/Search.aspx?Id=" + Id + "'>修改信息</a> <a href='model/Search.aspx'>继续添加</a></li>");
        }
        else
        {
            // The key must be set on the model because the object was filled from the controls,
            // not loaded, on this postback.
            modelSearch.Id = Id;
            bllSearch.Update(modelSearch);
            msg = "成功修改查询";
            if (((Button)sender).ID == "Button17")
            {
                create.Start(Id);
                msg = "成功修改并生成查询文件";
            }
            D.Common.Function.AdminMsg(1, "<li>" + msg + "</li>" +
                "<li><a href='model/SearchList.aspx'>返回列表</a> <a href='model/Search.aspx?Id=" + Id + "'>修改信息</a> <a href='model/Search.aspx'>继续添加</a></li>");
        }
    }
    /// <summary>
    /// 获取修改数据
    /// </summary>
    private void GetShow()
    {
        // The model must be selected before FieldDataBind so that the field lists match the saved
        // table. The dropdown is then disabled so the table cannot change while editing.
        modelSearch = bllSearch.GetModel(Id);
        RadLayout.SelectedValue = modelSearch.Layout;
        if (modelSearch.Layout == "DataList")
        {
            DivDataList.Attributes.Add("style", "display:");
        }
        txtName.Text = modelSearch.Name;
        txtTemplate.Text = modelSearch.Template;
        txtColumn.Text = modelSearch.Column.ToString();
        txtHeaderStyle.Text = modelSearch.HeaderStyle;
        txtItemStyle.Text = modelSearch.ItemStyle;
        dropModelName.SelectedValue = modelSearch.TableName;
        dropModelName.Enabled = false;
        FieldDataBind();
        txtHeaderHtml.Text = modelSearch.HeaderHtml;
        txtItemHtml.Text = modelSearch.ItemHtml;
        txtFormHtml.Text = modelSearch.FormHtml;
        Radmethod.SelectedValue = modelSearch.Method;
        method.InnerHtml = modelSearch.Method;
        RadDirection.SelectedValue = modelSearch.Direction;
        RadAspxcs.SelectedValue = modelSearch.Aspxcs.ToString();
        txtFilePath.Text = modelSearch.FilePath;
        txtFileName.Text = modelSearch.FileName;
        txtCssName.Text = modelSearch.CssName;
        // Relies on the pager and model lists already being filled; otherwise the saved values
        // would have no items to match.
        DropPager.SelectedValue = modelSearch.PagerId.ToString();
    }
    /// <summary>
    /// 检验“是否有空”
    /// </summary>
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>请输入搜索结果名称</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtTemplate.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>请输入搜索显示模板</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtFilePath.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>文件生成路径不能够为空</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // A path of one character passes, "/html" fails and "/html/" passes.
        if (txtFilePath.Text.Trim().Length > 1 && !txtFilePath.Text.Trim().EndsWith("/"))
        {
            D.Common.Function.AdminMsg(0, "<li>文件生成路径必须以“/”结尾</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtFileName.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>生成文件名称不能够为空</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtItemHtml.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>请设置循环行模板内容</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (dropModelName.SelectedValue == "0")
        {
            D.Common.Function.AdminMsg(0, "<li>请选择模型</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }


    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();//设置管理员
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();//声明信息模块
    D.BLL.B_Field bllField = new D.BLL.B_Field();//字段表
    D.BLL.B_Search bllSearch = new D.BLL.B_Search();
    /// <summary>
    /// Filled by GetShow on the edit view, and rebuilt from the controls on submit.
    /// </summary>
    D.Model.M_Search modelSearch = new D.Model.M_Search();
    D.Garvanex.CreateSearch create = new D.Garvanex.CreateSearch();
    D.BLL.B_Form bllForm = new D.BLL.B_Form();//声明自定义表单
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    D.BLL.B_Pager bllPager = new D.BLL.B_Pager();
}
