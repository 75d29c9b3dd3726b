/*
 * Administrative page that writes one set of field values, chosen and filled in by an admin, into
 * the records of one content model named by the InfoId query value. Page_Load checks the admin
 * login, reads ModelId, InfoId and UrlReferrer from the query string and, on first load, lists the
 * model's fields as check boxes. Checking boxes rebinds the RepField repeater to the chosen
 * fields, and RepField_ItemDataBound turns on the input controls that each field's FieldData type
 * and comma-separated Content settings call for. Button1_Click walks the same repeater items in
 * the same order, reads each control back into the shared dt table as name, value and type-tag
 * rows, and passes that table with InfoId to BatchUpdateInfoModel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PanGu;
using Lucene.Net;

public partial class admin_info_BatchSwitchData : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Literal LitModelName;
    protected ScriptManager ScriptManager1;
    protected TextBox txtInfoId;
    protected TextBox FilePicPath;
    /// <summary>
    /// Field picker: each item's text is a field Alias and its value a FieldId string, and
    /// BindRepField joins the checked values into a row filter.
    /// </summary>
    protected CheckBoxList CheckModelField;
    /// <summary>
    /// One item per checked field; an item's index fixes the ids ASP.NET generates for its
    /// controls, which the client dialogs and Button1_Click both rely on.
    /// </summary>
    protected Repeater RepField;
    protected Button Button1;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    /// <summary>
    /// Reloaded from ModelId on every request, postbacks included, because BindRepField,
    /// RepField_ItemDataBound and Button1_Click all need its TableName or ModelId.
    /// </summary>
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.Model.M_Field modelField = new D.Model.M_Field();
    /// <summary>
    /// Stays 0 when the ModelId query value is absent or does not parse as an integer, and that 0
    /// is then passed to GetModel.
    /// </summary>
    private int ModelId = 0;//获取所属模型ID
    /// <summary>
    /// Taken verbatim from the query string; it is shown in txtInfoId and later handed to
    /// BatchUpdateInfoModel as the value for the "Id" key column.
    /// </summary>
    private string InfoId = string.Empty;
    D.BLL.B_Model bllModel = new D.BLL.B_Model();

    /// <summary>
    /// Result table that Button1_Click fills with one row per value to write; each request gets a
    /// new page instance, so its three columns are added once per click.
    /// </summary>
    DataTable dt = new DataTable();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
    D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    /// <summary>
    /// The power id used to look up which audit states this admin may set; read only by the
    /// auditing case in RepField_ItemDataBound.
    /// </summary>
    private int PowerId;
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    /// <summary>
    /// Return address for the success message; decoded here and HTML-attribute-encoded when written
    /// into the link.
    /// </summary>
    private string UrlReferrer = string.Empty;
    /// <summary>
    /// Runs on every request: login check, query values and model lookups happen each time, while
    /// control setup and field listing happen only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check comes first so that GetLoginModel below reads the current admin.
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        // By default the admin's group decides PowerId; an admin flagged with custom power uses
        // their own PowerId instead, e.g. GroupId 2 with IsCustomPower and PowerId 9 gives 9.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower)
            PowerId = modelAdmin.PowerId;

       
        // Only a non-empty value is parsed; a value such as "abc" throws inside the try, the catch
        // swallows it and ModelId keeps 0.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
                
            }
        }
        // The raw InfoId string is kept as is, with no parsing.
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try
            {
                InfoId = Request.QueryString["InfoId"];
            }
            catch
            {

            }
        }
        // Site and site-user settings are read here because the expandname and point fields use
        // them while the repeater binds.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        // UrlReferrer is expected URL-encoded in the query string, so it is decoded once before
        // use.
        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        // Control setup runs only on the first request; on postbacks the controls keep their
        // state, so repeating this would add duplicate field items.
        if (!Page.IsPostBack)
        {
            // The stylesheet path follows the skin name from GetCssName, giving
            // ../css/skin/<name>/css.css.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Registers B_Linkage with AjaxPro so the page's script can call its Ajax methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));

            // Builds a link back to the model's info list, e.g. ModelId 3 gives
            // InfoList.aspx?ModelId=3 with the model name as text.
            LitModelName.Text = "<a href='InfoList.aspx?ModelId=" + ModelId + "'>" + modelInfoModel.ModelName + "</a>";
            txtInfoId.Text = InfoId;
            // Packs the model's upload path and size limit into one pipe-joined string, e.g. path
            // "up/" and size 2048 give "up/|2048".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
            // Fields are listed only once; later postbacks reuse the check box list and its
            // checked items from page state.
            BindModelField();
        }
    }

    /// <summary>
    /// Adds one check box per field row of the model's table, in the order GetList returns them,
    /// showing Alias and carrying FieldId as the value.
    /// </summary>
    private void BindModelField()
    {
        DataTable dtSource = bllField.GetList(modelInfoModel.TableName);
        for (int i = 0; i < dtSource.Rows.Count; i++)
            CheckModelField.Items.Add(new ListItem(dtSource.Rows[i]["Alias"].ToString(), dtSource.Rows[i]["FieldId"].ToString()));
    }

    /// <summary>
    /// Any change in the checked fields rebuilds the whole repeater, so its items always match the
    /// current checks.
    /// </summary>
    protected void CheckModelField_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindRepField();
    }

    /// <summary>
    /// Turns the checked FieldIds into a filter over the model's field list and binds the matching
    /// rows to RepField; with nothing checked the repeater is emptied.
    /// </summary>
    private void BindRepField()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Collects every checked value with a trailing comma, e.g. checks on 5, 9 and 12 give
        // "5,9,12,".
        for (int i = 0; i < CheckModelField.Items.Count; i++)
        {
            if (CheckModelField.Items[i].Selected)
                sb.Append(CheckModelField.Items[i].Value + ",");
        }
        // Drops the last comma so the list can sit inside an in(...) filter, giving "5,9,12".
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);
        if (sb.Length > 0)
        {
            // The field list is fetched again and filtered, so repeater rows follow the order of
            // GetList, not the order the boxes were checked.
            DataTable dt = bllField.GetList(modelInfoModel.TableName);
            DataView dv = new DataView(dt);
            // With "5,9,12" the filter reads FieldId in(5,9,12), keeping exactly those field rows.
            dv.RowFilter = "FieldId in(" + sb.ToString() + ")";
            RepField.DataSource = dv;
        }
        else
            RepField.DataSource = null;
        // Binding raises RepField_ItemDataBound once per row; a null source leaves the repeater
        // with no items, which Button1_Click treats as nothing to save.
        RepField.DataBind();
    }
    

    /// <summary>
    /// Each repeater item holds a set of controls; this handler makes visible and fills only those
    /// that the field's FieldData type needs, and sets up the client dialogs that write back into
    /// this item's text box.
    /// </summary>
    protected void RepField_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

        // Header, footer and separator items carry no field row and are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataTable dt = new DataTable();
            int TypeId = 0;
            // ASP.NET names repeater items ctl00, ctl01 and so on, so indexes below 10 get a
            // leading zero; index 3 gives "03" and the client id RepField_ctl03_txtText, index 12
            // gives "12".
            int ItemIndex = e.Item.ItemIndex;
            string ControlIndex = ItemIndex.ToString();
            if (ItemIndex < 10)
                ControlIndex = "0" + ItemIndex;

            // The repeater is bound to a DataView, so each DataItem is a DataRowView whose Row
            // holds the field's columns.
            DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
            // The FieldData type chooses the controls; a type not listed here leaves every control
            // hidden, and Button1_Click then writes nothing for it.
            switch (dr["FieldData"].ToString().ToLower())
            {
                case "text":
                    // Plain text fields get a text box, with the width and extra controls
                    // depending on the field name.
                    switch (dr["Name"].ToString().ToLower())
                    {
                        // These names take numbers, so a narrow box is enough; Button1_Click tags
                        // their values as Integer.
                        case "userid":
                        case "adminid":
                        case "click":
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Columns = 10;
                            break;
                        case "username":
                        case "adminname":
                            {
                                ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                                ((TextBox)e.Item.FindControl("txtText")).Columns = 20;
                            }
                            break;
                        // Template fields get a text box plus a button that opens the template
                        // chooser, which is told the id of this item's text box so it can fill it.
                        case "template":
                            {
                                ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                                ((Button)e.Item.FindControl("LhgButton")).Visible = true;
                                ((Button)e.Item.FindControl("LhgButton")).Text = " 选择模板 ";
                                ((Button)e.Item.FindControl("LhgButton")).Attributes.Add("onclick", "WinOpenLhgDialog('选择模板','../../" + D.Common.Function.GetAdminFolder() + "/template/SelectTemplate.aspx?ControlId=RepField_ctl" + ControlIndex + "_txtText',650,450,'" + D.Common.Function.GetCssName() + "')");
                            }
                            break;
                        // Offers one radio option per entry of the site's FilePostfix, split on
                        // '|', and preselects the first, e.g. "x|y" gives two options with "x"
                        // checked.
                        case "expandname":
                            {
                                ((RadioButtonList)e.Item.FindControl("RadRadio")).Visible = true;
                                string FilePostfix = modelSite.FilePostfix;//附件后缀
                                string[] extArray = FilePostfix.Split('|');
                                for (int i = 0; i < extArray.Length; i++)
                                {
                                    ((RadioButtonList)e.Item.FindControl("RadRadio")).Items.Add(new ListItem(extArray[i].ToString(), extArray[i].ToString()));
                                    if (i == 0)
                                        ((RadioButtonList)e.Item.FindControl("RadRadio")).Items[0].Selected = true;
                                }
                            }
                            break;
                        default:
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            break;
                    }
                    break;
                // Date fields use a click-opened date picker whose format is the text after '=' in
                // the second comma segment of Content, e.g. Content "k0=1,k1=yyyy-MM-dd" gives
                // dateFmt:'yyyy-MM-dd'.
                case "date":
                    ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                    ((TextBox)e.Item.FindControl("txtText")).Attributes.Add("onclick", "date({dateFmt:'" + dr["Content"].ToString().Split(',')[1].Split('=')[1] + "',readOnly:true})");
                    ((TextBox)e.Item.FindControl("txtText")).Columns = 20;
                    break;
                // Bit fields show the RadioBit list; its options come from the item template, not
                // from code.
                case "bit":
                    ((RadioButtonList)e.Item.FindControl("RadioBit")).Visible = true;
                    break;
                // Content is read as comma-separated key=value segments by position: segment 0
                // gives the source id, segment 2 the display mode and segment 5 whether the source
                // is columns ("1") or the dictionary.
                case "radio":
                    TypeId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
                    // Modes "1" and "2" give a flat drop-down, "3" a picker dialog, "4" a tree
                    // drop-down; any other mode leaves all controls hidden.
                    switch (dr["Content"].ToString().Split(',')[2].Split('=')[1])
                    {
                        case "1":
                        case "2":
                            ((DropDownList)e.Item.FindControl("Drop1")).Visible = true;
                            // Column sources list CnName with ColId as value; dictionary sources
                            // list Text with Value, which is why the saved _Id is typed Integer
                            // only for columns.
                            if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                            {
                                dt = bllColumn.GetList(TypeId, false);
                                for (int j = 0; j < dt.Rows.Count; j++)
                                    ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[j]["CnName"].ToString(), dt.Rows[j]["ColId"].ToString()));
                            }
                            else
                            {
                                dt = bllDictionary.GetList(TypeId);
                                for (int j = 0; j < dt.Rows.Count; j++)
                                    ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[j]["Text"].ToString(), dt.Rows[j]["Value"].ToString()));
                            }
                            break;
                        // The picker fills a read-only text box with the chosen name and a hidden
                        // txtText_Id with its id; clicking the text box opens SelectColumn, or
                        // SelectDictionary when segment 5 is "2".
                        case "3"://选择外链
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Attributes.Add("readonly", "true");
                            ((TextBox)e.Item.FindControl("txtText_Id")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText_Id")).Style.Value = "display:none";
                            string SelectType = "SelectColumn";
                            if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "2")
                                SelectType = "SelectDictionary";
                            ((TextBox)e.Item.FindControl("txtText")).Attributes.Add("onclick", "WinOpenLhgDialog('选择" + dr["Alias"].ToString() + "','" + D.Common.Param.ApplicationRootPath + "/common/" + SelectType + ".aspx?ControlId=RepField_ctl" + ControlIndex + "_txtText&SelectType=radio&StartId=" + dr["Content"].ToString().Split(',')[0].Split('=')[1] + "',550,500,'" + D.Common.Function.GetCssName() + "')");
                            break;
                        // Same sources as modes 1 and 2, but read through the tree methods so
                        // nested entries appear in one list.
                        case "4":
                            {
                                ((DropDownList)e.Item.FindControl("Drop1")).Visible = true;
                                if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                                {
                                    dt = bllColumn.GetColumnTree(TypeId, false);
                                    for (int j = 0; j < dt.Rows.Count; j++)
                                        ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[j]["CnName"].ToString(), dt.Rows[j]["ColId"].ToString()));
                                }
                                else
                                {
                                    dt = bllDictionary.GetTree(TypeId, false);
                                    for (int j = 0; j < dt.Rows.Count; j++)
                                        ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[j]["Text"].ToString(), dt.Rows[j]["Value"].ToString()));
                                }
                            }
                            break;
                    }
                    break;
                // Colour fields open a colour picker on click through the page script's rcolor
                // function.
                case "color":
                    ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                    ((TextBox)e.Item.FindControl("txtText")).Columns = 15;
                    ((TextBox)e.Item.FindControl("txtText")).Attributes.Add("onclick", "rcolor(this,true)");
                    break;
                case "int":
                    ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                    ((TextBox)e.Item.FindControl("txtText")).Columns = 10;
                    break;
                // System fields are told apart by name; a name not listed here shows no control.
                case "system":
                    switch (dr["Name"].ToString().ToLower())
                    {
                        // Audit options come from the states this model allows for PowerId and
                        // preselect value "0", so the bound list needs an item with Id 0, since
                        // setting SelectedValue to an absent value throws.
                        case "auditing"://信息审核状态 
                            ((RadioButtonList)e.Item.FindControl("RadRadio")).Visible = true;
                            ((RadioButtonList)e.Item.FindControl("RadRadio")).DataSource = bllFieldStyle.GetAuditing(bllPowerGroup.GetModelAuditing(modelInfoModel.ModelId, PowerId));
                            ((RadioButtonList)e.Item.FindControl("RadRadio")).DataTextField = "Name";
                            ((RadioButtonList)e.Item.FindControl("RadRadio")).DataValueField = "Id";
                            ((RadioButtonList)e.Item.FindControl("RadRadio")).DataBind();
                            ((RadioButtonList)e.Item.FindControl("RadRadio")).SelectedValue = "0"; 
                            break;
                        // Both power fields get four fixed radio choices with values 1 to 4, the
                        // first preselected, plus a check box per user group, whose ids
                        // Button1_Click joins into the group list.
                        case "readpower": //继承访问权限
                        case "downpower"://继承下载权限
                            {
                                ((RadioButtonList)e.Item.FindControl("RadRadio")).Visible = true;
                                ((CheckBoxList)e.Item.FindControl("CheckBoxList")).Visible = true;
                                ((RadioButtonList)e.Item.FindControl("RadRadio")).Items.Add(new ListItem("继承模型权限", "1"));
                                ((RadioButtonList)e.Item.FindControl("RadRadio")).Items.Add(new ListItem("继承栏目权限", "2"));
                                ((RadioButtonList)e.Item.FindControl("RadRadio")).Items.Add(new ListItem("所有访问者", "3"));
                                ((RadioButtonList)e.Item.FindControl("RadRadio")).Items.Add(new ListItem("指定用户组", "4"));
                                ((RadioButtonList)e.Item.FindControl("RadRadio")).Items[0].Selected = true;
                                DataTable dtUserGroup = new DataTable();
                                dtUserGroup = bllUserGroup.GetAll();
                                for (int i = 0; i < dtUserGroup.Rows.Count; i++)
                                    ((CheckBoxList)e.Item.FindControl("CheckBoxList")).Items.Add(new ListItem(dtUserGroup.Rows[i]["GroupName"].ToString(), dtUserGroup.Rows[i]["UserGroupId"].ToString()));

                            }
                            break;
                        // Point fields show a narrow box followed by the site's point unit and
                        // point name, read from the site-user settings.
                        case "consumepoint"://消费积分
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Columns = 10;
                            ((Literal)e.Item.FindControl("Literal")).Visible = true;
                            ((Literal)e.Item.FindControl("Literal")).Text = modelSiteUser.PointUnit + modelSiteUser.PointName;
                            break;
                        case "fileconsumepoint"://附件下载消费积分
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Columns = 10;
                            ((Literal)e.Item.FindControl("Literal")).Visible = true;
                            ((Literal)e.Item.FindControl("Literal")).Text = modelSiteUser.PointUnit + modelSiteUser.PointName;
                            break;
                        // Proportion fields take a number shown with a "%" label.
                        case "pointproportion"://消费积分分成比例
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Columns = 10;
                            ((Literal)e.Item.FindControl("Literal")).Visible = true;
                            ((Literal)e.Item.FindControl("Literal")).Text = "%";
                            break;
                        case "filepointproportion"://附件消费积分分成比例
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Columns = 10;
                            ((Literal)e.Item.FindControl("Literal")).Visible = true;
                            ((Literal)e.Item.FindControl("Literal")).Text = "%";
                            break;
                        // Special fields use a visible text box, a hidden txtText_Id and a button
                        // opening the special chooser aimed at this item's text box.
                        case "special"://专题
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText_Id")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText_Id")).Style.Value = "display:none";
                            ((Button)e.Item.FindControl("LhgButton")).Visible = true;
                            ((Button)e.Item.FindControl("LhgButton")).Text = " 选择专题 ";
                            ((Button)e.Item.FindControl("LhgButton")).Attributes.Add("onclick", "WinOpenLhgDialog('选择专题','../special/selectspecial.aspx?ControlId=RepField_ctl" + ControlIndex + "_txtText',620,500,'" + D.Common.Function.GetCssName() + "')");
                            break;
                        // These fields get a wide single-line box of 70 columns.
                        case "refraincharge"://禁止变更
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Columns = 70;
                            break;
                        case "filerefraincharge"://附件下载信息禁止变更
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Columns = 70;
                            break;
                    }
                    break;
                // The upload dialog is given this item's text box id and the FieldId, so the
                // uploaded path lands in txtText.
                case "pic":
                    ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                    ((Button)e.Item.FindControl("LhgButton")).Visible = true;
                    ((Button)e.Item.FindControl("LhgButton")).Text = " 上传图片 ";
                    ((Button)e.Item.FindControl("LhgButton")).Attributes.Add("onclick", "WinOpenLhgDialog('上传图片','../common/uploadpic.aspx?ControlId=RepField_ctl" + ControlIndex + "_txtText&FieldId=" + dr["FieldId"].ToString() + "',620,280,'" + D.Common.Function.GetCssName() + "')");
                    break;
                // Multiline fields become a 6 by 60 text area; clearing CssClass drops the
                // template's class for this box.
                case "multiple":
                    ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                    ((TextBox)e.Item.FindControl("txtText")).Rows = 6;
                    ((TextBox)e.Item.FindControl("txtText")).Columns = 60;
                    ((TextBox)e.Item.FindControl("txtText")).TextMode = TextBoxMode.MultiLine;
                    ((TextBox)e.Item.FindControl("txtText")).CssClass = "";
                    break;
                // Two-level linkage: Drop1 is filled here from segment 0's source id, and its
                // onChange script fills Drop2 on the client; segment 3 chooses columns ("1") or
                // the dictionary.
                case "erlink":
                    ((DropDownList)e.Item.FindControl("Drop1")).Visible = true;
                    ((DropDownList)e.Item.FindControl("Drop2")).Visible = true;
                    TypeId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
                    if (dr["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                    {
                        ((DropDownList)e.Item.FindControl("Drop1")).Attributes.Add("onChange", "SelectErLinkage(this,'Drop2')");
                        dt = bllColumn.GetList(TypeId, false);//获取父栏目
                        for (int i = 0; i < dt.Rows.Count; i++)
                            ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
                    }
                    else
                    {
                        ((DropDownList)e.Item.FindControl("Drop1")).Attributes.Add("onChange", "SelectErLinkageByDictionary(this,'Drop2')");
                        // Dictionary entries use Id as the value here, not Value, so the
                        // second-level lookups in Button1_Click can fetch them by integer id.
                        dt = bllDictionary.GetList(TypeId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                            ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
                    }
                    break;
                // Three-level linkage: Drop1 is filled here, Drop1's script fills Drop2 and
                // Drop2's script fills Drop3; segment 5 chooses columns ("1") or the dictionary.
                case "sanlink":
                    ((DropDownList)e.Item.FindControl("Drop1")).Visible = true;
                    ((DropDownList)e.Item.FindControl("Drop2")).Visible = true;
                    ((DropDownList)e.Item.FindControl("Drop3")).Visible = true;
                    TypeId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
                    if (dr["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                    {
                        ((DropDownList)e.Item.FindControl("Drop1")).Attributes.Add("onChange", "SelectSanLinkage(this,'Drop2','Drop3')");
                        ((DropDownList)e.Item.FindControl("Drop2")).Attributes.Add("onChange", "SelectErLinkage(this,'Drop3')");
                        dt = bllColumn.GetList(TypeId, false);//获取父栏目
                        for (int i = 0; i < dt.Rows.Count; i++)
                            ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
                    }
                    else
                    {
                        ((DropDownList)e.Item.FindControl("Drop1")).Attributes.Add("onChange", "SelectSanLinkageByDictionary(this,'Drop2','Drop3')");
                        ((DropDownList)e.Item.FindControl("Drop2")).Attributes.Add("onChange", "SelectErLinkageByDictionary(this,'Drop3')");
                        dt = bllDictionary.GetList(TypeId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                            ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
                    }
                    break;
                // The upload dialog writes the stored file path into this item's text box.
                case "file":
                    ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                    ((Button)e.Item.FindControl("LhgButton")).Visible = true;
                    ((Button)e.Item.FindControl("LhgButton")).Text = " 上传文件/附件 ";
                    ((Button)e.Item.FindControl("LhgButton")).Attributes.Add("onclick", "WinOpenLhgDialog('上传文件/附件','../../" + D.Common.Function.GetAdminFolder() + "/common/uploadfile.aspx?ControlId=RepField_ctl" + ControlIndex + "_txtText',500,200,'" + D.Common.Function.GetCssName() + "')");
                    break;
                // For list boxes Content segment 0 is the source id, segment 1 the mode and
                // segment 4 the source kind, one position earlier than for radio fields.
                case "listbox":
                    TypeId = int.Parse(dr["Content"].ToString().Split(',')[0].Split('=')[1]);
                    switch (dr["Content"].ToString().Split(',')[1].Split('=')[1])
                    {
                        case "1":
                        case "2":
                            {
                                ((CheckBoxList)e.Item.FindControl("CheckBoxList")).Visible = true;
                                // Modes "1" and "2" show a check box per entry; segment 4 "1"
                                // lists columns by CnName and ColId, otherwise dictionary Text and
                                // Value.
                                if (dr["Content"].ToString().Split(',')[4].Split('=')[1] == "1")
                                {
                                    dt = bllColumn.GetList(TypeId, false);
                                    for (int j = 0; j < dt.Rows.Count; j++)
                                        ((CheckBoxList)e.Item.FindControl("CheckBoxList")).Items.Add(new ListItem(dt.Rows[j]["CnName"].ToString(), dt.Rows[j]["ColId"].ToString()));
                                }
                                else
                                {
                                    dt = bllDictionary.GetList(TypeId);
                                    for (int j = 0; j < dt.Rows.Count; j++)
                                        ((CheckBoxList)e.Item.FindControl("CheckBoxList")).Items.Add(new ListItem(dt.Rows[j]["Text"].ToString(), dt.Rows[j]["Value"].ToString()));

                                }
                            }
                            break;
                        // Mode "3" opens SelectColumn, or SelectDictionary when segment 4 is "2",
                        // through a button labelled with the field's Alias, with
                        // SelectType=listbox.
                        case "3"://选择外链
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Attributes.Add("readonly", "true");
                            ((TextBox)e.Item.FindControl("txtText_Id")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText_Id")).Style.Value = "display:none";
                            string SelectType = "SelectColumn";
                            if (dr["Content"].ToString().Split(',')[4].Split('=')[1] == "2")
                                SelectType = "SelectDictionary";
                            ((Button)e.Item.FindControl("LhgButton")).Visible = true;
                            ((Button)e.Item.FindControl("LhgButton")).Text = "选择" + dr["Alias"].ToString();
                            ((Button)e.Item.FindControl("LhgButton")).Attributes.Add("onclick", "WinOpenLhgDialog('选择" + dr["Alias"].ToString() + "','" + D.Common.Param.ApplicationRootPath + "/common/" + SelectType + ".aspx?ControlId=RepField_ctl" + ControlIndex + "_txtText&SelectType=listbox&StartId=" + dr["Content"].ToString().Split(',')[0].Split('=')[1] + "',550,500,'" + D.Common.Function.GetCssName() + "')");
                            break;
                    }
                    break;
                // These fields take free text in a plain box.
                case "radom":
                    ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                    break;
                // Table fields read their mode from Content segment 2; modes "1" and "2" give a
                // drop-down, "3" a picker dialog.
                case "table":
                    switch (dr["Content"].ToString().Split(',')[2].Split('=')[1])
                    {
                        case "1":
                        case "2":
                            ((DropDownList)e.Item.FindControl("Drop1")).Visible = true;
                            DataTable tbModel = new DataTable();
                            // Segment 0 is passed through DesDecrypt and then to GetInfo; the
                            // first column of each returned row is shown and the second is used as
                            // the value, and a null table leaves Drop1 empty.
                            tbModel = bllModel.GetInfo((D.Common.Function.DesDecrypt(dr["Content"].ToString().Split(',')[0].Split('=')[1]) ?? ""));
                            if (tbModel != null)
                            {
                                for (int j = 0; j < tbModel.Rows.Count; j++)
                                    ((DropDownList)e.Item.FindControl("Drop1")).Items.Add(new ListItem(tbModel.Rows[j][0].ToString(), tbModel.Rows[j][1].ToString()));
                                tbModel.Dispose();
                                tbModel.Clear();
                            }
                            break;
                        // The picker opens TableInfoList with this field's FieldId and fills the
                        // read-only text box and the hidden id box.
                        case "3":
                            ((TextBox)e.Item.FindControl("txtText")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText")).Attributes.Add("readonly", "true");
                            ((TextBox)e.Item.FindControl("txtText_Id")).Visible = true;
                            ((TextBox)e.Item.FindControl("txtText_Id")).Style.Value = "display:none";
                            ((Button)e.Item.FindControl("LhgButton")).Visible = true;
                            ((Button)e.Item.FindControl("LhgButton")).Text = "选择" + dr["Alias"].ToString();
                            ((Button)e.Item.FindControl("LhgButton")).Attributes.Add("onclick", "WinOpenLhgDialog('选择" + dr["Alias"].ToString() + "','../../" + D.Common.Function.GetAdminFolder() + "/common/TableInfoList.aspx?FieldId=" + dr["FieldId"].ToString() + "&ControlId=RepField_ctl" + ControlIndex + "_txtText',550,500,'" + D.Common.Function.GetCssName() + "')");
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads every repeater item back into dt as rows of field name, value and type tag (VarChar,
    /// Integer, Date, Boolean or LongVarChar), then writes them in one batch call.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // With no field chosen the repeater is empty and only an error message is shown.
        if (RepField.Items.Count > 0)
        {
            // Column order matters: the rows below fill them by index, 0 for name, 1 for value and
            // 2 for type.
            dt.Columns.Add(new DataColumn("FieldName", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("FieldValue", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("FieldData", System.Type.GetType("System.String")));
            DataRow dtr = null;
            int FieldId = 0;
            string ControlIndex = string.Empty;
            // Items are read by the same index used while binding, so ControlIndex here matches
            // the names given to the client controls.
            for (int i = 0; i < RepField.Items.Count; i++)
            {
                try
                {
                    // Each item carries its FieldId in txtFielId, and the field's settings are
                    // fetched again from it rather than from the bound data.
                    FieldId = int.Parse(((TextBox)RepField.Items[i].FindControl("txtFielId")).Text);
                }
                catch
                {
                }
                modelField = bllField.GetModel(FieldId);
                // Builds the form-post name prefix for the item, e.g. item 3 gives
                // "RepField$ctl03$", used to read Drop2 and Drop3 straight from Request.Form.
                if (i < 10)
                    ControlIndex = "RepField$ctl0" + i + "$";
                else
                    ControlIndex = "RepField$ctl" + i + "$";
                // An item whose field is not found adds no rows.
                if (modelField != null)
                {
                    // Each case adds its rows and continues with the next item; a FieldData value
                    // with no case adds nothing.
                    switch (modelField.FieldData.ToLower())
                    {
                        case "text":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            // Field names pick the type tag, matching the boxes set up in
                            // RepField_ItemDataBound: expandname takes the radio choice, the three
                            // numeric names are Integer and all others VarChar.
                            switch (modelField.Name.ToLower())
                            {
                                case "expandname":
                                    dtr[1] = ((RadioButtonList)RepField.Items[i].FindControl("RadRadio")).SelectedValue;
                                    dtr[2] = "VarChar";
                                    break;
                                case "userid":
                                case "adminid":
                                case "click":
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "Integer";
                                    break;
                                default:
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "VarChar";
                                    break;
                            }
                            dt.Rows.Add(dtr);
                            continue;
                        // The date text is passed as typed, tagged Date.
                        case "date":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                            dtr[2] = "Date";
                            dt.Rows.Add(dtr);
                            continue;
                        // The chosen RadioBit value is tagged Boolean.
                        case "bit":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((RadioButtonList)RepField.Items[i].FindControl("RadioBit")).SelectedValue;
                            dtr[2] = "Boolean";
                            dt.Rows.Add(dtr);
                            continue;
                        // Radio fields write two rows, the display name under the field name and
                        // the id under Name_Id; an unknown mode writes none.
                        case "radio":
                            switch (modelField.Content.Split(',')[2].Split('=')[1])
                            {
                                case "1":
                                case "2":
                                case "4":
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    // Removes the ┣ and ┃ characters from the shown text so only
                                    // the entry name is stored, e.g. "┣Sports" becomes "Sports".
                                    dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedItem.Text.Replace("┣", "").Replace("┃", "");
                                    dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name + "_Id";
                                    dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedValue;
                                    // Column sources give numeric ColIds, so the id is tagged
                                    // Integer only when segment 5 is "1".
                                    if (modelField.Content.Split(',')[5].Split('=')[1] == "1")
                                        dtr[2] = "Integer";
                                    else
                                        dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);
                                    break;
                                // Mode "3" takes the name and the id from the text boxes that the
                                // picker dialog filled.
                                case "3":
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name + "_Id";
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText_Id")).Text;
                                    if (modelField.Content.Split(',')[5].Split('=')[1] == "1")
                                        dtr[2] = "Integer";
                                    else
                                        dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);
                                    break;

                            }
                            continue;
                        case "color":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                            dtr[2] = "VarChar";
                            dt.Rows.Add(dtr);
                            continue;
                        case "int":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                            dtr[2] = "Integer";
                            dt.Rows.Add(dtr);
                            continue;
                        // System fields are written under fixed column names; a system name not
                        // listed here writes nothing.
                        case "system":
                            switch (modelField.Name.ToLower())
                            {
                                // Writes the chosen audit state under the column name "Auditing".
                                case "auditing":
                                    dtr = dt.NewRow();
                                    dtr[0] = "Auditing";
                                    dtr[1] = ((RadioButtonList)RepField.Items[i].FindControl("RadRadio")).SelectedValue;
                                    dtr[2] = "Integer";
                                    dt.Rows.Add(dtr);
                                    continue;
                                // Writes the chosen power mode, then the checked user groups as
                                // one string.
                                case "readpower":
                                    dtr = dt.NewRow();
                                    dtr[0] = "ReadPower";
                                    dtr[1] = ((RadioButtonList)RepField.Items[i].FindControl("RadRadio")).SelectedValue;
                                    dtr[2] = "Integer";
                                    dt.Rows.Add(dtr);
                                    // The group list starts and ends with commas, e.g. groups 3
                                    // and 7 checked give ",3,7,", and none checked gives ",".
                                    string ReadUsergroup = ",";
                                    if (((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items.Count > 0)
                                    {
                                        for (int r = 0; r < ((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items.Count; r++)
                                            if (((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items[r].Selected)
                                                ReadUsergroup = ReadUsergroup + ((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items[r].Value + ",";
                                    }
                                    dtr = dt.NewRow();
                                    dtr[0] = "ReadUserGroup";
                                    dtr[1] = ReadUsergroup;
                                    dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);
                                    continue;
                                case "downpower":
                                    dtr = dt.NewRow();
                                    dtr[0] = "DownPower";
                                    dtr[1] = ((RadioButtonList)RepField.Items[i].FindControl("RadRadio")).SelectedValue;
                                    dtr[2] = "Integer";
                                    dt.Rows.Add(dtr);
                                    string DownUsergroup = ",";
                                    if (((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items.Count > 0)
                                    {
                                        for (int r = 0; r < ((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items.Count; r++)
                                            if (((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items[r].Selected)
                                                DownUsergroup = DownUsergroup + ((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items[r].Value + ",";
                                    }
                                    dtr = dt.NewRow();
                                    dtr[0] = "DownUserGroup";
                                    dtr[1] = DownUsergroup;
                                    dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);
                                    continue;
                                // All four point fields are written from their text boxes as
                                // Integer.
                                case "consumepoint":
                                case "fileconsumepoint":
                                case "pointproportion":
                                case "filepointproportion":
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "Integer";
                                    dt.Rows.Add(dtr);
                                    continue;
                                // Special writes both the name text and the hidden id text, each
                                // tagged LongVarChar.
                                case "special":
                                    dtr = dt.NewRow();
                                    dtr[0] = "Special";
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "LongVarChar";
                                    dt.Rows.Add(dtr);

                                    dtr = dt.NewRow();
                                    dtr[0] = "Special_Id";
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText_Id")).Text;
                                    dtr[2] = "LongVarChar";
                                    dt.Rows.Add(dtr);
                                    continue;
                                case "refraincharge":
                                case "filerefraincharge":
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);
                                    continue;
                            }
                            continue;
                        // These three types store the text box content as VarChar.
                        case "pic":
                        case "file":
                        case "radom":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                            dtr[2] = "VarChar";
                            dt.Rows.Add(dtr);
                            continue;
                        // The text area content is tagged LongVarChar.
                        case "multiple":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                            dtr[2] = "LongVarChar";
                            dt.Rows.Add(dtr);
                            continue;
                        // Writes four rows: Drop1's text and value under the field name and
                        // Name_Id, then the second-level name and id under the column named by
                        // Content segment 2.
                        case "erlink":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedItem.Text;
                            dtr[2] = "VarChar";
                            dt.Rows.Add(dtr);

                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name + "_Id";
                            dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedValue;
                            dtr[2] = "Integer";
                            dt.Rows.Add(dtr);

                            dtr = dt.NewRow();
                            // Content segment 2 names the second-level column, e.g. "k2=City"
                            // gives rows City and City_Id.
                            dtr[0] = modelField.Content.Split(',')[2].Split('=')[1];
                            // A posted "0" means no second-level choice; the name row's value is
                            // then left unset (DBNull), while the _Id row still gets "0".
                            if (Request.Form[ControlIndex + "Drop2"] != "0")
                            {
                                // Segment 3 chooses where the name is looked up: a column's CnName
                                // for "1", otherwise a dictionary entry's Text.
                                if (modelField.Content.Split(',')[3].Split('=')[1] == "1")
                                    dtr[1] = bllColumn.GetModel(int.Parse(Request.Form[ControlIndex + "Drop2"])).CnName ?? "";
                                else
                                    dtr[1] = bllDictionary.GetModel(int.Parse(Request.Form[ControlIndex + "Drop2"])).Text ?? "";
                            }
                            dtr[2] = "VarChar";
                            dt.Rows.Add(dtr);

                            dtr = dt.NewRow();
                            dtr[0] = modelField.Content.Split(',')[2].Split('=')[1] + "_Id";
                            dtr[1] = Request.Form[ControlIndex + "Drop2"];
                            dtr[2] = "Integer";
                            dt.Rows.Add(dtr);
                            continue;
                        // Writes six rows: Drop1's text and value, then a name and id pair for
                        // Drop2 under segment 2's column name, then a pair for Drop3 under segment
                        // 4's column name.
                        case "sanlink":
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name;
                            dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedItem.Text;
                            dtr[2] = "VarChar";
                            dt.Rows.Add(dtr);

                            dtr = dt.NewRow();
                            dtr[0] = modelField.Name + "_Id";
                            dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedValue;
                            dtr[2] = "Integer";
                            dt.Rows.Add(dtr);

                            dtr = dt.NewRow();
                            dtr[0] = modelField.Content.Split(',')[2].Split('=')[1];
                            if (Request.Form[ControlIndex + "Drop2"] != "0")
                            {
                                if (modelField.Content.Split(',')[3].Split('=')[1] == "1")
                                    dtr[1] = bllColumn.GetModel(int.Parse(Request.Form[ControlIndex + "Drop2"])).CnName ?? "";
                                else
                                    dtr[1] = bllDictionary.GetModel(int.Parse(Request.Form[ControlIndex + "Drop2"])).Text ?? "";
                            }
                            dtr[2] = "VarChar";
                            dt.Rows.Add(dtr);

                            dtr = dt.NewRow();
                            dtr[0] = modelField.Content.Split(',')[2].Split('=')[1] + "_Id";
                            dtr[1] = Request.Form[ControlIndex + "Drop2"];
                            dtr[2] = "Integer";
                            dt.Rows.Add(dtr);


                            // The third level follows the same rule as the second, using segment 4
                            // for the column name and segment 5 for the lookup source.
                            dtr = dt.NewRow();
                            dtr[0] = modelField.Content.Split(',')[4].Split('=')[1];
                            if (Request.Form[ControlIndex + "Drop3"] != "0")
                            {
                                if (modelField.Content.Split(',')[5].Split('=')[1] == "1")
                                    dtr[1] = bllColumn.GetModel(int.Parse(Request.Form[ControlIndex + "Drop3"])).CnName ?? "";
                                else
                                    dtr[1] = bllDictionary.GetModel(int.Parse(Request.Form[ControlIndex + "Drop3"])).Text ?? "";
                            }
                            dtr[2] = "VarChar";
                            dt.Rows.Add(dtr);

                            dtr = dt.NewRow();
                            dtr[0] = modelField.Content.Split(',')[4].Split('=')[1] + "_Id";
                            dtr[1] = Request.Form[ControlIndex + "Drop3"];
                            dtr[2] = "Integer";
                            dt.Rows.Add(dtr);
                            continue;
                        // List box fields write the checked names and their ids as two LongVarChar
                        // rows; the mode comes from Content segment 1.
                        case "listbox":
                            switch (modelField.Content.Split(',')[1].Split('=')[1])
                            {
                                case "1":
                                case "2":
                                    string listValue = string.Empty;
                                    // Ids are joined with pipes on both sides, e.g. ids 4 and 9
                                    // give "|4|9|" and no checks give "|"; names are joined with
                                    // commas.
                                    string listId = "|";
                                    if (((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items.Count > 0)
                                    {
                                        for (int j = 0; j < ((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items.Count; j++)
                                            if (((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items[j].Selected)
                                            {
                                                listId = listId + ((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items[j].Value + "|";
                                                listValue = listValue + ((CheckBoxList)RepField.Items[i].FindControl("CheckBoxList")).Items[j].Text + ",";
                                            }
                                    }
                                    // The trailing comma is removed, so names "A" and "B" give
                                    // "A,B".
                                    if (listValue.EndsWith(","))
                                        listValue = listValue.Substring(0, listValue.Length - 1);
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    dtr[1] = listValue;
                                    dtr[2] = "LongVarChar";
                                    dt.Rows.Add(dtr);

                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name + "_Id";
                                    dtr[1] = listId;
                                    dtr[2] = "LongVarChar";
                                    dt.Rows.Add(dtr);
                                    break;
                                case "3":
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "LongVarChar";
                                    dt.Rows.Add(dtr);

                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name + "_Id";
                                    // Picker ids are wrapped in pipes to match the check box form,
                                    // e.g. "4|9" becomes "|4|9|".
                                    dtr[1] = "|" + ((TextBox)RepField.Items[i].FindControl("txtText_Id")).Text + "|";
                                    dtr[2] = "LongVarChar";
                                    dt.Rows.Add(dtr);
                                    break;
                            }
                            continue;
                        // Table fields store the shown text and its id, with the id tagged Integer
                        // in both modes.
                        case "table":
                            switch (modelField.Content.Split(',')[2].Split('=')[1])
                            {
                                case "1":
                                case "2":
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedItem.Text;
                                    dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);

                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name + "_Id";
                                    dtr[1] = ((DropDownList)RepField.Items[i].FindControl("Drop1")).SelectedValue;
                                    dtr[2] = "Integer";
                                    dt.Rows.Add(dtr);
                                    break;
                                case "3":
                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name;
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText")).Text;
                                    dtr[2] = "VarChar";
                                    dt.Rows.Add(dtr);

                                    dtr = dt.NewRow();
                                    dtr[0] = modelField.Name + "_Id";
                                    dtr[1] = ((TextBox)RepField.Items[i].FindControl("txtText_Id")).Text;
                                    dtr[2] = "Integer";
                                    dt.Rows.Add(dtr);
                                    break;
                            }
                            continue;
                            
                    }

                }
            }
            // Hands the collected rows, the model's table name, the key column "Id" and the InfoId
            // string to BatchUpdateInfoModel.
            bllModel.BatchUpdateInfoModel(modelInfoModel.TableName, dt,"Id", InfoId);
            // Status 1 reports success; the return link uses UrlReferrer attribute-encoded so it
            // stays inside the href quotes.
            D.Common.Function.AdminMsg(1, "<li>成功修改选中记录</li><li><a href='" + HttpUtility.HtmlAttributeEncode(UrlReferrer) + "'>返回信息列表</a></li>");
        }
        else
            D.Common.Function.AdminMsg(0, "<li>没有选中需要更新的字段</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
}
