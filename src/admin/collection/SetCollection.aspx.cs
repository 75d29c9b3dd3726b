/*
 * Edits the basic settings of one collection item and links onward to SetCollection2 and
 * SetCollection3. Page_Load reads ItemId from the query string. When ItemId is non-zero, the saved
 * record fills the form and the breadcrumb; otherwise the form starts blank for a new item. Both
 * dropdowns are filled before saved values are applied, so the stored choices can be selected.
 * Button1_Click copies the form into the shared modelCollection_Item field and adds or updates
 * depending on whether ItemId is still 0. It then shows a message or redirects to the next step.
 */
using System;
using System.Web.UI.WebControls;
using D.BLL;
using D.Config;
using D.Common;
using System.Data;

public partial class admin_Collection_SetCollection : System.Web.UI.Page
{
    #region 加载
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.BLL.B_Collection_Item bllCollection_Item = new D.BLL.B_Collection_Item();
    private D.Model.M_Collection_Item modelCollection_Item = new D.Model.M_Collection_Item();
    private D.BLL.B_Class bllClass = new D.BLL.B_Class();
    private D.Model.M_Class modelClass = new D.Model.M_Class();
    /// <summary>
    /// Zero means a new item. It stays 0 when the query value is missing or not an integer, because
    /// the parse error is swallowed.
    /// </summary>
    private int ItemId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");
        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch { }
        }
        // Dropdowns are bound and saved values loaded only on the first request, so on postback
        // the user's edits survive and Button1_Click reads them.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Both lists are filled before GetShow, so DropClass.SelectedValue can match an
            // existing item.
            CollectionClassBind();//绑定采集项目分类
            BindInfoModel();
            if (ItemId != 0)
            {
                #region 修改
                modelCollection_Item = bllCollection_Item.GetModel(ItemId);
                string sClass = string.Empty;
                // ClassId 0 means no classification, and the breadcrumb then starts directly with
                // the settings label.
                if (modelCollection_Item.ClassId != 0)
                {
                    modelClass = bllClass.GetModel(modelCollection_Item.ClassId);
                    if (modelClass != null)
                    {
                        sClass = "<a href=\"collectionList.aspx?ParentId=" + modelCollection_Item.ClassId + "\">" + modelClass.Name + "</a> >> ";
                    }
                }
                LitItem.Text = sClass + "采集项目设置 >> <a href=\"SetCollection2.aspx?ItemId=" + ItemId + "\"> 设置列表页采集</a> >> <a href=\"SetCollection3.aspx?ItemId=" + ItemId + "\">设置内容采集</a>";
                GetShow(modelCollection_Item);
                #endregion
            }
            else
            {
                LitItem.Text = "采集项目设置";
            }

        }
    }
    //采集项目分类绑定
    private void CollectionClassBind()
    {
        // Each row of the tree under parent 0 of kind "collection" becomes an item with name as
        // text and id as value; an empty table leaves the list empty.
        DataTable dt = new DataTable();
        //获得频道父类
        dt = bllClass.GetTree(0, "collection");
        for (int i = 0; i < dt.Rows.Count; i++)
            DropClass.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
    }
    private void BindInfoModel()
    {
        DataTable dt = new DataTable();
        dt = bllInfoModel.GetList();
        for (int i = 0; i < dt.Rows.Count; i++)
            DropInfoModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
    }
    //提交按钮
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Checks the required name and list URL, and each failing check passes status 0 to
        // AdminMsg.
        Exists();
        modelCollection_Item.Name = txtName.Text.Trim();
        modelCollection_Item.ModelName = DropInfoModel.SelectedItem.Text;
        modelCollection_Item.ModelId = int.Parse(DropInfoModel.SelectedItem.Value);
        modelCollection_Item.WebSite = txtWebSite.Text.Trim();
        modelCollection_Item.Url = txtUrl.Text.Trim();
        modelCollection_Item.CodeType = RadCodeType.SelectedValue;
        modelCollection_Item.IsCreate = bool.Parse(IsCreate.SelectedValue);
        modelCollection_Item.Order = int.Parse(RadlOrder.SelectedValue);
        modelCollection_Item.Content = txtContent.Text;
        // AddTime is reset to the current time on every save, including updates.
        modelCollection_Item.AddTime = DateTime.Now;
        modelCollection_Item.UpdateTime = DateTime.Now;
        modelCollection_Item.IsHistory = bool.Parse(IsHistory.SelectedValue);
        modelCollection_Item.IsRepeat = bool.Parse(IsRepeat.SelectedValue);
        modelCollection_Item.InfoCode = RadInfoCode.SelectedValue;
        modelCollection_Item.ClassId = int.Parse(DropClass.SelectedValue);
        modelCollection_Item.ColId = txtColId.Text.Trim();
        // int.Parse throws FormatException when the interval box is empty or not an integer; the
        // same holds for the selected order, model and class values.
        modelCollection_Item.JianGeTime = int.Parse(txtJianGeTime.Text.Trim());
        modelCollection_Item.FieldNull = txtFieldNull.Text.Trim();
        // The class is reloaded from the chosen DropClass value only to build the back link; a
        // null result leaves strLocation empty.
        modelClass = bllClass.GetModel(modelCollection_Item.ClassId);

        string strLocation = string.Empty;
        if (modelClass != null)
        {
             strLocation= " <a href='collection/collectionList.aspx?ParentId=" + modelCollection_Item.ClassId + "'>返回" + modelClass.Name + "列表</a>";
        }


        // One handler serves more than one button. Button2 saves and shows follow-up links, while
        // any other sender saves and redirects to the list-page step.
        if (((Button)sender).ID == "Button2")//保存并返回，提示语
        {
            if (ItemId == 0)
            {
                // Add returns the new key, which the follow-up links then carry.
                ItemId = bllCollection_Item.Add(modelCollection_Item);
                D.Common.Function.AdminMsg(1, "<li>成功添加采集项目</li><li><a href='collection/collectionlist.aspx'>返回采集项目列表</a>" + strLocation + "</li><li><a href='collection/setcollection.aspx?ItemId=" + ItemId + "'>【修改信息】</a> <a href='collection/setcollection2.aspx?ItemId=" + ItemId + "'>【进入下一步】</a></li>");
            }
            else
            {
                // The key comes from the query string, not the form, so an update always targets
                // the item the page was opened with.
                modelCollection_Item.ItemId = ItemId;
                bllCollection_Item.Update(modelCollection_Item);
                D.Common.Function.AdminMsg(1, "<li>成功修改采集项目</li><li><a href='collection/collectionlist.aspx'>返回采集项目列表</a>" + strLocation + "</li><li><a href='collection/setcollection.aspx?ItemId=" + ItemId + "'>【修改信息】</a> <a href='collection/setcollection2.aspx?ItemId=" + ItemId + "'>【进入下一步】</a> <a href='collection/Collection.aspx?ItemId=" + ItemId + "'>【开始采集】</a></li>");
            }
        }
        else//保存并进入下一步
        {
            if (ItemId == 0)
                ItemId = bllCollection_Item.Add(modelCollection_Item);
            else
            {
                modelCollection_Item.ItemId = ItemId;
                bllCollection_Item.Update(modelCollection_Item);
            }
            // ItemId is set by this point in both branches, so the next step receives the saved
            // item.
            Response.Redirect("setcollection2.aspx?ItemId=" + ItemId);
        }
    }
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入项目名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtUrl.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>采集列表URL</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    //获取栏目当前值
    private void GetShow(D.Model.M_Collection_Item modelCollection_Item)
    {
        // A null record leaves the form as it was bound.
        if (modelCollection_Item != null)
        {
            txtName.Text = modelCollection_Item.Name;
            DropInfoModel.SelectedItem.Text = modelCollection_Item.ModelName;
            DropInfoModel.SelectedItem.Value = modelCollection_Item.ModelId.ToString();
            txtWebSite.Text = modelCollection_Item.WebSite;
            txtUrl.Text = modelCollection_Item.Url;
            RadCodeType.SelectedValue = modelCollection_Item.CodeType;
            IsCreate.SelectedValue = modelCollection_Item.IsCreate.ToString();
            RadlOrder.SelectedValue = modelCollection_Item.Order.ToString();
            txtContent.Text = modelCollection_Item.Content;
            // The info model can no longer be changed once the item exists.
            DropInfoModel.Enabled = false;
            IsHistory.SelectedValue = modelCollection_Item.IsHistory.ToString();
            IsRepeat.SelectedValue = modelCollection_Item.IsRepeat.ToString();
            RadInfoCode.SelectedValue = modelCollection_Item.InfoCode;
            // Selecting by value needs CollectionClassBind to have run first; ClassId is written
            // as its decimal string, e.g. 12 becomes "12".
            DropClass.SelectedValue = modelCollection_Item.ClassId.ToString();
            txtColId.Text = modelCollection_Item.ColId;
            txtJianGeTime.Text = modelCollection_Item.JianGeTime.ToString();
            txtFieldNull.Text = modelCollection_Item.FieldNull;
        }
    }
    #endregion
}
