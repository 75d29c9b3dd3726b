/*
 * Stores how each field of a collection item's content model gets its value. For every field the
 * admin picks one of three modes: keep the default (SetValue 1), use a fixed designated value (2),
 * or extract the value by a rule set in a separate dialog (3). Page_Load checks the login, reads
 * ItemId from the query string and loads the item, its list-page settings and the site settings;
 * on the first request it binds RepField to the model's field rows. RepField_ItemDataBound shapes
 * each row by the field's data type and pre-fills it from any saved setting. Button1_Click walks
 * the posted rows, encodes each choice in the same string formats the binder parses, and adds or
 * updates one record per item and field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_Collection_SetCollection3 : System.Web.UI.Page
{
    /// <summary>
    /// All business and model objects are created with the page instance, and ASP.NET builds a new
    /// page per request. Only control state carried in ViewState survives from the first load to
    /// the save postback; these fields do not.
    /// </summary>
    B_Admin bllAdmin = new B_Admin();
    B_Collection_Item bllCollection_Item = new B_Collection_Item();
    /// <summary>
    /// Replaced in Page_Load by the item loaded for ItemId. Its Name, ModelId and ClassId drive the
    /// header, the field list and the breadcrumb.
    /// </summary>
    M_Collection_Item modelCollection_Item = new M_Collection_Item();
    B_Collection_Common bllCollectionCommon = new B_Collection_Common();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    /// <summary>
    /// Loaded only on the first request. The auditing branch of row binding reads its ModelId, and
    /// that branch runs only during the same first-request DataBind.
    /// </summary>
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Site bllSite = new B_Site();
    /// <summary>
    /// Loaded on every request. Row binding reads AdminFolder for the rule-dialog URL and
    /// FilePostfix for the file-extension list.
    /// </summary>
    M_Site modelSite = new M_Site();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Column bllColumn = new B_Column();
    B_Collection_Field bllCollectionField = new B_Collection_Field();
    /// <summary>
    /// Shared scratch object with two roles. During binding it holds the saved setting of the row
    /// being bound, or null if that field has none. During saving the same instance is rewritten
    /// and written out for every row in turn.
    /// </summary>
    M_Collection_Field modelCollectionField = new M_Collection_Field();
    B_Collection_List bllCollectionList = new B_Collection_List();
    M_Collection_List modelCollectionList = new M_Collection_List();
    B_FieldStyle bllFieldStyle = new B_FieldStyle();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    /// <summary>
    /// Holds the logged-in admin; Page_Load reads GroupId, IsCustomPower and PowerId from it to set
    /// PowerId.
    /// </summary>
    M_Admin modelAdmin = new M_Admin();
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();

    /// <summary>
    /// Protected so the page markup can read it. It stays 0 when the query string has no ItemId or
    /// the value does not parse as an int.
    /// </summary>
    protected int ItemId;
    /// <summary>
    /// Id of the row being saved in Button1_Click, taken from that row's txtFieldId box.
    /// </summary>
    int FieldId;
    /// <summary>
    /// Permission id passed to bllPowerGroup.GetModelAuditing, so the auditing options offered for
    /// a row depend on it.
    /// </summary>
    int PowerId;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs first, before any query-string or database work.
        bllAdmin.CheckIsLogin("Collection");

        // The login model decides PowerId. The group id is the starting value.
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        // An admin with custom permissions uses their own PowerId instead of the group's. Example:
        // GroupId 3, IsCustomPower true, PowerId 9 gives PowerId 9.
        if (modelAdmin.IsCustomPower)
            PowerId = modelAdmin.PowerId;
        
        // A missing or empty ItemId skips parsing, so ItemId keeps its default of 0.
        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            // A non-numeric value such as "abc" throws inside int.Parse; the empty catch swallows
            // it, so ItemId stays 0 and the item lookup below gets id 0.
            try
            { ItemId = int.Parse(Request.QueryString["ItemId"]); }
            catch { }
        }

        // The page needs a collection item with this id; without one, AdminMsg is called with code
        // 0 and a link back to the item list.
        modelCollection_Item = bllCollection_Item.GetModel(ItemId);
        if (modelCollection_Item == null)
            D.Common.Function.AdminMsg(0, "<li>采集项目不存在</li><li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a></li>");

        // The list-page step must be set up for this item before content settings. If it is not,
        // the message links to SetCollection2 with the same ItemId.
        modelCollectionList = bllCollectionList.GetModel(ItemId);
        if (modelCollectionList == null)
            D.Common.Function.AdminMsg(0, "<li>列表页采集不存在</li><li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a> <a href='Collection/SetCollection2.aspx?ItemId="
                + ItemId + "'>设置列表页采集</a></li>");

        // Site settings are read here so that row binding can use the admin folder name and the
        // allowed file suffixes.
        modelSite = bllSite.GetModel();

        // Controls and rows are built only on the first request. On the save postback the Repeater
        // rebuilds its rows from ViewState without raising ItemDataBound, so Button1_Click reads
        // what the admin posted.
        if (!this.Page.IsPostBack)
        {
            // The stylesheet path follows the current skin name; for a skin "blue" the href is
            // "../css/skin/blue/css.css".
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
            LitItemName.Text = modelCollection_Item.Name;

            // Registers B_Linkage with AjaxPro so client script on this page can call it.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            
            // The item's model decides which fields are listed; its TableName is used below to
            // fetch them.
            modelInfoModel = bllInfoModel.GetModel(modelCollection_Item.ModelId);
           
            if (modelInfoModel == null)
                Function.AdminMsg(0, "<li>该采集项目指定的模型不存在或已删除</li><li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a></li>");
            
            // The breadcrumb prefix stays empty unless the item has a ClassId other than 0 and
            // that class exists. Example: ClassId 7 named "News" gives a link to
            // collectionList.aspx?ParentId=7 followed by ">>".
            string s = string.Empty;
            if (modelCollection_Item.ClassId != 0)
            {
                modelClass = bllClass.GetModel(modelCollection_Item.ClassId);
                if (modelClass != null)
                    s = "<a href=\"collectionList.aspx?ParentId=" + modelCollection_Item.ClassId + "\">" + modelClass.Name + "</a> >> ";
            }

            // The breadcrumb links back to the item settings and list-page steps for this ItemId
            // and ends with the current step as plain text.
            LitItem.Text = s + "<a href=\"SetCollection.aspx?ItemId=" + ItemId +"\">采集项目设置</a> >> <a href=\"SetCollection2.aspx?ItemId="
                + ItemId + "\">设置列表页采集</a> >> 设置内容采集";    
            
            // Each field row must supply the FieldId, Alias, Name, FieldData and Content columns,
            // because row binding reads all of them.
            DataTable dt = bllField.GetList(modelInfoModel.TableName);
            DataBindField(dt);
        }
    }
    
    /// <summary>
    /// DataBind raises RepField_ItemDataBound once for each row, so the per-field setup happens
    /// inside this call.
    /// </summary>
    void DataBindField(DataTable dt)
    {
        RepField.DataSource = dt;
        RepField.DataBind();
    }

    /// <summary>
    /// Configures one repeater row for a model field. It chooses which of the three mode radios
    /// (RadDefault, RadDesignated, RadSet), the rule button ButSet and the type-specific inputs are
    /// visible, then restores the saved mode and value. Saved SetValue 1 checks RadDefault, 2
    /// checks RadDesignated and fills the value input, and 3 checks RadSet and enables ButSet.
    /// Button1_Click reads the same radios and inputs back, so a change to a row's layout here must
    /// be matched there.
    /// </summary>
    protected void RepField_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows are handled; header, footer and separator items carry no DataItem.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // _dt receives whichever column or dictionary list fills the dropdowns; InterId is the
            // parent id used to fetch it.
            DataTable _dt = new DataTable();
            int InterId = 0;
            int index = e.Item.ItemIndex;
            // Builds a two-digit index to match the Repeater's ctlNN child naming, so the pickers
            // can target "RepField_ctlNN_ObriLin_ListBox". Index 4 becomes "04"; index 15 stays
            // "15".
            string index1 = index.ToString();
            if (index < 10)
                index1 = "0" + index;  
            // The underlying DataRow gives direct access to the field's columns.
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // Null means this field has no saved setting for the item, and each type branch then
            // picks its own initial radio. The rule button opens SetCollectionRule for this ItemId
            // and FieldId and returns false, so clicking it does not post back. The template box
            // opens the template picker.
            modelCollectionField = bllCollectionField.GetModel(ItemId, int.Parse(dr["FieldId"].ToString()));

            ((Button)e.Item.FindControl("ButSet")).Attributes.Add("onclick", "WinOpenLhgDialog('设置「" + dr["Alias"].ToString() + "」采集规则','../../"
                + modelSite.AdminFolder + "/collection/SetCollectionRule.aspx?ItemId=" + ItemId + "&FieldId=" + dr["FieldId"].ToString() + "',800,500,'" + Function.GetCssName() + "');return false;");
            ((Button)e.Item.FindControl("ButSet")).Text = "「" + dr["Alias"].ToString() + "」";
            ((TextBox)e.Item.FindControl("txtTemplate")).Attributes.Add("onclick", "WinOpenCollectionTemplate(this,'" + Function.GetAdminFolder() + "','" + Function.GetCssName() + "','" + Function.GetTemplateFolder() + "')");
            // Dispatch is on the field's data type, lowercased, so "Color" and "color" match the
            // same case. Types not listed go to the default branch.
            switch (dr["FieldData"].ToString().ToLower())
            {
                case "color":
                    // Color fields always show the colour box. An unsaved field starts on the
                    // default mode.
                    if (modelCollectionField == null)        
                    {
                        ((TextBox)e.Item.FindControl("ObriLin_Color")).Visible = true;
                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                    }
                    else
                    {
                        ((TextBox)e.Item.FindControl("ObriLin_Color")).Visible = true;
                        // Any SetValue other than 1, 2 or 3 checks none of the radios here.
                        switch (modelCollectionField.SetValue)
                        {
                            case 1:
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                break;
                            case 2:
                                ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                ((TextBox)e.Item.FindControl("ObriLin_Color")).Text = modelCollectionField.Value;
                                break;
                            case 3:
                                ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                break;
                        }
                    }
                    break;
                // Date fields mirror the colour handling, using the ObriLin_Date box.
                case "date":
                    if (modelCollectionField == null)
                    {
                        ((TextBox)e.Item.FindControl("ObriLin_Date")).Visible = true;
                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                    }
                    else
                    {
                        ((TextBox)e.Item.FindControl("ObriLin_Date")).Visible = true;
                        switch (modelCollectionField.SetValue)
                        {
                            case 1:
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                break;
                            case 2:
                                ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                ((TextBox)e.Item.FindControl("ObriLin_Date")).Text = modelCollectionField.Value;
                                break;
                            case 3:
                                ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                break;
                        }
                    }
                    break;
                // Text fields branch again on the field's Name, because some system-like text
                // fields limit which modes apply.
                case "text":
                    switch (dr["Name"].ToString().ToLower())
                    {
                        // insertweb offers only default or designated; with RadSet and ButSet
                        // hidden, a stored SetValue 3 checks nothing.
                        case "insertweb":
                            ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                            ((Button)e.Item.FindControl("ButSet")).Visible = false;
                            ((TextBox)e.Item.FindControl("txtDesignated")).Visible = true;
                            if (modelCollectionField == null)
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            else
                            {
                                switch (modelCollectionField.SetValue)
                                {
                                    case 1:
                                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                        break;
                                    case 2:
                                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                        ((TextBox)e.Item.FindControl("txtDesignated")).Text = modelCollectionField.Value;
                                        break;
                                }
                            }
                            break;
                        // click and ip keep all three modes, and their designated value is typed
                        // into txtDesignated.
                        case "click":
                        case "ip":
                            if (modelCollectionField == null)
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            else
                            {
                                switch (modelCollectionField.SetValue)
                                {
                                    case 1:
                                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                        break;
                                    case 2:
                                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                        ((TextBox)e.Item.FindControl("txtDesignated")).Text = modelCollectionField.Value;
                                        break;
                                    case 3:
                                        ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                        ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                        break;
                                }
                            }
                            ((TextBox)e.Item.FindControl("txtDesignated")).Visible = true;
                            break;
                        // The template value is chosen through the picker. The box gets a readonly
                        // attribute, so it is filled by the dialog rather than typed in the
                        // browser.
                        case "template":
                            if (modelCollectionField == null)
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            else
                            {
                                switch (modelCollectionField.SetValue)
                                {
                                    case 1:
                                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                        break;
                                    case 2:
                                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                        ((TextBox)e.Item.FindControl("txtTemplate")).Text = modelCollectionField.Value;
                                        break;
                                }
                            }
                            ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                            ((Button)e.Item.FindControl("ButSet")).Visible = false;
                            ((TextBox)e.Item.FindControl("txtDesignated")).Visible = false;
                            ((TextBox)e.Item.FindControl("txtTemplate")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtTemplate")).Attributes.Add("Readonly", "true");
                            break;
                        // expandname offers the site's file suffixes instead of free text, and
                        // rule mode is hidden.
                        case "expandname":
                            ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                            ((Button)e.Item.FindControl("ButSet")).Visible = false;
                            ((TextBox)e.Item.FindControl("txtDesignated")).Visible = false;
                            string filepostfix = modelSite.FilePostfix;
                            // FilePostfix is split on '|'. For "html|htm|shtml" the list gets
                            // three items, each with the same text and value.
                            string[] filepostfixs = filepostfix.Split('|');
                            for (int i = 0; i < filepostfixs.Length; i++)
                            {
                                ((DropDownList)e.Item.FindControl("ObriLin_1")).Items.Add(new ListItem(filepostfixs[i].ToString(), filepostfixs[i].ToString()));
                            }
                            ((DropDownList)e.Item.FindControl("ObriLin_1")).Visible = true;
                            // The else further down belongs to this null check, not to the switch.
                            // A stored value must match one of the listed suffixes, because
                            // DropDownList rejects a SelectedValue that is not among its items.
                            if (modelCollectionField != null)
                                switch (modelCollectionField.SetValue)
                                {
                                    case 1:
                                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                        break;
                                    case 2:
                                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                        ((DropDownList)e.Item.FindControl("ObriLin_1")).SelectedValue = modelCollectionField.Value;
                                        break;
                                }
                            else
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            break;
                        // Author and admin identity fields allow only default or a typed
                        // designated value; the rule option is hidden.
                        case "userid":
                        case "adminid":
                        case "username":
                        case "adminname":
                            if (modelCollectionField == null)
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            else
                            {
                                switch (modelCollectionField.SetValue)
                                {
                                    case 1:
                                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                        break;
                                    case 2:
                                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                        ((TextBox)e.Item.FindControl("txtDesignated")).Text = modelCollectionField.Value;
                                        break;
                                }
                            }
                            ((TextBox)e.Item.FindControl("txtDesignated")).Visible = true;
                            ((Button)e.Item.FindControl("ButSet")).Visible = false;
                            ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                            break;
                        // Other text fields with no saved setting start in rule mode with ButSet
                        // enabled, unlike most types, which start on the default mode.
                        default:
                            if (modelCollectionField == null)
                            {
                                ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                            }
                            else
                            {
                                switch (modelCollectionField.SetValue)
                                {
                                    case 1:
                                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                        break;
                                    case 2:
                                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                        ((TextBox)e.Item.FindControl("txtDesignated")).Text = modelCollectionField.Value;
                                        break;
                                    case 3:
                                        ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                        ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                        break;
                                }
                            }
                            ((TextBox)e.Item.FindControl("txtDesignated")).Visible = true;
                            break;
                    }
                    break;
                // Bit fields hide all three mode radios and show Radio_Bit. The hidden
                // RadDesignated is checked so that saving takes the designated branch and reads
                // Radio_Bit.
                case "bit":
                    ((RadioButton)e.Item.FindControl("RadDefault")).Visible = false;
                    ((RadioButton)e.Item.FindControl("RadDesignated")).Visible = false;
                    ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                    ((RadioButtonList)e.Item.FindControl("Radio_Bit")).Visible = true;
                    ((Button)e.Item.FindControl("ButSet")).Visible = false;
                    ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                    // Returning here ends the handler. Nothing follows the switch, so this has the
                    // same effect as break: an unsaved bit field keeps Radio_Bit's markup
                    // selection.
                    if (modelCollectionField == null)
                        return;
                    ((RadioButtonList)e.Item.FindControl("Radio_Bit")).SelectedValue = modelCollectionField.Value;
                    break;
                // Three-level cascading lists: ObriLin_3 is the top level, ObriLin_2 the middle
                // and ObriLin_1 the lowest. Rule mode is not offered.
                case "sanlink":
                    {
                        ((Button)e.Item.FindControl("ButSet")).Visible = false;
                        ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                        ((DropDownList)e.Item.FindControl("ObriLin_3")).Visible = true;
                        ((DropDownList)e.Item.FindControl("ObriLin_2")).Visible = true;
                        ((DropDownList)e.Item.FindControl("ObriLin_1")).Visible = true;
                        // Content holds comma-separated key=value pairs. The value of pair 0 is
                        // the starting parent id; if pair 0 is "k=10", InterId is 10. Content with
                        // fewer than six pairs, or a non-numeric first value, makes these index
                        // and parse steps throw.
                        InterId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
                        // The value of pair 5 picks the source. "1" means columns (CnName text,
                        // ColId value); anything else means dictionary entries (Text, Id). The
                        // matching client onChange handlers are attached as well.
                        if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                        {
                            ((DropDownList)e.Item.FindControl("ObriLin_3")).Attributes.Add("onChange", "SelectSanLinkage(this,'ObriLin_2','ObriLin_1')");
                            ((DropDownList)e.Item.FindControl("ObriLin_2")).Attributes.Add("onChange", "SelectErLinkage(this,'ObriLin_1')");
                            // Only the top list is filled on the server. The lower lists start
                            // empty unless a saved value is restored below.
                            _dt = bllColumn.GetList(InterId, false);
                            for (int i = 0; i < _dt.Rows.Count; i++)
                                ((DropDownList)e.Item.FindControl("ObriLin_3")).Items.Add(new ListItem(_dt.Rows[i]["CnName"].ToString(), _dt.Rows[i]["ColId"].ToString()));
                        }
                        else
                        {
                            ((DropDownList)e.Item.FindControl("ObriLin_3")).Attributes.Add("onChange", "SelectSanLinkageByDictionary(this,'ObriLin_2','ObriLin_1')");
                            ((DropDownList)e.Item.FindControl("ObriLin_2")).Attributes.Add("onChange", "SelectErLinkageByDictionary(this,'ObriLin_1')");
                            _dt = bllDictionary.GetList(InterId);
                            for (int i = 0; i < _dt.Rows.Count; i++)
                                ((DropDownList)e.Item.FindControl("ObriLin_3")).Items.Add(new ListItem(_dt.Rows[i]["Text"].ToString(), _dt.Rows[i]["Id"].ToString()));
                        }
                        // A saved Value looks like "id3=text3,id2=text2,id1=text1". Example
                        // "5=A,12=B,30=C": ObriLin_3 selects 5, ObriLin_2 is filled with children
                        // of 5 and selects 12, and ObriLin_1 is filled with children of 12 and
                        // selects 30. An unsaved field starts on the designated mode.
                        if (modelCollectionField != null)
                            switch (modelCollectionField.SetValue)
                            {
                                case 1:
                                    ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                    break;
                                case 2:
                                    ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                    ((DropDownList)e.Item.FindControl("ObriLin_3")).SelectedValue = modelCollectionField.Value.Split(',')[0].Split('=')[0];
                                    // The saved top-level id becomes the parent for the middle
                                    // list, so that list holds exactly the children of the
                                    // restored choice.
                                    InterId = int.Parse(modelCollectionField.Value.Split(',')[0].Split('=')[0]);
                                    if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                    {
                                        _dt = bllColumn.GetList(InterId, false);
                                        for (int i = 0; i < _dt.Rows.Count; i++)
                                            ((DropDownList)e.Item.FindControl("ObriLin_2")).Items.Add(new ListItem(_dt.Rows[i]["CnName"].ToString(), _dt.Rows[i]["ColId"].ToString()));
                                    }
                                    else
                                    {
                                        _dt = bllDictionary.GetList(InterId);
                                        for (int i = 0; i < _dt.Rows.Count; i++)
                                            ((DropDownList)e.Item.FindControl("ObriLin_2")).Items.Add(new ListItem(_dt.Rows[i]["Text"].ToString(), _dt.Rows[i]["Id"].ToString()));
                                    }
                                    ((DropDownList)e.Item.FindControl("ObriLin_2")).SelectedValue = modelCollectionField.Value.Split(',')[1].Split('=')[0];
                                    // The same step one level down: the saved middle id becomes
                                    // the parent for the lowest list.
                                    InterId = int.Parse(modelCollectionField.Value.Split(',')[1].Split('=')[0]);
                                    if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                    {
                                        _dt = bllColumn.GetList(InterId, false);
                                        for (int i = 0; i < _dt.Rows.Count; i++)
                                            ((DropDownList)e.Item.FindControl("ObriLin_1")).Items.Add(new ListItem(_dt.Rows[i]["CnName"].ToString(), _dt.Rows[i]["ColId"].ToString()));
                                    }
                                    else
                                    {
                                        _dt = bllDictionary.GetList(InterId);
                                        for (int i = 0; i < _dt.Rows.Count; i++)
                                            ((DropDownList)e.Item.FindControl("ObriLin_1")).Items.Add(new ListItem(_dt.Rows[i]["Text"].ToString(), _dt.Rows[i]["Id"].ToString()));
                                    }
                                    ((DropDownList)e.Item.FindControl("ObriLin_1")).SelectedValue = modelCollectionField.Value.Split(',')[2].Split('=')[0];
                                    break;
                            }
                        else
                            ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                        break;
                    }
                // Two-level cascading lists, ObriLin_2 over ObriLin_1. Here the value of pair 3 in
                // Content chooses columns ("1") or dictionary entries, instead of pair 5.
                case "erlink":
                    ((DropDownList)e.Item.FindControl("ObriLin_2")).Visible = true;
                    ((DropDownList)e.Item.FindControl("ObriLin_1")).Visible = true;
                    ((Button)e.Item.FindControl("ButSet")).Visible = false;
                    ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                    // As in the three-level case, the value of the first Content pair is the
                    // parent id of the top list.
                    InterId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
                    if (dr["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                    {
                        ((DropDownList)e.Item.FindControl("ObriLin_2")).Attributes.Add("onChange", "SelectErLinkage(this,'ObriLin_1')");
                        _dt = bllColumn.GetList(InterId, false);
                        for (int i = 0; i < _dt.Rows.Count; i++)
                            ((DropDownList)e.Item.FindControl("ObriLin_2")).Items.Add(new ListItem(_dt.Rows[i]["CnName"].ToString(), _dt.Rows[i]["ColId"].ToString()));
                    }
                    else
                    {
                        ((DropDownList)e.Item.FindControl("ObriLin_2")).Attributes.Add("onChange", "SelectErLinkageByDictionary(this,'ObriLin_1')");
                        _dt = bllDictionary.GetList(InterId);
                        for (int i = 0; i < _dt.Rows.Count; i++)
                            ((DropDownList)e.Item.FindControl("ObriLin_2")).Items.Add(new ListItem(_dt.Rows[i]["Text"].ToString(), _dt.Rows[i]["Id"].ToString()));
                    }
                    // A saved Value looks like "id2=text2,id1=text1". The first id selects the top
                    // item and becomes the parent used to fill ObriLin_1. An unsaved field starts
                    // on the designated mode.
                    if (modelCollectionField != null)
                        switch (modelCollectionField.SetValue)
                        {
                            case 1:
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                break;
                            case 2:
                                ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                ((DropDownList)e.Item.FindControl("ObriLin_2")).SelectedValue = modelCollectionField.Value.Split(',')[0].Split('=')[0];
                                InterId = int.Parse(modelCollectionField.Value.Split(',')[0].Split('=')[0]);
                                if (dr["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                                {
                                    _dt = bllColumn.GetList(InterId, false);
                                    for (int i = 0; i < _dt.Rows.Count; i++)
                                        ((DropDownList)e.Item.FindControl("ObriLin_1")).Items.Add(new ListItem(_dt.Rows[i]["CnName"].ToString(), _dt.Rows[i]["ColId"].ToString()));
                                }
                                else
                                {
                                    _dt = bllDictionary.GetList(InterId);
                                    for (int i = 0; i < _dt.Rows.Count; i++)
                                        ((DropDownList)e.Item.FindControl("ObriLin_1")).Items.Add(new ListItem(_dt.Rows[i]["Text"].ToString(), _dt.Rows[i]["Id"].ToString()));
                                }
                                ((DropDownList)e.Item.FindControl("ObriLin_1")).SelectedValue = modelCollectionField.Value.Split(',')[1].Split('=')[0];
                                break;
                        }
                    else
                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                    break;
                // Radio-type fields read the value of pair 2 in Content to choose a presentation:
                // "1", "2" and "4" use the ObriLin_1 dropdown, and "3" uses a popup picker.
                case "radio":
                    InterId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
                    switch (dr["Content"].ToString().Split(',')[2].Split('=')[1])
                    {
                        case "1":
                        case "2":
                        case "4":
                            // The value of pair 5 being "1" selects columns; otherwise dictionary
                            // entries are used. Presentation "4" loads the tree variant of either
                            // source.
                            if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                            {
                                if (dr["Content"].ToString().Split(',')[2].Split('=')[1] == "4")
                                    _dt = bllColumn.GetColumnTree(InterId, false);
                                else
                                    _dt = bllColumn.GetList(InterId, false);
                                for (int i = 0; i < _dt.Rows.Count; i++)
                                    ((DropDownList)e.Item.FindControl("ObriLin_1")).Items.Add(new ListItem(_dt.Rows[i]["CnName"].ToString(), _dt.Rows[i]["ColId"].ToString()));
                            }
                            else
                            {
                                if (dr["Content"].ToString().Split(',')[2].Split('=')[1] == "4")
                                    _dt = bllDictionary.GetTree(InterId, false);
                                else
                                    _dt = bllDictionary.GetList(InterId);
                                // Dictionary items here use the "Value" column as the item value,
                                // whereas the cascading lists use "Id".
                                for (int i = 0; i < _dt.Rows.Count; i++)
                                    ((DropDownList)e.Item.FindControl("ObriLin_1")).Items.Add(new ListItem(_dt.Rows[i]["Text"].ToString(), _dt.Rows[i]["Value"].ToString()));
                            }
                            ((DropDownList)e.Item.FindControl("ObriLin_1")).Visible = true;
                            // An unsaved dropdown radio field leaves all three mode radios
                            // unchecked.
                            if (modelCollectionField == null)
                                break;
                            switch (modelCollectionField.SetValue)
                            {
                                case 1:
                                    ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                    break;
                                case 2:
                                    ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                    break;
                                case 3:
                                    ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                    ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                    break;
                            }
                            ((DropDownList)e.Item.FindControl("ObriLin_1")).SelectedValue = modelCollectionField.Value.Split('=')[0];
                            break;
                        // Presentation "3" shows a read-only style picker box plus a hidden id box
                        // that the popup fills.
                        case "3":
                            ((TextBox)e.Item.FindControl("ObriLin_ListBox")).Visible = true;
                            ((TextBox)e.Item.FindControl("ObriLin_ListBox_Id")).Visible = true;
                            ((TextBox)e.Item.FindControl("ObriLin_ListBox_Id")).Style.Value = "display:none";
                            // Here the value of pair 5 being "2" chooses the dictionary picker,
                            // and any other value the column picker. Example for row index 4:
                            // ControlId=RepField_ctl04_ObriLin_ListBox.
                            string SelectType = "SelectColumn";
                            if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "2")
                                SelectType = "SelectDictionary";
                            ((TextBox)e.Item.FindControl("ObriLin_ListBox")).Attributes.Add("onclick", "WinOpenLhgDialog('选择" + dr["Alias"].ToString() + "','" + Param.ApplicationRootPath + "/common/" + SelectType + ".aspx?ControlId=RepField_ctl" + index1
                                + "_ObriLin_ListBox&SelectType=radio&StartId=" + dr["Content"].ToString().Split(',')[0].Split('=')[1] + "',550,500,'" + Function.GetCssName() + "')");
                            ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            if (modelCollectionField == null)
                                break;
                            // A saved designated Value "id=text" is split: the text goes into the
                            // visible box and the id into the hidden one.
                            switch (modelCollectionField.SetValue)
                            {
                                case 1:
                                    ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                    break;
                                case 2:
                                    ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                    ((TextBox)e.Item.FindControl("ObriLin_ListBox")).Text = modelCollectionField.Value.Split('=')[1];
                                    ((TextBox)e.Item.FindControl("ObriLin_ListBox_Id")).Text = modelCollectionField.Value.Split('=')[0];
                                    break;
                                case 3:
                                    ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                    ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                    break;
                            }
                            break;
                    }
                    break;
                // List-box fields use the same popup picker in listbox mode. The value of pair 4
                // being "2" selects dictionary entries.
                case "listbox":
                    ((TextBox)e.Item.FindControl("ObriLin_ListBox")).Visible = true;
                    ((TextBox)e.Item.FindControl("ObriLin_ListBox_Id")).Visible = true;
                    ((TextBox)e.Item.FindControl("ObriLin_ListBox_Id")).Style.Value = "display:none";
                    string SelectType2 = "SelectColumn";
                    if (dr["Content"].ToString().Split(',')[4].Split('=')[1] == "2")
                        SelectType2 = "SelectDictionary";
                    ((TextBox)e.Item.FindControl("ObriLin_ListBox")).Attributes.Add("onclick", "WinOpenLhgDialog('选择" + dr["Alias"].ToString() + "','" + Param.ApplicationRootPath + "/common/" + SelectType2 + ".aspx?ControlId=RepField_ctl" + index1
                        + "_ObriLin_ListBox&SelectType=listbox&StartId=" + dr["Content"].ToString().Split(',')[0].Split('=')[1] + "',550,500,'')");
                    ((TextBox)e.Item.FindControl("txtDesignated")).Visible = false;
                    ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                    // Unsaved list-box fields keep the default mode checked above.
                    if (modelCollectionField == null)
                        break;
                    // A saved designated Value has the form "ids$texts": the part before '$' goes
                    // to the hidden id box and the part after it to the visible box.
                    switch (modelCollectionField.SetValue)
                    {
                        case 1:
                            ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            break;
                        case 2:
                            ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                            ((TextBox)e.Item.FindControl("ObriLin_ListBox")).Text = modelCollectionField.Value.Split('$')[1];
                            ((TextBox)e.Item.FindControl("ObriLin_ListBox_Id")).Text = modelCollectionField.Value.Split('$')[0];
                            break;
                        case 3:
                            ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                            ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                            break;
                    }
                    break;
                // These fields have no designated mode: its radio and text box are hidden, and a
                // stored SetValue 2 checks nothing.
                case "radom":
                    ((RadioButton)e.Item.FindControl("RadDesignated")).Visible = false;
                    ((TextBox)e.Item.FindControl("txtDesignated")).Visible = false;
                    if (modelCollectionField != null)
                        switch (modelCollectionField.SetValue)
                        {
                            case 1:
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                break;
                            case 2:
                                break;
                            case 3:
                                ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                break;
                        }
                    else
                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                    break;
                // Like ordinary text fields, an unsaved field of this type starts in rule mode
                // with ButSet enabled.
                case "multiple":
                    if (modelCollectionField != null)
                    {
                        switch (modelCollectionField.SetValue)
                        {
                            case 1:
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                break;
                            case 2:
                                ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                ((TextBox)e.Item.FindControl("txtDesignated")).Text = modelCollectionField.Value;
                                break;
                            case 3:
                                ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                break;
                        }
                    }
                    else
                    {
                        ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                        ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                    }
                    ((TextBox)e.Item.FindControl("txtDesignated")).Visible = true;
                    break;
                // System fields branch on Name. Names not listed get no row-specific setup.
                case "system":
                    switch (dr["Name"].ToString().ToLower())
                    {
                        // Permission and charge fields can only keep their default: every other
                        // mode control is hidden, so saving always writes SetValue 1.
                        case "readpower":       
                        case "refraincharge":
                        case "downpower":
                        case "filerefraincharge":
                            ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            ((RadioButton)e.Item.FindControl("RadDesignated")).Visible = false;
                            ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                            ((RadioButtonList)e.Item.FindControl("Radio_Bit")).Visible = false;
                            ((Button)e.Item.FindControl("ButSet")).Visible = false;
                            break;
                        // Point fields allow default or a typed designated value; rule mode is
                        // hidden.
                        case "consumepoint":
                        case "pointproportion":
                        case "fileconsumepoint":
                        case "filepointproportion":
                            if (modelCollectionField != null)
                                switch (modelCollectionField.SetValue)
                                {
                                    case 1:
                                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                        break;
                                    case 2:
                                        ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                        ((TextBox)e.Item.FindControl("txtDesignated")).Text = modelCollectionField.Value;
                                        break;
                                }
                            else
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                            ((TextBox)e.Item.FindControl("txtDesignated")).Visible = true;
                            ((Button)e.Item.FindControl("ButSet")).Visible = false;
                            ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                            break;
                        // Auditing choices come from bllFieldStyle.GetAuditing, fed with the
                        // model's auditing setting for PowerId, so the list depends on the model
                        // and the admin's permission id. The hidden RadDesignated is checked so
                        // saving reads RadAuditing.
                        case "auditing":
                            ((RadioButtonList)e.Item.FindControl("RadAuditing")).Visible = true;
                            ((RadioButtonList)e.Item.FindControl("RadAuditing")).DataSource = bllFieldStyle.GetAuditing(bllPowerGroup.GetModelAuditing(modelInfoModel.ModelId, PowerId));
                            ((RadioButtonList)e.Item.FindControl("RadAuditing")).DataTextField = "Name";
                            ((RadioButtonList)e.Item.FindControl("RadAuditing")).DataValueField = "Id";
                            ((RadioButtonList)e.Item.FindControl("RadAuditing")).DataBind();
                            ((RadioButtonList)e.Item.FindControl("RadAuditing")).SelectedValue = "0";
                            ((RadioButton)e.Item.FindControl("RadDefault")).Visible = false;
                            ((RadioButton)e.Item.FindControl("RadDesignated")).Visible = false;
                            ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                            ((RadioButtonList)e.Item.FindControl("Radio_Bit")).Visible = false;
                            ((Button)e.Item.FindControl("ButSet")).Visible = false;
                            ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                            // A saved value replaces the initial "0" selection. An unsaved field
                            // keeps "0".
                            if (modelCollectionField != null)
                                ((RadioButtonList)e.Item.FindControl("RadAuditing")).SelectedValue = modelCollectionField.Value;
                            else
                                ((RadioButtonList)e.Item.FindControl("RadAuditing")).SelectedValue = "0";
                            break;
                    }
                    break;
                // Table fields open a picker for this FieldId that fills the visible txtTable and
                // the hidden txtTable_Id.
                case "table":
                    ((TextBox)e.Item.FindControl("txtTable")).Attributes.Add("onclick", "WinOpenCollectionTable(this,'选择" + dr["Alias"].ToString() + "','/" + Function.GetAdminFolder() + "/common/TableInfoList.aspx?FieldId=" + dr["FieldId"].ToString() + "&ControlId=','" + Function.GetCssName() + "')");
                    // A saved designated Value "id=text" is split back into the hidden id box and
                    // the visible text box.
                    if (modelCollectionField != null)
                        switch (modelCollectionField.SetValue)
                        {
                            case 1:
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                break;
                            case 2:
                                ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                ((TextBox)e.Item.FindControl("txtTable")).Text = modelCollectionField.Value.Split('=')[1];
                                ((TextBox)e.Item.FindControl("txtTable_Id")).Text = modelCollectionField.Value.Split('=')[0];
                                break;
                        }
                    else
                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                    ((RadioButton)e.Item.FindControl("RadSet")).Visible = false;
                    ((Button)e.Item.FindControl("ButSet")).Visible = false;
                    ((TextBox)e.Item.FindControl("txtDesignated")).Visible = false;
                    ((TextBox)e.Item.FindControl("txtTable")).Visible = true;
                    ((TextBox)e.Item.FindControl("txtTable_Id")).Visible = true;
                    ((TextBox)e.Item.FindControl("txtTable")).Attributes.Add("Readonly", "true");
                    ((TextBox)e.Item.FindControl("txtTable_Id")).Style.Value = "display:none";
                    break;
                // Types with no branch of their own get all three modes and a free-text designated
                // box; unsaved ones start on the default mode.
                default:
                    if (modelCollectionField != null)
                        switch (modelCollectionField.SetValue)
                        {
                            case 1:
                                ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                                break;
                            case 2:
                                ((RadioButton)e.Item.FindControl("RadDesignated")).Checked = true;
                                ((TextBox)e.Item.FindControl("txtDesignated")).Text = modelCollectionField.Value;
                                break;
                            case 3:
                                ((RadioButton)e.Item.FindControl("RadSet")).Checked = true;
                                ((Button)e.Item.FindControl("ButSet")).Enabled = true;
                                break;
                        }
                    else
                        ((RadioButton)e.Item.FindControl("RadDefault")).Checked = true;
                    ((TextBox)e.Item.FindControl("txtDesignated")).Visible = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Saves one collection-field record per repeater row, using the same modes and value formats
    /// the binder restores. After the loop it shows a success message with links to edit again or
    /// start collecting. With no rows it only reports that there are no fields.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Rows exist on postback only because the Repeater restored them from ViewState after the
        // first-request bind.
        if (RepField.Items.Count > 0)
        {
            // ItemId is set once; FieldId, SetValue and Value are overwritten for each row before
            // it is written.
            modelCollectionField.ItemId = ItemId;
            string value = string.Empty;
            string name = string.Empty;
            for (int i = 0; i < RepField.Items.Count; i++)
            {
                // The field id comes from the row's txtFieldId box. An empty or non-numeric text
                // makes int.Parse throw.
                FieldId = int.Parse(((TextBox)RepField.Items[i].FindControl("txtFieldId")).Text);
                modelCollectionField.FieldId = FieldId;
                // Builds the posted-name prefix of this row's controls, so list values can be read
                // straight from Request.Form. Row 3 gives "RepField$ctl03$"; row 12 gives
                // "RepField$ctl12$".
                if (i < 10)
                    name = "RepField$ctl0" + i + "$";
                else
                    name = "RepField$ctl" + i + "$";
                // The radios are checked in order default, designated, rule. A row with neither of
                // the first two checked, including one with no radio checked at all, is saved as
                // rule mode.
                if (((RadioButton)RepField.Items[i].FindControl("RadDefault")).Checked)
                {
                    modelCollectionField.SetValue = 1;
                    modelCollectionField.Value = string.Empty;
                }
                else if (((RadioButton)RepField.Items[i].FindControl("RadDesignated")).Checked)
                {
                    modelCollectionField.SetValue = 2;
                    // The field is reloaded by id so that its type, Name and Content decide how
                    // the designated value is read and encoded.
                    modelField = bllField.GetModel(FieldId);
                    switch (modelField.FieldData.ToLower())
                    {
                        case "text":
                            switch (modelField.Name.ToLower())
                            {
                                case "template":
                                    value = ((TextBox)RepField.Items[i].FindControl("txtTemplate")).Text;
                                    break;
                                case "expandname":
                                    value = ((DropDownList)RepField.Items[i].FindControl("ObriLin_1")).SelectedValue;
                                   break;
                                default:
                                    value = ((TextBox)RepField.Items[i].FindControl("txtDesignated")).Text;
                                    break;
                            } 
                            break;
                        case "sanlink":
                            // The top list is read through the control, but the lower lists are
                            // read from Request.Form under their posted names. Their options may
                            // be filled by the client-side onChange handlers. The text for each
                            // chosen id is looked up from columns or the dictionary, using the
                            // same pair-5 test as binding.
                            value = ((DropDownList)RepField.Items[i].FindControl("ObriLin_3")).SelectedValue + "="
                                + ((DropDownList)RepField.Items[i].FindControl("ObriLin_3")).SelectedItem.Text + ","
                                + Request.Form[name + "ObriLin_2"] + "=";
                            if (Request.Form[name + "ObriLin_2"] != "0")
                            {
                                if (modelField.Content.Split(',')[5].Split('=')[1] == "1")
                                    value = value + bllColumn.GetModel(int.Parse(Request.Form[name + "ObriLin_2"])).CnName + ",";
                                else
                                    value = value + bllDictionary.GetModel(int.Parse(Request.Form[name + "ObriLin_2"])).Text + ",";
                            }
                            // An id of "0" gets no text, but a comma is still added, so the value
                            // always has three comma-separated parts. Example: top 5 "A", middle
                            // 12 "B", lowest 30 "C" gives "5=A,12=B,30=C"; a middle of "0" gives
                            // "5=A,0=,…".
                            value = value + (Request.Form[name + "ObriLin_2"] != "0" ? "" : ",") + Request.Form[name + "ObriLin_1"] + "=";
                            if (Request.Form[name + "ObriLin_1"] != "0")
                            {
                                if (modelField.Content.Split(',')[5].Split('=')[1] == "1")
                                    value += bllColumn.GetModel(int.Parse(Request.Form[name + "ObriLin_1"])).CnName;
                                else
                                    value += bllDictionary.GetModel(int.Parse(Request.Form[name + "ObriLin_1"])).Text;
                            }
                            break;
                        case "erlink":
                            // Two-level encoding "id2=text2,id1=text1". The lower list is read
                            // from the form, and the pair-3 source test is the same one binding
                            // uses.
                            value = ((DropDownList)RepField.Items[i].FindControl("ObriLin_2")).SelectedValue + "="
                                + ((DropDownList)RepField.Items[i].FindControl("ObriLin_2")).SelectedItem.Text + ","
                                + Request.Form[name + "ObriLin_1"] + "=";
                            if (Request.Form[name + "ObriLin_1"] != "0")
                            {
                                if (modelField.Content.Split(',')[3].Split('=')[1] == "1")
                                    value += bllColumn.GetModel(int.Parse(Request.Form[name + "ObriLin_1"])).CnName;
                                else
                                    value += bllDictionary.GetModel(int.Parse(Request.Form[name + "ObriLin_1"])).Text;
                            }
                            break;
                        case "radio":
                            switch (modelField.Content.Split(',')[2].Split('=')[1])
                            {
                                case "1":
                                case "2":
                                case "4":
                                    // Stores "id=text" and removes the ┣ and ┃ characters from the
                                    // item text, so only the item name is kept.
                                    value = ((DropDownList)RepField.Items[i].FindControl("ObriLin_1")).SelectedValue + "="
                                + ((DropDownList)RepField.Items[i].FindControl("ObriLin_1")).SelectedItem.Text.Replace("┣", "").Replace("┃", "");
                                    break;
                                case "3":
                                    // Picker mode stores the hidden id and the shown text joined
                                    // by '=', the format the binder splits.
                                    value = ((TextBox)RepField.Items[i].FindControl("ObriLin_ListBox_Id")).Text + "="
                                + ((TextBox)RepField.Items[i].FindControl("ObriLin_ListBox")).Text;
                                    break;
                            }
                            break;
                        case "listbox":
                            // List boxes join ids and texts with '$' instead of '='.
                            value = ((TextBox)RepField.Items[i].FindControl("ObriLin_ListBox_Id")).Text + "$"
                                + ((TextBox)RepField.Items[i].FindControl("ObriLin_ListBox")).Text;
                            break;
                        case "date":
                            value = ((TextBox)RepField.Items[i].FindControl("ObriLin_Date")).Text;
                            break;
                        case "color":
                            value = ((TextBox)RepField.Items[i].FindControl("ObriLin_Color")).Text;
                            break;
                        case "bit":
                            // Bit fields store the selected Radio_Bit value as it is.
                            value = ((RadioButtonList)RepField.Items[i].FindControl("Radio_Bit")).SelectedValue;
                            break;
                        case "system":
                            switch (modelField.Name.ToLower())
                            {
                                case "auditing":
                                    // Auditing stores the selected RadAuditing value, which the
                                    // binder later selects again.
                                    value = ((RadioButtonList)RepField.Items[i].FindControl("RadAuditing")).SelectedValue;
                                    break;
                                default:
                                    value = ((TextBox)RepField.Items[i].FindControl("txtDesignated")).Text;
                                    break;
                            }
                            break;
                        case "table":
                            // Table fields store "id=text" from the hidden and visible boxes.
                            value = ((TextBox)RepField.Items[i].FindControl("txtTable_Id")).Text + "=" + ((TextBox)RepField.Items[i].FindControl("txtTable")).Text;
                            break;
                        default:
                            value = ((TextBox)RepField.Items[i].FindControl("txtDesignated")).Text;
                            break;
                    }
                    // value is declared outside the loop and assigned by each designated branch
                    // above before it is stored here.
                    modelCollectionField.Value = value;
                }
                else
                {
                    // Rule mode stores no Value; the rule itself comes from the SetCollectionRule
                    // dialog.
                    modelCollectionField.SetValue = 3;
                    modelCollectionField.Value = string.Empty;
                }
                // An existing record for this ItemId and FieldId pair is updated; otherwise a new
                // one is added.
                if (bllCollectionField.GetModel(ItemId, FieldId) == null)
                    bllCollectionField.Add(modelCollectionField);
                else
                    bllCollectionField.Update(modelCollectionField);
            }
            // The success message gets a "back to class list" link only when the item's class is
            // found.
            modelClass = bllClass.GetModel(modelCollection_Item.ClassId);
            string s = string.Empty;
            if (modelClass != null)
                s = " <a href='collection/collectionList.aspx?ParentId=" + modelCollection_Item.ClassId + "'>返回" + modelClass.Name + "列表</a>";
            
            // The success message links to the collection list, back to this page for the same
            // ItemId, and to Collection.aspx to start collecting.
            Function.AdminMsg(1, "<li>成功设置内容采集</li><li><a href='collection/CollectionList.aspx'>返回采集列表</a>"
            +s
                + "</li><li><a href='collection/SetCollection3.aspx?ItemId=" + ItemId
                + "'>【修改内容采集采集】</a> <a href='collection/Collection.aspx?ItemId=" + ItemId
                + "'>【开始采集】</a></li>");
        }
        else
            Function.AdminMsg(1, "<li>无任何字段</li><li><a href='collection/CollectionList.aspx'>返回采集列表</a></li>");
    }
}
