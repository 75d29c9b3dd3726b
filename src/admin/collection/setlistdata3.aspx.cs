/*
 * Third step of setting up a list-page collection item. For each field of the item's target model,
 * one repeater row lets the admin choose how the field is filled: default (1), a typed designated
 * value (2), or an entry from the item's list data picked in a drop-down (3). Page_Load checks the
 * Collection login, loads the item and the list-data rows from RandomListData, and binds the
 * model's fields on first load. RepField_ItemDataBound fills each drop-down and restores saved
 * choices from FieldContent. Button1_Click reads every row back, serializes the choices into
 * FieldContent and saves them with Update3.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using D.Common;
using D.Model;
using D.BLL;

public partial class admin_Collection_setlistdata3 : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Collection_Common bllCollectionCommon = new B_Collection_Common();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Column bllColumn = new B_Column();
    B_FieldStyle bllFieldStyle = new B_FieldStyle();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_Admin modelAdmin = new M_Admin();

    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();

    B_Collection_ListData bllCollectionListData = new B_Collection_ListData();
    M_Collection_ListData modelCollectionListData = new M_Collection_ListData();

    /// <summary>
    /// Protected so the page markup can reach it; 0 when missing or not a number.
    /// </summary>
    protected int ItemId = 0;

    int FieldId = 0;
    int PowerId = 0;
    /// <summary>
    /// Rows with Name and Id columns that fill every repeater row's drop-down; reloaded on each
    /// request.
    /// </summary>
    DataTable dtRadom = new DataTable();
    /// <summary>
    /// Serialized per-field settings stored on the item, split back into entries per field during
    /// binding.
    /// </summary>
    string FieldContent = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The Collection login check runs before anything is read.
        bllAdmin.CheckIsLogin("Collection");
        modelAdmin = bllAdmin.GetLoginModel();

        // The admin's personal PowerId replaces the group id only when IsCustomPower is set.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower)
            PowerId = modelAdmin.PowerId;

        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try { ItemId = int.Parse(Request.QueryString["ItemId"]); }
            catch { }
        }

        modelCollectionListData = bllCollectionListData.GetModel(ItemId);
        dtRadom = bllCollectionListData.RandomListData(modelCollectionListData);

        if (modelCollectionListData == null)
            Function.AdminMsg(0, "<li>列表页采集不存在</li><li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a> <a href='Collection/SetCollection2.aspx?ItemId=" + ItemId + "'>设置列表页采集</a></li>");

        
        modelSite = bllSite.GetModel();

        // Read on every request, but used only while binding, and binding happens only on first
        // load.
        FieldContent = modelCollectionListData.FieldContent;

        // On postback the repeater is not rebound; its rows come back from view state, so
        // Button1_Click can read what the admin entered.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            LitItemName.Text = modelCollectionListData.Name;

            // Registers B_Linkage with AjaxPro so client script on this page can call it.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Linkage));

            modelInfoModel = bllInfoModel.GetModel(modelCollectionListData.ModelId);
            if (modelInfoModel == null)
                Function.AdminMsg(0, "<li>该采集项目指定的模型不存在或已删除</li><li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a></li>");


            if (modelCollectionListData.ClassId != 0)
            {
                modelClass = bllClass.GetModel(modelCollectionListData.ClassId);
            }
            if (ItemId != 0)
                LitItem.Text = "<a href=\"setlistdata.aspx?ItemId=" + ItemId + "\">设置采集项目</a> >> <a href=\"setlistdata2.aspx?ItemId=" + ItemId + "\">设置采集列表</a> >> 设置采集字段";

            // The model's fields become the repeater rows; each row's FieldData, Name and FieldId
            // steer the binding below.
            DataTable dt = bllField.GetList(modelInfoModel.TableName);
            DataBindField(dt);
        }
    }
    private void DataBindField(DataTable dt)
    {
        RepField.DataSource = dt;
        RepField.DataBind();
    }

    protected void RepField_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

        // Only data rows carry a field row; header and footer items are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow drField = ((DataRowView)e.Item.DataItem).Row;

            // Every row gets the same entries: the name is shortened with CutStrByte at 50, and Id
            // is the value.
            for (int i = 0; i < dtRadom.Rows.Count; i++)
                ((DropDownList)e.Item.FindControl("dropData")).Items.Add(new ListItem(Function.CutStrByte(dtRadom.Rows[i]["Name"].ToString(), 50), dtRadom.Rows[i]["Id"].ToString()));
             

            // Fields of type color, bit or system, and text fields with the listed names, lose the
            // drop-down and the option-3 radio. The default and designated options stay available
            // for them.
            switch (drField["FieldData"].ToString().ToLower())
            {

                case "color":
                case "bit":
                case "system":
                    ((DropDownList)e.Item.FindControl("dropData")).Visible = false;
                    ((RadioButton)e.Item.FindControl("RadZhiDing")).Visible = false;
                    break;


                case "text":

                    switch (drField["Name"].ToString().ToLower())
                    {

                        case "insertweb":
                        case "template":
                        case "expandname":
                        case "userid":
                        case "adminid":
                        case "username":
                        case "adminname":
                            ((DropDownList)e.Item.FindControl("dropData")).Visible = false;
                            ((RadioButton)e.Item.FindControl("RadZhiDing")).Visible = false;
                            break;


                    }
                    break;


            }

            // Saved choices are restored only when FieldContent is non-empty. The entry for this
            // FieldId gives the mode: 1 checks default, 2 also refills the typed value, 3
            // reselects the list entry. A saved ListData that is no longer among the drop-down
            // values leaves the default selection.
            if (FieldContent.Length > 0)
            {
                string content = bllCollectionListData.getFieldContent(int.Parse(drField["FieldId"].ToString()), FieldContent);
                string set = bllCollectionListData.getSetValue(content);

                switch (set)
                {
                    case "1":
                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                        break;
                    case "2":
                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;

                        ((TextBox)e.Item.FindControl("txtDefaultValue")).Text = bllCollectionListData.getDefaultValue(content);
                        break;
                    case "3":
                        ((RadioButton)e.Item.FindControl("RadZhiDing")).Checked = true;
                        string listData = bllCollectionListData.getListData(content);
                        if (((DropDownList)e.Item.FindControl("dropData")).Items.FindByValue(listData) != null)
                            ((DropDownList)e.Item.FindControl("dropData")).SelectedValue = listData;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Saves the whole form in one pass over the repeater. Nothing is written when there are no
    /// rows.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {

        if (RepField.Items.Count > 0)
        {

            StringBuilder str = new StringBuilder();
            for (int i = 0; i < RepField.Items.Count; i++)
            {
                // Each row carries its FieldId in the txtFieldId text box, because the repeater is
                // not rebound on postback.
                FieldId = int.Parse(((TextBox)RepField.Items[i].FindControl("txtFieldId")).Text);

                int set = 1;
                string valueS = string.Empty;
                // Precedence is default, then designated; a row with neither radio checked is
                // saved as mode 3.
                if (((RadioButton)RepField.Items[i].FindControl("RadDefault")).Checked)
                {
                    set = 1;
                }
                else if (((RadioButton)RepField.Items[i].FindControl("RadDesignated")).Checked)
                {
                    set = 2;
                    valueS = ((TextBox)RepField.Items[i].FindControl("txtDefaultValue")).Text;
                }
                else
                {
                    set = 3;
                }

                // The drop-down value is recorded for every row, whatever mode was chosen.
                string value = ((DropDownList)RepField.Items[i].FindControl("dropData")).SelectedValue;

                // Each entry has the form FieldId=7,SetValue=2,DefaultValue=encoded
                // text,ListData=12 followed by ☂. The typed text is passed through
                // Function.UrlEncode before being embedded.
                str.Append("FieldId=" + FieldId + ",SetValue=" + set + ",DefaultValue=" + Function.UrlEncode(valueS) + ",ListData=" + value + "☂");

            }
            // Dropping the trailing separator leaves ☂ only between entries, e.g. two fields give
            // A☂B.
            if (str.ToString().EndsWith("☂"))
                str.Remove(str.Length - 1, 1);

            //保存
            modelCollectionListData.ItemId = ItemId;
            modelCollectionListData.FieldContent = str.ToString();
            modelCollectionListData.UpdateTime = DateTime.Now;

            bllCollectionListData.Update3(modelCollectionListData);

            Function.AdminMsg(1, "<li>成功设置字段采集</li><li><a href='collection/listdata.aspx'>返回采集列表</a></li><li><a href='collection/setlistdata3.aspx?ItemId=" + ItemId + "'>【修改采集字段】</a> <a href='collection/collectionlistdata.aspx?ItemId=" + ItemId + "'>【开始采集】</a></li>");
        }
        else
        {
            // An empty repeater saves nothing and shows a status-1 message.
            Function.AdminMsg(1, "<li>无任何字段</li><li><a href='collection/listdata.aspx'>返回采集列表</a></li>");
        }
    }
}
