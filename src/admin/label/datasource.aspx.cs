/*
 * Creates or edits a stored data source: host and guest tables, a join, chosen fields, where and
 * order clauses and a SQL statement, tied to a label class and a database type. On first load
 * Page_Load fills the class, database-type and label-parameter lists. It then either loads the
 * record named by Id through Show or lists the default database's tables. Changing the database
 * type, host table or guest table causes a postback that rebinds the table and field lists.
 * Button1_Click validates through Exists and then adds or updates the record.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using D.Common;
using D.BLL;
using D.Model;


 

public class admin_label_datasource : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected ScriptManager ScriptManager1;
    protected TextBox txtName;
    protected DropDownList Class;
    protected DropDownList DropType;
    protected TextBox txtTopNum;
    protected DropDownList DropHostTable;
    protected DropDownList DropGuestTable;
    protected ListBox ListHostTable;
    protected ListBox ListGuestTable;
    protected DropDownList Join;
    protected DropDownList DropHostFieldList;
    protected DropDownList DropGuestFieldList;
    protected HtmlTableRow InnerJoin;
    protected HtmlInputButton ButWhere;
    protected TextBox txtWhere;
    protected HtmlInputButton ButOrder;
    protected TextBox txtOrder;
    protected DataList DataList1;
    protected TextBox txtSql;
    protected Button Button1;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    #region  初始化页面
    /// <summary>
    /// Id of the data source being edited; 0 means a new one. A non-numeric query value is
    /// swallowed and leaves 0, so the page falls back to adding.
    /// </summary>
    private int Id;
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    M_Class modeClass = new M_Class();
    B_Model bllModel = new B_Model();
    B_DataSource bllDataSource = new B_DataSource();
    /// <summary>
    /// Filled by Show when editing, and refilled from the form in Button1_Click before saving.
    /// </summary>
    M_DataSource modelDataSource = new M_DataSource();

    B_VSLabel bllVSLabel = new B_VSLabel();
    B_Outdatabase bllOutdatabase = new B_Outdatabase();

    B_LabelParam bllLabelParam = new B_LabelParam();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VSFree");
        #region 接收参数
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
                //所带参数不正确
            }
        }
        #endregion
        if (!this.Page.IsPostBack)
        {
            // 为特定的style样式文件添加CS路径链接
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            VSLabelClassBind();
            BindOutParam();
            // Exposes B_VSLabel's AjaxPro methods to this page's client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_VSLabel));
            // 引用设置查询条件窗体
            ButWhere.Attributes.Add("onclick", "SetWhere('" + D.Common.Param.ApplicationRootPath + "','Where','设置查询条件','" + Function.GetCssName() + "','" + Function.GetAdminFolder() + "','0')");
            ButOrder.Attributes.Add("onclick", "SetWhere('" + D.Common.Param.ApplicationRootPath + "','Order','设置排序规则','" + Function.GetCssName() + "','" + Function.GetAdminFolder() + "','0')");
            // Show binds the tables for the stored type itself, so BindTable(0) runs only for a
            // new data source.
            if (Id != 0)
            {
                Show();
            }
            else
            {
                BindTable(0);
            }
        }
    }

    /// <summary>
    /// 绑定标签参数
    /// </summary>
    private void BindOutParam()
    {
        DataList1.DataSource = bllLabelParam.GetAll();
        DataList1.DataBind();
    }
    /// <summary>
    /// Appends each TABLE_NAME to both the host and guest lists. The parameter is a database type
    /// id, not the data source Id: 0 calls GetAllTable() and any other value calls GetAllTable(Id).
    /// Nothing is cleared here, so a caller that rebinds must clear the lists first, as
    /// DropType_SelectedIndexChanged does.
    /// </summary>
    private void BindTable(int Id)
    {
        DataTable dt = new DataTable();
        if (Id == 0)
        {
            dt = bllModel.GetAllTable();
        }
        else
        {
            dt = bllModel.GetAllTable(Id);
        }
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DropHostTable.Items.Add(new ListItem(dt.Rows[i]["TABLE_NAME"].ToString(), dt.Rows[i]["TABLE_NAME"].ToString()));
                DropGuestTable.Items.Add(new ListItem(dt.Rows[i]["TABLE_NAME"].ToString(), dt.Rows[i]["TABLE_NAME"].ToString()));
            }
        }
    }
    /// <summary>
    /// Fills the class list from the vslabel class tree and the type list from the external
    /// database table. A null external table leaves DropType with only its existing items.
    /// </summary>
    private void VSLabelClassBind()
    {
        DataTable dt = new DataTable();
        dt = bllClass.GetTree(0, "vslabel");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            Class.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
        }

        DataTable dt2 = bllOutdatabase.GetAll();
        if (dt2 != null)
        {
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                DropType.Items.Add(new ListItem(dt2.Rows[i]["Name"].ToString(), dt2.Rows[i]["Id"].ToString()));
            }
        }
    }
    /// <summary>
    /// 选中主表时绑定表字段
    /// </summary>
    protected void DropHostTable_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindHostTable();
    }
    /// <summary>
    /// Rebuilds the host field choices. A selected value of "0" means no table, which leaves only
    /// the "*" item that stands for every column. The same rule decides whether the join row is
    /// shown.
    /// </summary>
    private void BindHostTable()
    {
        string TableName = DropHostTable.SelectedValue;
        #region 目的是判断是否修改为无内容
        // The type picks the source of the field list: 0 uses the default GetTableField overload,
        // and any other value passes the type through.
        int Type = int.Parse(DropType.SelectedValue);
        DataTable dt = new DataTable();
        if (TableName != "0")
        {
            if (Type == 0)
            {
                dt = bllModel.GetTableField(TableName);
            }
            else
            {
                dt = bllModel.GetTableField(TableName, Type);
            }
            #endregion
            // If the table returns no fields, both lists keep their previous items instead of
            // being cleared.
            if (dt.Rows.Count > 0)
            {
                ListHostTable.Items.Clear();
                DropHostFieldList.Items.Clear();
                ListHostTable.Items.Add(new ListItem("所有数据", "*"));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListHostTable.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString() , dt.Rows[i]["COLUMN_NAME"].ToString()));
                    DropHostFieldList.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString(), dt.Rows[i]["COLUMN_NAME"].ToString()));
                }
            }
        }
        else
        {
            ListHostTable.Items.Clear();
            DropHostFieldList.Items.Clear();
            ListHostTable.Items.Add(new ListItem("所有数据", "*"));
        }
        // The join row shows only when host and guest tables are both chosen. Setting "display:"
        // with no value removes the hiding rule.
        if (DropHostTable.SelectedValue != "0" && DropGuestTable.SelectedValue != "0")
        {
            InnerJoin.Style.Value = "display:";
        }
        else
        {
            InnerJoin.Style.Value = "display:none";
        }
    }
    /// <summary>
    /// 选中副表时绑定字段
    /// </summary>
    protected void DropGuestTable_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindGuestTable();
    }
    /// <summary>
    /// Same rebinding as BindHostTable, for the guest lists. The join-row rule is repeated so a
    /// change on either side updates it.
    /// </summary>
    private void BindGuestTable()
    {
        string TableName = DropGuestTable.SelectedValue;
        #region 目的是判断是否修改为无内容
        int Type = int.Parse(DropType.SelectedValue);
        DataTable dt = new DataTable();
        if (TableName != "0")
        {
            if (Type == 0)
            {
                dt = bllModel.GetTableField(TableName);
            }
            else
            {
                dt = bllModel.GetTableField(TableName, Type);
            }
            #endregion
            if (dt.Rows.Count > 0)
            {
                ListGuestTable.Items.Clear();
                DropGuestFieldList.Items.Clear();
                ListGuestTable.Items.Add(new ListItem("所有数据", "*"));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListGuestTable.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString(), dt.Rows[i]["COLUMN_NAME"].ToString()));
                    DropGuestFieldList.Items.Add(new ListItem(dt.Rows[i]["COLUMN_NAME"].ToString(), dt.Rows[i]["COLUMN_NAME"].ToString()));
                }
            }
        }
        else
        {
            ListGuestTable.Items.Clear();
            DropGuestFieldList.Items.Clear();
            ListGuestTable.Items.Add(new ListItem("所有数据", "*"));
        }
        if (DropHostTable.SelectedValue != "0" && DropGuestTable.SelectedValue != "0")
        {
            InnerJoin.Style.Value = "display:";
        }
        else
        {
            InnerJoin.Style.Value = "display:none";
        }
    }
    #endregion
    #region 保存数据源
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Runs every check before any field is read. txtTopNum must hold an integer, or int.Parse
        // throws FormatException.
        Exists();
        modelDataSource.ClassId = int.Parse(Class.SelectedValue);
        modelDataSource.TopNum = int.Parse(txtTopNum.Text);
        modelDataSource.Sql = txtSql.Text.Trim();
        modelDataSource.Where = txtWhere.Text;
        modelDataSource.Order = txtOrder.Text;
        modelDataSource.Type = int.Parse(DropType.SelectedValue);
        modelDataSource.Conn = string.Empty;
        modelDataSource.HostTable = DropHostTable.SelectedValue;
        modelDataSource.GuestTable = DropGuestTable.SelectedValue;
        modelDataSource.AddTime = DateTime.Now;
        modelDataSource.UpdateTime = DateTime.Now;
        StringBuilder sb = new StringBuilder();
        // Joins the selected host fields with commas and trims the last one. Selecting Id and
        // Title gives "Id,Title", and selecting nothing gives an empty string.
        if (ListHostTable.Items.Count > 0)
        {
            for (int i = 0; i < ListHostTable.Items.Count; i++)
            {
                if (ListHostTable.Items[i].Selected)
                {
                    sb.Append(ListHostTable.Items[i].Value + ",");
                }
            }
        }
        if (sb.ToString().EndsWith(","))
        {
            sb.Remove(sb.Length - 1, 1);
        }
        modelDataSource.HostTableField = sb.ToString();
        StringBuilder sb2 = new StringBuilder();
        if (ListGuestTable.Items.Count > 0)
        {
            for (int i = 0; i < ListGuestTable.Items.Count; i++)
            {
                if (ListGuestTable.Items[i].Selected)
                {
                    sb2.Append(ListGuestTable.Items[i].Value + ",");
                }
            }
        }
        if (sb2.ToString().EndsWith(","))
        {
            sb2.Remove(sb2.Length - 1, 1);
        }
        modelDataSource.GuestTableField = sb2.ToString();
        // Stores the join as "joinType,hostField,guestField". Show splits it back by position, so
        // this order must stay the same.
        modelDataSource.InnerJoin = Join.SelectedValue + "," + DropHostFieldList.SelectedValue + "," + DropGuestFieldList.SelectedValue;
        // Name is assigned only for a new record; on edit Show disables the name box.
        if (Id == 0)
        {
            modelDataSource.Name = txtName.Text.Trim();
            // Add returns the new id, which the success message uses for its edit link.
            Id = bllDataSource.Add(modelDataSource);
            Function.AdminMsg(1, "<li>成功添加数据源</li><li><a href='label/datasourcelist.aspx'>返回列表</a> <a href='label/datasource.aspx'>继续添加</a> <a href='label/datasource.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
        else
        {
            modelDataSource.Id = Id;
            bllDataSource.Update(modelDataSource);
            Function.AdminMsg(1, "<li>成功修改数据源</li><li><a href='label/datasourcelist.aspx'>返回列表</a> <a href='label/datasource.aspx'>继续添加</a> <a href='label/datasource.aspx?Id=" + Id + "'>修改信息</a></li>");

        }
    }
    /// <summary>
    /// 执行验证
    /// </summary>
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入数据源名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // The duplicate-name check applies only to new records, since an edited record keeps its
        // own name.
        if (bllDataSource.Exists(txtName.Text.Trim()) && Id == 0)
        {
            Function.AdminMsg(0, "<li>数据源名称重复</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (DropHostTable.SelectedValue == "0")
        {
            Function.AdminMsg(0, "<li>请选择一张主表</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtSql.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>SQL语句不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!bllVSLabel.ExistsSql(txtSql.Text.Trim(), DropType.SelectedValue))
        {
            Function.AdminMsg(0, "<li>该SQL语句存在错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion
    #region 判断如果是修改数据源时的行为
    /// <summary>
    /// 修改时，绑定当前ID数据源
    /// </summary>
    private void Show()
    {
        // Order matters here. Tables must be bound for the stored type before the host and guest
        // lists can select stored values. BindHostTable and BindGuestTable read those selections
        // and DropType, so they run after all three are set.
        modelDataSource = bllDataSource.GetModel(Id);
        //连接库决定与显示表
        BindTable(modelDataSource.Type);
        txtName.Text = modelDataSource.Name;
        //名称不允许修改
        txtName.Enabled = false;
        txtTopNum.Text = modelDataSource.TopNum.ToString();
        Class.SelectedValue = modelDataSource.ClassId.ToString();
        txtSql.Text = modelDataSource.Sql;
        txtWhere.Text = modelDataSource.Where;
        txtOrder.Text = modelDataSource.Order;
        DropType.SelectedValue = modelDataSource.Type.ToString();
        DropHostTable.SelectedValue = modelDataSource.HostTable;
        DropGuestTable.SelectedValue = modelDataSource.GuestTable;
        BindHostTable();
        BindGuestTable();
        // Wrapping the stored list in commas makes each match whole-field. With stored
        // "UserId,Title", item Id looks for ",Id," and stays unselected, while Title matches
        // ",Title,".
        string hostTable = "," + modelDataSource.HostTableField + ",";
        if (ListHostTable.Items.Count > 0)
        {
            for (int i = 0; i < ListHostTable.Items.Count; i++)
            {
                if (hostTable.IndexOf("," + ListHostTable.Items[i].Value + ",") != -1)
                {
                    ListHostTable.Items[i].Selected = true;
                }
            }
        }
        string guestTable = "," + modelDataSource.GuestTableField + ",";
        if (ListGuestTable.Items.Count > 0)
        {
            for (int i = 0; i < ListGuestTable.Items.Count; i++)
            {
                if (guestTable.IndexOf("," + ListGuestTable.Items[i].Value + ",") != -1)
                {
                    ListGuestTable.Items[i].Selected = true;
                }
            }
        }
        // Splits the "joinType,hostField,guestField" value written by Button1_Click; each part
        // selects its drop-down by value.
        Join.SelectedValue = modelDataSource.InnerJoin.Split(',')[0];
        DropHostFieldList.SelectedValue = modelDataSource.InnerJoin.Split(',')[1];
        DropGuestFieldList.SelectedValue = modelDataSource.InnerJoin.Split(',')[2];
    }
    #endregion   
    /// <summary>
    /// Passes the chosen type to both SetWhere dialogs and rebuilds the table lists for that
    /// database. Each list starts with a "0" placeholder, which BindHostTable and Exists treat as
    /// no table chosen. The field lists keep their items until a table is picked.
    /// </summary>
    protected void DropType_SelectedIndexChanged(object sender, EventArgs e)
    {
        ButWhere.Attributes.Add("onclick", "SetWhere('" + D.Common.Param.ApplicationRootPath + "','Where','设置查询条件','" + Function.GetCssName() + "','" + Function.GetAdminFolder() + "','" + DropType.SelectedValue + "')");
        ButOrder.Attributes.Add("onclick", "SetWhere('" + D.Common.Param.ApplicationRootPath + "','Order','设置排序规则','" + Function.GetCssName() + "','" + Function.GetAdminFolder() + "','" + DropType.SelectedValue + "')");
        DropHostTable.Items.Clear();
        DropHostTable.Items.Add(new ListItem("请选择一张表", "0"));
        DropGuestTable.Items.Clear();
        DropGuestTable.Items.Add(new ListItem("请选择一张表", "0"));
        BindTable(int.Parse(DropType.SelectedValue));
    }
}
