/*
 * First step of setting up a collection list item: it names the item and picks the content model,
 * site, source URL, class, encoding and field options, then saves it. Page_Load checks the
 * "Collection" permission and reads ItemId from the query string, where 0 means a new item. On the
 * first request it builds the breadcrumb and fills the model list, and for an existing item it
 * loads the item into the controls through GetShow. Button1_Click copies the controls into the
 * shared model object and adds or updates the record. It then either shows a message with links or
 * redirects to setlistdata2 with the item's id. FieldDataBind fills the field list from the
 * selected model's table, and both GetShow and the model change handler reuse it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_collection_setlistdata : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    // 传递参数
    int ItemId = 0;

    // 定义BLL层
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();

    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();

    B_Collection_ListData bllCollectionListData = new B_Collection_ListData();
    M_Collection_ListData modelCollectionListData = new M_Collection_ListData();

    B_Field bllField = new B_Field();
	
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //检查用户权限
        bllAdmin.CheckIsLogin("Collection");

        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                // A non-numeric ItemId is ignored and leaves 0, so the page behaves as it does for
                // a new item.
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch { ;}
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // With an id, the breadcrumb links forward to the list and field steps for the same
            // item. A new item has no id to link to, so only plain text is shown.
            if (ItemId != 0)
                LitItem.Text = "设置采集项目 >> <a href=\"setlistdata2.aspx?ItemId=" + ItemId + "\">设置采集列表</a> >> <a href=\"setlistdata3.aspx?ItemId=" + ItemId + "\">设置采集字段</a>";
            else
                LitItem.Text = "设置采集列表";
            

            
            BindInfoModel();

            // BindInfoModel runs first so that GetShow can select the item's stored model in the
            // list.
            if (ItemId != 0)
                GetShow();
        }
    }

    #region 绑定内容模块
    /// <summary>
    /// 绑定内容模块
    /// </summary>
    private void BindInfoModel()
    {
        DataTable dt = new DataTable();
        dt = bllInfoModel.GetList();
        // Each row becomes a list item showing ModelName with ModelId as its value, which
        // FieldDataBind later parses as an integer.
        for (int i = 0; i < dt.Rows.Count; i++)
            DropInfoModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
    }
    #endregion

    #region 下一步操作 记录操作临时值
    /// <summary>
    /// 下一步操作
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string Name = txtName.Text;
        // The model, class, order and repeat values are parsed with int.Parse and the create flag
        // with bool.Parse, so each list needs a selected value in that form.
        int InfoModelId = int.Parse(DropInfoModel.SelectedValue);
        string InfoModelName = DropInfoModel.SelectedItem.Text;
        string NewssiteName = txtWebSite.Text;
        string CollectUrl = txtUrl.Text;
        int ClassId = int.Parse(DropClass.SelectedValue);
        
        string CodeType = RadCodeType.SelectedValue;
        bool IsCreateValue = bool.Parse(IsCreate.SelectedValue);
        string ColId = txtColId.Text;

        int OrderId = int.Parse(RadlOrder.SelectedValue);
        string Content = txtContent.Text;

        // The list, row, separator and paging settings are set to empty or zero here. They are
        // edited on setlistdata2, which saves them through Update2.
        string ListBeginCode = string.Empty;
        string ListEndCode = string.Empty;
        string RowBeginCode = string.Empty;
        string RowEndCode = string.Empty;
        string JiangeCode = string.Empty;
        int PageType = 0;
        string PageCodeUrlBegin = string.Empty;
        string PageCodeUrlEnd = string.Empty;
        string DesignatedUrl = string.Empty;
        int ScopeBegin = 0;
        int ScopeEnd = 0;
        string UrlList = string.Empty;
        string FieldContent = string.Empty;
        DateTime AddTime = System.DateTime.Now;
        DateTime UpdateTime = System.DateTime.Now;

        string FieldName = dropFieldName.SelectedValue;
        int IsRepeat = int.Parse(radIsRepeat.SelectedValue);


        modelCollectionListData.Name = Name;
        modelCollectionListData.ModelId = InfoModelId;
        modelCollectionListData.ModelName = InfoModelName;
        modelCollectionListData.WebSite = NewssiteName;
        modelCollectionListData.Url = CollectUrl;
        modelCollectionListData.ClassId = ClassId;
        modelCollectionListData.CodeType = CodeType;
        modelCollectionListData.IsCreate = IsCreateValue;
        modelCollectionListData.ColId = ColId;

        modelCollectionListData.OrderId = OrderId;
        modelCollectionListData.Content = Content;
        modelCollectionListData.ListBeginCode = ListBeginCode;
        modelCollectionListData.ListEndCode = ListEndCode;
        modelCollectionListData.RowBeginCode = RowBeginCode;
        modelCollectionListData.RowEndCode = RowEndCode;
        modelCollectionListData.JianGeCode = JiangeCode;

        modelCollectionListData.PageType = PageType;
        modelCollectionListData.PageCodeUrlBegin = PageCodeUrlBegin;
        modelCollectionListData.PageCodeUrlEnd = PageCodeUrlEnd;
        modelCollectionListData.DesignatedUrl = DesignatedUrl;
        modelCollectionListData.ScopeBegin = ScopeBegin;
        modelCollectionListData.ScopeEnd = ScopeEnd;
        modelCollectionListData.UrlList = UrlList;

        modelCollectionListData.FieldContent = FieldContent;
        modelCollectionListData.AddTime = AddTime;
        modelCollectionListData.UpdateTime = UpdateTime;

        modelCollectionListData.FieldName = FieldName;
        modelCollectionListData.IsRepeat = IsRepeat;


        
        string str = string.Empty;
        
        // 添加或修改
        if (((Button)sender).ID == "Button2")
        {
            if (ItemId == 0)
            {
                // Add returns the new record's id, which replaces 0 so the links in the message
                // point at the saved item.
                ItemId = bllCollectionListData.Add(modelCollectionListData);
                Function.AdminMsg(true, "<li>成功添加采集列表数据</li><li><a href='collection/listdata.aspx'>返回列表</a>" + str + "</li><li><a href='collection/setlistdata.aspx?ItemId=" + ItemId + "'>【修改信息】</a> <a href='collection/setlistdata2.aspx?ItemId=" + ItemId + "'>【进入下一步】</a></li>");
            }
            else
            {
                // For an existing item, the id from the query string is set on the model so the
                // update is made against that record.
                modelCollectionListData.ItemId = ItemId;
                bllCollectionListData.Update(modelCollectionListData);

                Function.AdminMsg(true, "<li>成功修改采集列表数据</li><li><a href='collection/listdata.aspx'>返回列表</a>" + str + "</li><li><a href='collection/setlistdata.aspx?ItemId=" + ItemId + "'>【修改信息】</a> <a href='collection/setlistdata2.aspx?ItemId=" + ItemId + "'>【进入下一步】</a></li>");
            }
        }
        else
        {
            if (ItemId == 0)
                ItemId = bllCollectionListData.Add(modelCollectionListData);
            else
            {
                modelCollectionListData.ItemId = ItemId;
                bllCollectionListData.Update(modelCollectionListData);
            }
            
            // Whether the record was added or updated, ItemId now holds its id, so step two opens
            // the same item.
            Response.Redirect("setlistdata2.aspx?ItemId=" + ItemId);
        }
    }
    #endregion

    #region 把Model实体数据显示在控件
    /// <summary>
    /// 把Model实体数据显示在控件
    /// </summary>
    private void GetShow()
    {
        modelCollectionListData = bllCollectionListData.GetModel(ItemId);     //获取一个实体

        // The model list is disabled while editing, so an existing item keeps the model its field
        // list was built from.
        DropInfoModel.Enabled = false;

        txtName.Text = modelCollectionListData.Name;
        DropInfoModel.SelectedValue = modelCollectionListData.ModelId.ToString();
        txtWebSite.Text = modelCollectionListData.WebSite;
        txtUrl.Text = modelCollectionListData.Url;
        DropClass.SelectedValue = modelCollectionListData.ClassId.ToString();

        RadCodeType.SelectedValue = modelCollectionListData.CodeType;
        IsCreate.SelectedValue = modelCollectionListData.IsCreate.ToString();
        txtColId.Text = modelCollectionListData.ColId;
        txtContent.Text = modelCollectionListData.Content;
        RadlOrder.SelectedValue = modelCollectionListData.OrderId.ToString();

        radIsRepeat.SelectedValue = modelCollectionListData.IsRepeat.ToString();

        // FieldDataBind has to run before the field is selected, because only then is the field
        // list filled from the item's model table.
        FieldDataBind();
        dropFieldName.SelectedValue = modelCollectionListData.FieldName;
    }
    #endregion

    #region 改变模型
    protected void DropInfoModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        FieldDataBind();
    }
    #endregion

    private void FieldDataBind()
    {
        DataTable dt = new DataTable();

        // The selected model id is parsed, so the model list needs a numeric selected value. If no
        // model is found, the field list is left as it was.
        int model_Id = int.Parse(DropInfoModel.SelectedValue);
        modelInfoModel = bllInfoModel.GetModel(model_Id);
        if (modelInfoModel != null)
        {
            dropFieldName.Items.Clear();
            // The list is cleared before refilling so that switching models does not mix fields.
            // The first entry has value "0", meaning no field restriction.
            dropFieldName.Items.Add(new ListItem("----不限制----", "0"));
            // Each field of the model's table is listed with its Alias as text and its Name as
            // value, and the Name is what gets stored in FieldName.
            dt = bllField.GetList(modelInfoModel.TableName);
            for (int i = 0; i < dt.Rows.Count; i++)
                dropFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
        }
    }
}
