/*
 * Admin page that adds or edits a style tied to one information model, named by the TableName
 * query value. On first load it looks up the model and injects its script and name. For shop
 * tables it shows a purchase-button helper. It then binds the model's field lists and two style
 * class lists, and when StyleId is set it fills the form and shows the panels that match the
 * stored use type. Submitting runs CheckExists, which validates input and in edit mode replaces
 * modelStyle with the stored record, then adds or updates the style with the form values, table
 * name and chosen use type.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using D.Common;

public partial class admin_style_SetStyle : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modeClass = new D.Model.M_Class();
    /// <summary>
    /// Set only from the query string; when absent it stays empty and is passed on as such to
    /// GetModel, GetList and ComUseColumn.
    /// </summary>
    protected string TableName = string.Empty;    
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private int StyleId = 0;
    /// <summary>
    /// Preselects the class in both class lists; a missing or non-numeric ParentId leaves it at 0.
    /// </summary>
    private int ParentId = 0;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");//检查是否登录
        #region 参数判断
        //样式id
        if (!String.IsNullOrEmpty(Request.QueryString["StyleId"]))
        {
            try
            {
                // int.Parse throws on input such as StyleId=x, and the empty catch keeps 0, which
                // means add mode.
                StyleId = int.Parse(Request.QueryString["StyleId"]);//样式id
            }
            catch { }
        }
        //模型表名
        if (!String.IsNullOrEmpty(Request.QueryString["TableName"]))
        {
            try
            {
                TableName = Request.QueryString["TableName"];  //表名
            }
            catch { }
        }
        //样式类型
        if (!String.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);  //类型
            }
            catch { }
        }
        #endregion
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");//皮肤
            P_Go.ImageUrl = "../images/p_go.gif"; //设置样式按钮
            // The model is looked up by the raw TableName taken from the query string.
            modelInfoModel = bllInfoModel.GetModel(TableName);

            #region 填充模型信息
            if (modelInfoModel == null)
            {
                Function.AdminMsg(0, "<li>该模型不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
            }
            else
            {
                // A fresh Guid is appended as query text so each load requests the model's script
                // under a new URL, which keeps the browser from reusing a cached copy.
                LitTableJs.Text = "<script type=\"text/javascript\" src=\"../../js/style/" + modelInfoModel.ModelEnName + ".js?" + Guid.NewGuid().ToString() + "\"></script>";
                LitModel.Text = modelInfoModel.ModelName;
                LitModelName.Text = modelInfoModel.ModelName;
                //设置购物车按钮
                if (modelInfoModel.TableName.ToLower().StartsWith("d_shop_"))
                {
                    // Shop tables are recognised by a case-insensitive d_shop_ prefix on the
                    // model's TableName.
                    DivShop.Visible = true;
                    // The button opens Shop.aspx in a dialog, passing the model id, Type=shopCart
                    // and txtHtml as ControlId, along with the current skin name.
                    ShopCart.Attributes.Add("onclick", "WinOpenLhgFocusDialog('txtHtml','购买按钮','../../" + Function.GetAdminFolder() + "/style/Shop.aspx?ModelId=" + modelInfoModel.ModelId + "&Type=shopCart&ControlId='+escape('txtHtml')+'',500,220,'" + Function.GetCssName() + "')");
                }
            }
            #endregion
            FieldDataBind();//调数据库生成栏目的描述
            StyleClassBind();//样式类一
            // The list is bound first so ParentId can match an item; GetShow below may then
            // replace this selection with the stored ClassId.
            StyleClass.SelectedValue = ParentId.ToString();

            if (StyleId != 0)
            {
                GetShow();
            }
            #region 填充栏目
            // dropStyleClass is filled from the same style tree as StyleClass but reads the Id
            // column, and it is bound after GetShow, so its selection comes from ParentId rather
            // than from the stored record.
            DataTable _dt = new DataTable();
            _dt = bllClass.GetTree(0, "style");
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                dropStyleClass.Items.Add(new ListItem(_dt.Rows[i]["name"].ToString(), _dt.Rows[i]["Id"].ToString()));
            }
            dropStyleClass.SelectedValue = ParentId.ToString();
            #endregion
        }
    }

    /// <summary>
    /// 调数据库生成栏目的描述
    /// </summary>
    private void FieldDataBind()
    {
        DataTable _dt = new DataTable();
        _dt = bllField.GetList(TableName);
        // DataList1 lists the fields of the model table, and DataList2 lists the columns returned
        // by ComUseColumn for the same table.
        DataList1.DataSource = _dt;
        DataList1.DataBind();
        DataList2.DataSource = bllField.ComUseColumn(TableName);
        DataList2.DataBind();
    }


    /// <summary>
    /// 绑定样式分类
    /// </summary>
    private void StyleClassBind()
    {
        DataTable _dt = new DataTable();
        _dt = bllClass.GetTree(0, "style");
        for (int i = 0; i < _dt.Rows.Count; i++)
        {
            StyleClass.Items.Add(new ListItem(_dt.Rows[i]["name"].ToString(), _dt.Rows[i]["id"].ToString()));
        }
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button5_Click(object sender, EventArgs e)
    {
        //检查重复
        CheckExists();
        // The table name is URL-encoded and then HTML-attribute-encoded because it is placed
        // inside href values of the result links; for example, a b&c becomes a+b%26c.
        string tableNameParam = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(TableName));
        modelStyle.Name = txtName.Text.Trim();
        modelStyle.ClassId = int.Parse(StyleClass.SelectedValue);
        modelStyle.Html = txtHtml.Text;
        modelStyle.AddTime = DateTime.Now;
        modelStyle.UpdateTime = DateTime.Now;
        modelStyle.TableName = TableName;
        // UseType comes from the radio list, whose value GetShow sets back from the stored record
        // when editing.
        modelStyle.UseType = int.Parse(RadUsType.SelectedValue);

        if (StyleId == 0)
        {
            // The id returned by Add replaces StyleId, so the edit link in the message targets the
            // new record.
            StyleId = bllStyle.Add(modelStyle);
            Function.AdminMsg(1, "<li>成功添加样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='style/SetStyle.aspx?TableName=" + tableNameParam + "&ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/SetStyle.aspx?StyleId=" + StyleId + "&TableName=" + tableNameParam + "'>修改样式</li>");
        }
        else
        {
            modelStyle.StyleId = StyleId;
            bllStyle.Update(modelStyle);
            Function.AdminMsg(1, "<li>成功修改样式</li><li><a  href='style/StyleList.aspx'>返回样式列表</a> <a  href='style/StyleList.aspx?ParentId=" + StyleClass.SelectedValue + "'>返回同级列表</a></li><li><a href='style/SetStyle.aspx?TableName=" + tableNameParam + "&ParentId=" + StyleClass.SelectedValue + "'>继续添加同级样式</a> <a href='style/SetStyle.aspx?StyleId=" + StyleId + "&TableName=" + tableNameParam + "'>修改样式</li>");
        }
    }

    /// <summary>
    /// 检查重复
    /// </summary>
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入样式名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        if (txtHtml.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入填写样式内容</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
        }
        // Names are checked after trimming; when adding, any existing row with that name is
        // reported.
        if (StyleId == 0)
        {
            if (bllStyle.GetDataRow(txtName.Text.Trim()) == null)
            {
                return;
            }
            else
            {
                Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
            }
        }
        else
        {
            // When editing, keeping the stored name passes, while renaming to a name another row
            // has is reported.
            modelStyle = bllStyle.GetModel(StyleId);
            if (modelStyle.Name != txtName.Text.Trim() && bllStyle.GetDataRow(txtName.Text.Trim()) != null)
            {
                Function.AdminMsg(0, "<li>该样式名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
            }
        }
    }

    /// <summary>
    /// 获取样式的信息
    /// </summary>
    private void GetShow()
    {
        modelStyle = bllStyle.GetModel(StyleId);
        txtName.Text = modelStyle.Name;
        txtHtml.Text = modelStyle.Html;
        StyleClass.SelectedValue = modelStyle.ClassId.ToString();
        RadUsType.SelectedValue = modelStyle.UseType.ToString();
        // Each case sets the style attribute of all four panels: display with no value leaves a
        // panel at its default display, and none hides it. Types 1 and 4 show ModelField together
        // with ColumnRep or Content respectively, types 2 and 3 show only ColumnNav, and any other
        // value leaves the panels untouched.
        switch (modelStyle.UseType)
        {
            case 1: //栏目
                Content.Attributes.Add("Style", "display:none");
                ColumnRep.Attributes.Add("Style", "display:");
                ColumnNav.Attributes.Add("Style", "display:none");
                ModelField.Attributes.Add("Style", "display:");
                break;
            case 2: //栏目导航
                ColumnRep.Attributes.Add("Style", "display:none");
                ColumnNav.Attributes.Add("Style", "display:");
                Content.Attributes.Add("Style", "display:none");
                ModelField.Attributes.Add("Style", "display:none");
                break;
            case 3:  //终级栏目导航
                ColumnRep.Attributes.Add("Style", "display:none");
                ColumnNav.Attributes.Add("Style", "display:");
                Content.Attributes.Add("Style", "display:none");
                ModelField.Attributes.Add("Style", "display:none");
                break;
            case 4:  //模型内容
                ColumnRep.Attributes.Add("Style", "display:none");
                ColumnNav.Attributes.Add("Style", "display:none");
                Content.Attributes.Add("Style", "display:");
                ModelField.Attributes.Add("Style", "display:");
                break;
        }
    }
}
