/*
 * An admin form that creates or edits a "VS" label, behind a "VSFree" login check, and chooses
 * between add and edit by the Id query value. On first load it fills the class and data source
 * pickers and disables the paging inputs; with an Id, GetShow loads the saved label into the form.
 * Button1_Click validates through Exists, copies the form into the model, packs ten display
 * settings into one comma-separated key=value string and adds or updates the record. GetShow reads
 * that string back by position, so the order written in Button1_Click must match the order read in
 * GetShow. FieldDataBind runs the chosen data source query to list its fields, and ShowStyle
 * together with the IsPage handler toggles which panels and inputs are available.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.HtmlControls;
using D.Common;

public partial class admin_label_vslabel : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    M_Class modeClass = new M_Class();
    B_VSLabel bllVSLabel = new B_VSLabel();
    /// <summary>
    /// Filled either from the form on save or from storage by GetShow.
    /// </summary>
    M_VSLabel modelVSLabel = new M_VSLabel();
    B_DataSource bllDataSource = new B_DataSource();
    /// <summary>
    /// Set by FieldDataBind to the data source currently selected.
    /// </summary>
    M_DataSource modelDataSource = new M_DataSource();
    B_LabelParam bllLabelParam = new B_LabelParam();
    B_Model bllModel = new B_Model();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();

    /// <summary>
    /// 0 means add mode; any other value edits that label.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VSFree");

        //得到种类ID
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A malformed Id stays 0, so the page falls back to add mode.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            VSLabelClassBind();
            DataBindDataSource();
            // Paging inputs start disabled; GetShow re-enables them when the stored label has
            // paging on.
            txtPageSize.Enabled = false;
            txtCssName.Enabled = false;
            ButCssName.Attributes.Add("disabled", "disabled");
            NumericText.Enabled = false;
            if (Id != 0)
            {
                GetShow();
            }
        }
    }

    /// <summary>
    /// 绑定VSLabelClass
    /// </summary>
    private void VSLabelClassBind()
    {
        DataTable dt = new DataTable();
        // Full "vslabel" class tree from the root, appended to the class dropdown.
        dt = bllClass.GetTree(0, "vslabel");
        for (var i = 0; i < dt.Rows.Count; i++)
            Class.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
    }

    /// <summary>
    /// 绑定DataSource
    /// </summary>
    private void DataBindDataSource()
    {
        DataTable dtDataSource = bllDataSource.GetAll();
        if (dtDataSource.Rows.Count > 0)
        {
            for (int i = 0; i < dtDataSource.Rows.Count; i++)
                DropDataSource.Items.Add(new ListItem(dtDataSource.Rows[i]["name"].ToString(), dtDataSource.Rows[i]["Id"].ToString()));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validation runs before any form value is parsed into the model.
        Exists();//验证
        // The stored name wraps the typed text, e.g. "menu" becomes "{D_VS_menu}"; GetShow strips
        // the wrapper back off.
        modelVSLabel.Name = "{D_VS_" + txtName.Text.Trim() + "}";
        modelVSLabel.ClassId = int.Parse(Class.SelectedValue);
        modelVSLabel.LinkType = int.Parse(DropLinkType.SelectedValue);
        modelVSLabel.OutUrl = txtOutUrl.Text;
        modelVSLabel.IsHtml = bool.Parse(IsHtml.SelectedValue);
        modelVSLabel.Content = txtContent.Text;
        modelVSLabel.AddTime = DateTime.Now;
        modelVSLabel.UpdateTime = DateTime.Now;
        modelVSLabel.DataSourceId = int.Parse(DropDataSource.SelectedValue);
        modelVSLabel.Control = RadControl.SelectedValue;
        modelVSLabel.ControlId = txtControlId.Text.Trim();
        modelVSLabel.IsDefault = bool.Parse(IsDefault.SelectedValue);
        // The page-size box must hold an integer or int.Parse throws.
        modelVSLabel.PageSize = int.Parse(txtPageSize.Text.Trim());
        modelVSLabel.HeaderHtml = txtHeaderHtml.Text;
        modelVSLabel.ItemHtml = txtItemHtml.Text;
        modelVSLabel.TextField = DropTextField.SelectedValue;
        modelVSLabel.ValueField = DropValueField.SelectedValue;
        modelVSLabel.Template = txtTemplate.Text.Trim();
        modelVSLabel.IsGarvanex = bool.Parse(IsGarvanex.SelectedValue);
        modelVSLabel.GarvanexHtml = string.Empty;
        // A comma or equals sign in any free-text setting would shift the positional split in
        // GetShow, e.g. a CSS name "a,b" would push every later key along by one slot.
        string freeText = txtCssName.Text + NumericText.Text + txtColumn.Text + txtDropText.Text + txtDropValue.Text + txtRadColumn.Text;
        if (freeText.IndexOfAny(new char[] { ',', '=' }) != -1)
            D.Common.Function.AdminMsg(0, "<li>参数中不能包含逗号或等号</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        //拼接Value值
        string Value = "CssName=" + txtCssName.Text.Trim()
            + ",Numeric=" + NumericText.Text.Trim()
            + ",Column=" + txtColumn.Text
            + ",Direction=" + RadDirection.SelectedValue
            + ",IsDefault=" + RadDropIsDefault.SelectedValue
            + ",Text=" + txtDropText.Text.Trim()
            + ",Value=" + txtDropValue.Text.Trim()
            + ",RadColumn=" + txtRadColumn.Text
            + ",RadDirection=" + RadRadDirection.SelectedValue
            + ",RepeatLayout=" + RadioRepeatLayout.SelectedValue;

        // Paging is kept only for repeater and datalist controls; every other control stores
        // IsPage as false.
        switch (RadControl.SelectedValue.ToLower())
        {
            case "repeater":
            case "datalist":
                modelVSLabel.IsPage = bool.Parse(IsPage.SelectedValue);
                break;
            default:
                modelVSLabel.IsPage = false;//未选择Repeater、Datalist取消分页
                break;
        }
        modelVSLabel.Value = Value;

        if (Id == 0)//判断是添加还是修改
        {
            // Add returns the new id, which the success links use to reopen the label for editing.
            Id = bllVSLabel.Add(modelVSLabel);
            D.Common.Function.AdminMsg(1, "<li>成功添加vs标签</li><li><a href='label/vslabellist.aspx'>返回vs标签列表</a> <a href='label/vslabel.aspx'>继续添加</a> <a href='label/vslabel.aspx?Id=" + Id + "'>修改标签</a></li>");
        }
        else
        {
            // Setting the id makes Update target the existing record.
            modelVSLabel.Id = Id;
            bllVSLabel.Update(modelVSLabel);
            D.Common.Function.AdminMsg(1, "<li>成功修改vs标签</li><li><a href='label/vslabellist.aspx'>返回vs标签列表</a> <a href='label/vslabel.aspx'>继续添加</a> <a href='label/vslabel.aspx?Id=" + Id + "'>修改标签</a></li>");
        }

    }

    protected void DropDataSource_SelectedIndexChanged(object sender, EventArgs e)
    {
        FieldDataBind();
    }

    private void FieldDataBind()
    {
        DataTable dt = new DataTable();
        string st = DropDataSource.SelectedValue;
        // "0" stands for no data source selected, in which case nothing is bound or shown.
        if (st != "0")
        {
            modelDataSource = bllDataSource.GetModel(int.Parse(st));
            string sql = modelDataSource.Sql;

            //得到参数标签
            MatchCollection mc = Regex.Matches(sql, "{D_@_(.*?)}", RegexOptions.IgnoreCase);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    sql = Regex.Replace(sql, m.Value, bllLabelParam.GetParamResult(m.Groups[1].Value), RegexOptions.IgnoreCase);
                }
            }

            // Type 0 uses the single-argument ExecuteSql; any other type is passed through to the
            // overload.
            if (modelDataSource.Type == 0)
                dt = bllModel.ExecuteSql(sql);
            else
                dt = bllModel.ExecuteSql(sql, modelDataSource.Type);
            // The result must contain a FieldName column, because it fills both the text-field and
            // value-field pickers.
            DataList1.DataSource = dt;
            DataList1.DataBind();
            DropTextField.DataSource = dt;
            DropTextField.DataTextField = "FieldName";
            DropTextField.DataValueField = "FieldName";
            DropTextField.DataBind();
            DropValueField.DataSource = dt;
            DropValueField.DataTextField = "FieldName";
            DropValueField.DataValueField = "FieldName";
            DropValueField.DataBind();

            // For "d_u_" host tables the info model is looked up to build the link expression;
            // "d_f_" tables use the host table name directly. Either way Button7 inserts a
            // GetInfoUrl binding expression into the item template on the client.
            if (modelDataSource.HostTable.ToLower().IndexOf("d_u_") != -1)
            {
                Button7.Visible = true;
                modelInfoModel = bllInfoModel.GetModel(modelDataSource.HostTable);
                if (modelInfoModel != null)
                    Button7.Attributes.Add("onclick", "CreateRange('txtItemHtml','<%# GetInfoUrl(\"" + modelInfoModel.ModelId + "\",\"0\",Eval(\"Id\",\"{0}\"))%>')");
            }
            else if (modelDataSource.HostTable.ToLower().IndexOf("d_f_") != -1)
            {
                Button7.Visible = true;
                Button7.Attributes.Add("onclick", "CreateRange('txtItemHtml','<%# GetInfoUrl(\"" + modelDataSource.HostTable + "\",Eval(\"Id\",\"{0}\"))%>')");
            }

            // Re-applies panel visibility for the selected control after the data source changes.
            ShowStyle();
        }
    }

    private void Exists()
    {
        // Name is required; the duplicate check applies only in add mode, because in edit mode the
        // name box is locked.
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入标签名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (bllVSLabel.Exists("{D_VS_" + txtName.Text + "}") && Id == 0)
            D.Common.Function.AdminMsg(0, "<li>该标签名称已被使用</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Link type "2" (data source mode) also requires a data source, a control id when not
        // using the default, and an item template for repeater or datalist.
        if (DropLinkType.SelectedValue == "2")
        {
            if (DropDataSource.SelectedValue == "0")//为绑定数据源
                D.Common.Function.AdminMsg(0, "<li>请指定数据源</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (IsDefault.SelectedValue.ToLower() == "false" && txtControlId.Text.Trim().Length == 0)//控件绑定
                D.Common.Function.AdminMsg(0, "<li>请输入控件名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (RadControl.SelectedValue.ToLower() == "repeater" || RadControl.SelectedValue.ToLower() == "datalist")
                if (txtItemHtml.Text.Length == 0)
                    D.Common.Function.AdminMsg(0, "<li>请输入循环行模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    protected void IsPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Turning paging on forces IsHtml to False and locks it, then enables page size, CSS name
        // and numeric settings; turning it off reverses this.
        if (IsPage.SelectedValue.ToLower() == "true")
        {
            //选中分页时强制IsHtml为False
            IsHtml.SelectedValue = "False";
            IsHtml.Enabled = false;
            //分页开启
            txtPageSize.Enabled = true;
            txtCssName.Enabled = true;
            ButCssName.Attributes.Remove("disabled");
            NumericText.Enabled = true;
        }
        else
        {
            IsHtml.Enabled = true;
            txtPageSize.Enabled = false;
            txtCssName.Enabled = false;
            ButCssName.Attributes.Add("disabled", "disabled");
            NumericText.Enabled = false;
        }
        // The postback resets client-side visibility, so the panels are redrawn.
        ShowStyle();
    }

    /// <summary>
    /// 显示相应的Border
    /// </summary>
    private void ShowStyle()
    {
        // Each control type shows its own settings panels; "display:" with an empty value shows an
        // element, and unknown types change no panel.
        switch (RadControl.SelectedValue.ToLower())
        {
            case "repeater":
                DivDataSource_1.Attributes.Add("style", "display:");
                DivDataSource_2.Attributes.Add("style", "display:none");
                DataList_1.Attributes.Add("style", "display:none");
                DataList_2.Attributes.Add("style", "display:none");
                DataList_3.Attributes.Add("style", "display:none");
                Repeater_1.Attributes.Add("style", "display:");
                break;
            case "datalist":
                DivDataSource_1.Attributes.Add("style", "display:");
                DivDataSource_2.Attributes.Add("style", "display:none");
                DataList_1.Attributes.Add("style", "display:");
                DataList_2.Attributes.Add("style", "display:");
                DataList_3.Attributes.Add("style", "display:");
                Repeater_1.Attributes.Add("style", "display:none");
                break;
            case "dropdownlist":
                DivDataSource_1.Attributes.Add("style", "display:none");
                DivDataSource_2.Attributes.Add("style", "display:");
                DataList_1.Attributes.Add("style", "display:none");
                DataList_2.Attributes.Add("style", "display:none");
                DataList_3.Attributes.Add("style", "display:none");
                DropDownList_0.Attributes.Add("style", "display:");
                DropDownList_1.Attributes.Add("style", "display:");
                DropDownList_2.Attributes.Add("style", "display:");
                IsHtml.Enabled = true;
                RadioButtonList_1.Attributes.Add("style", "display:none");
                RadioButtonList_2.Attributes.Add("style", "display:none");
                Repeater_1.Attributes.Add("style", "display:none");
                break;
            case "treeview":
                DivDataSource_1.Attributes.Add("style", "display:none");
                DivDataSource_2.Attributes.Add("style", "display:");
                DataList_1.Attributes.Add("style", "display:none");
                DataList_2.Attributes.Add("style", "display:none");
                DataList_3.Attributes.Add("style", "display:none");
                DropDownList_0.Attributes.Add("style", "display:none");
                DropDownList_1.Attributes.Add("style", "display:none");
                DropDownList_2.Attributes.Add("style", "display:none");
                RadioButtonList_1.Attributes.Add("style", "display:none");
                RadioButtonList_2.Attributes.Add("style", "display:none");
                Repeater_1.Attributes.Add("style", "display:none");
                IsHtml.Enabled = true;
                break;
            case "radiobuttonlist":
                DivDataSource_1.Attributes.Add("style", "display:none");
                DivDataSource_2.Attributes.Add("style", "display:");
                DataList_1.Attributes.Add("style", "display:none");
                DataList_2.Attributes.Add("style", "display:none");
                DataList_3.Attributes.Add("style", "display:none");
                DropDownList_0.Attributes.Add("style", "display:none");
                DropDownList_1.Attributes.Add("style", "display:none");
                DropDownList_2.Attributes.Add("style", "display:none");
                RadioButtonList_1.Attributes.Add("style", "display:");
                RadioButtonList_2.Attributes.Add("style", "display:");
                IsHtml.Enabled = true;
                Repeater_1.Attributes.Add("style", "display:none");
                break;
            default:
                break;
        }
        // Whatever control is selected, the data source section is shown and the link section
        // hidden.
        DivDataSource.Attributes.Add("style", "display:");
        DivLink.Attributes.Add("style", "display:none");
    }

    /// <summary>
    /// 初始化标签内容
    /// </summary>
    private void GetShow()
    {
        // Assumes a label exists for Id; its fields are copied into the form below.
        modelVSLabel = bllVSLabel.GetModel(Id);
        txtName.Text = modelVSLabel.Name.Replace("{D_VS_", "").Replace("}", "");
        // Locking the name keeps it fixed on edit, which is why Exists skips the duplicate check
        // when Id is set.
        txtName.Enabled = false;
        Class.SelectedValue = modelVSLabel.ClassId.ToString();
        DropLinkType.SelectedValue = modelVSLabel.LinkType.ToString();
        DropDataSource.SelectedValue = modelVSLabel.DataSourceId.ToString();

        RadControl.SelectedValue = modelVSLabel.Control;
        IsDefault.SelectedValue = modelVSLabel.IsDefault.ToString();
        txtHeaderHtml.Text = modelVSLabel.HeaderHtml;
        txtItemHtml.Text = modelVSLabel.ItemHtml;
        IsPage.SelectedValue = modelVSLabel.IsPage.ToString();//是否分页
        txtPageSize.Text = modelVSLabel.PageSize.ToString();
        IsHtml.SelectedValue = modelVSLabel.IsHtml.ToString();
        txtContent.Text = modelVSLabel.Content;
        txtOutUrl.Text = modelVSLabel.OutUrl;
        //CssName=class
        txtCssName.Text = modelVSLabel.Value.Split(',')[0].Split('=')[1];
        //Numeric=5
        NumericText.Text = modelVSLabel.Value.Split(',')[1].Split('=')[1];
        //Column=5
        txtColumn.Text = modelVSLabel.Value.Split(',')[2].Split('=')[1];
        //Direction=Horizontal
        RadDirection.SelectedValue = modelVSLabel.Value.Split(',')[3].Split('=')[1];
        //IsDefault=Visible
        RadDropIsDefault.SelectedValue = modelVSLabel.Value.Split(',')[4].Split('=')[1];
        //Text=
        txtDropText.Text = modelVSLabel.Value.Split(',')[5].Split('=')[1];
        //Value=
        txtDropValue.Text = modelVSLabel.Value.Split(',')[6].Split('=')[1];
        //RadColumn=5
        txtRadColumn.Text = modelVSLabel.Value.Split(',')[7].Split('=')[1];
        //RadDirection=Horizontal
        RadRadDirection.SelectedValue = modelVSLabel.Value.Split(',')[8].Split('=')[1];


        txtTemplate.Text = modelVSLabel.Template;
        IsGarvanex.SelectedValue = modelVSLabel.IsGarvanex.ToString();

        //RepeatLayout=Table
        try
        {
            // Slot 9 is guarded, so a Value holding only nine pairs still loads.
            RadioRepeatLayout.SelectedValue = modelVSLabel.Value.Split(',')[9].Split('=')[1];
        }
        catch { }

        //开启分页
        if (modelVSLabel.IsPage)
        {
            //选中分页时强制IsHtml为False
            IsHtml.SelectedValue = "False";
            IsHtml.Enabled = false;
            //分页开启
            txtPageSize.Enabled = true;
            txtCssName.Enabled = true;
            //移除Attributes属性
            ButCssName.Attributes.Remove("disabled");
            NumericText.Enabled = true;
        }

        // ListControl keeps a SelectedValue set before its items exist and applies it when
        // FieldDataBind binds the field lists below.
        DropTextField.SelectedValue = modelVSLabel.TextField;
        DropValueField.SelectedValue = modelVSLabel.ValueField;
        txtControlId.Text = modelVSLabel.ControlId;
        // Link type 2 binds the data source fields and shows the data source panels; other types
        // show the link panel.
        if (modelVSLabel.LinkType == 2)
        {
            FieldDataBind();//绑定数据源
            DivDataSource.Style.Value = "display:";
            DivLink.Style.Value = "display:none";
            ShowStyle();
        }
        else
        {
            DivLink.Style.Value = "display:";
            DivDataSource.Style.Value = "display:none";
        }

    }

    protected void RadControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        ShowStyle();
    }

}
