/*
 * Serves the admin form for adding or editing a site column. Page_Load checks the admin login,
 * reads ColId and ParentId from the query string and, on first load, fills the parent list,
 * file-suffix lists, user groups, insertion targets, admin power groups and the rich-text editors;
 * when ColId is non-zero, GetShow then loads the existing column. Button2_Click validates through
 * CheckExists, copies the form into modelColumn, packs permissions into delimited strings, and
 * calls Add when ColId is 0 or Update otherwise. GetShow unpacks those same strings, so the
 * binding methods must run before it for its selections to find their items.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_column_SetColumn : System.Web.UI.Page, IRequiresSessionState
{

    /// <summary>
    /// Business objects and models are created per page instance. modelSite and modelSiteUser are
    /// replaced in Page_Load, and modelColumn is either filled from the form in Button2_Click or
    /// replaced by the loaded column in GetShow.
    /// </summary>
    private B_Admin bllAdmin = new B_Admin();
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();
    private B_Column bllColumn = new B_Column();
    private M_Column modelColumn = new M_Column();
    private B_SiteUser bllSiteUser = new B_SiteUser();
    private M_SiteUser modelSiteUser = new M_SiteUser();
    private B_Common bllCommon = new B_Common();
    private B_UserGroup bllUserGroup = new B_UserGroup();
    private B_InsertWeb bllInsertWeb = new B_InsertWeb();
    private B_ExpandField bllExpandField = new B_ExpandField();
    private B_PowerGroup bllPowerGroup = new B_PowerGroup();
    /// <summary>
    /// Typed shortcuts to the current request's profile and application instance, taken from
    /// this.Context on each access.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
    protected System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }

    /// <summary>
    /// Both default to 0 and are re-parsed from the query string on every request, postbacks
    /// included. ColId 0 means add mode and any other value means edit mode for that column id.
    /// </summary>
    int ColId = 0; int ParentId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        //基本配置
        bllAdmin.CheckIsLogin("Column");
        // Site and site-user settings are loaded on every request, because FilePostfixBind, the
        // editor switch and the point-name literals all read them.
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            // A non-numeric value such as ColId=abc makes Int32.Parse throw; the empty catch
            // swallows it, so ColId stays 0 and the page behaves as an add form.
            try
            {
                ColId = Int32.Parse(Request.QueryString["ColId"]);
            }
            catch
            {

            }
        }
        // Same pattern as ColId: an unparsable ParentId is ignored and stays 0, which ColumnTree
        // then tries to select in the parent list.
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = Int32.Parse(Request.QueryString["ParentId"]);
            }
            catch
            {

            }
        }
        if (!Page.IsPostBack)
        {
            // Registers the pinyin helper type with AjaxPro so the page's client script can call
            // its Ajax methods; this is done only on the first, non-postback load.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_CHS2PinYin));
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Each literal shows either the site's point name or its point unit beside a
            // point-related field, so the labels follow the site-user settings.
            LitPoint3.Text = modelSiteUser.PointName;
            LitPoint4.Text = modelSiteUser.PointUnit;
            LitPoint5.Text = modelSiteUser.PointName;
            LitPoint6.Text = modelSiteUser.PointName;
            LitPoint7.Text = modelSiteUser.PointUnit;
            LitPoint8.Text = modelSiteUser.PointName;
            // Adds a readonly attribute to both template boxes in the rendered HTML, so the
            // browser does not let them be typed into directly.
            txtColumnTemplate.Attributes.Add("readonly", "");
            txtInfoTemplate.Attributes.Add("readonly", "");
            // Defaults the two generation choices to the site-wide IsHtml value; in edit mode
            // GetShow later overwrites them with the column's own IsCreateInfo and IsCreate.
            CreateInfoPage.SelectedValue = modelSite.IsHtml.ToString();
            IsCreate.SelectedValue = modelSite.IsHtml.ToString();
            // Order matters: these three calls create the list items and repeater rows that
            // GetShow selects and reads below. Calling GetShow first would try to select values in
            // lists that are still empty.
            ColumnTree();
            FilePostfixBind();
            BindAdminGroup();
            //编辑器绑定
            switch (modelSite.Editor)
            {
                // With the fckeditor setting, the plain textbox for field 5 is hidden. Every other
                // editor value leaves it visible.
                case "fckeditor":
                    txtExpandField5.Style.Add("display", "none");
                    break;
                default:
                    break;
            }
            // getEditorHTML returns two parts joined by '☂'. Part 0 (script) is written once to
            // LitJs from the field 5 call, and part 1 (the editor markup) goes to the content
            // literal of each field. For fields 6 and 7 only part 1 is used.
            string tempEditor = D.BLL.B_Common.getEditorHTML("txtExpandField5", "99%", "400px", "user|0");
            LitJs.Text = tempEditor.Split('☂')[0]; LitContent.Text = tempEditor.Split('☂')[1];
            string tempEditor6 = D.BLL.B_Common.getEditorHTML("txtExpandField6", "99%", "400px", "user|0");
            LitContent6.Text = tempEditor6.Split('☂')[1];
            string tempEditor7 = D.BLL.B_Common.getEditorHTML("txtExpandField7", "99%", "400px", "user|0");
            LitContent7.Text = tempEditor7.Split('☂')[1];
            //编辑赋值
            if (ColId != 0)
            {
                // In edit mode the English name is locked and the pinyin button hidden. This is
                // why Button2_Click only checks English-name uniqueness when adding.
                btnPinYin.Visible = false;
                txtEnName.Enabled = false;//英文名不能修改
                GetShow();
            }
        }
    }

    #region 绑定事件
    //栏目分类
    private void ColumnTree()
    {
        // Builds the parent drop-down from GetColumnTree(0), using CnName as text and ColId as
        // value. Items are appended after any declared in the markup.
        DataTable dtColumnTree = new DataTable();
        dtColumnTree = bllColumn.GetColumnTree(0);
        if (dtColumnTree.Rows.Count > 0)
        {
            for (int i = 0; i < dtColumnTree.Rows.Count; i++)
            {
                dropParentId.Items.Add(new ListItem(dtColumnTree.Rows[i]["CnName"].ToString(), dtColumnTree.Rows[i]["ColId"].ToString()));
            }
            // Preselects the query-string ParentId, so a link such as SetColumn.aspx?ParentId=7
            // opens the form with column 7 as parent. This only runs when the tree returned rows.
            dropParentId.SelectedValue = ParentId.ToString();
        }
    }

    //文件后缀
    private void FilePostfixBind()
    {
        string[] FilePostfixItem;
        // FilePostfix is a pipe-separated list; "html|htm|shtml" yields three items in both suffix
        // lists. Split always returns at least one element, so Items[0] below exists whenever
        // FilePostfix is non-null.
        FilePostfixItem = modelSite.FilePostfix.Split('|');
        for (int i = 0; i < FilePostfixItem.Length; i++)
        {
            ColumnExpandName.Items.Add(new ListItem(FilePostfixItem[i].ToString(), FilePostfixItem[i].ToString()));
            InfoExpandName.Items.Add(new ListItem(FilePostfixItem[i].ToString(), FilePostfixItem[i].ToString()));
        }
        // The first suffix is the default for new columns; GetShow replaces the selection for an
        // existing column.
        ColumnExpandName.Items[0].Selected = true;
        InfoExpandName.Items[0].Selected = true;

        // The same user-group table feeds two controls: the read-permission checklist, with
        // GroupName as text and UserGroupId as value, and the RepUserGroup repeater, whose rows
        // carry per-group list/insert/edit checkboxes.
        DataTable dtUserGroup = new DataTable();
        dtUserGroup = bllUserGroup.GetAll();
        if (dtUserGroup.Rows.Count > 0)
        {
            for (int i = 0; i < dtUserGroup.Rows.Count; i++)
            {
                CheckUserGroup.Items.Add(new ListItem(dtUserGroup.Rows[i]["GroupName"].ToString(), dtUserGroup.Rows[i]["UserGroupId"].ToString()));
            }
        }
        RepUserGroup.DataSource = dtUserGroup;
        RepUserGroup.DataBind();

        DataTable dtInsertWeb = new DataTable();
        dtInsertWeb = bllInsertWeb.GetAll();
        for (int i = 0; i < dtInsertWeb.Rows.Count; i++)
        {
            // Each insertion target is shown as "Name(ModelName)" with its Id as value.
            // Button2_Click joins the checked Ids with commas.
            CheckInsertWeb.Items.Add(new ListItem(dtInsertWeb.Rows[i]["Name"].ToString() + "(" + dtInsertWeb.Rows[i]["ModelName"].ToString() + ")", dtInsertWeb.Rows[i]["Id"].ToString()));
        }
    }

    //后台管理员
    private void BindAdminGroup()
    {
        // Binds all power groups to RepAdminGroup. Each row must contain a txtPowerId textbox and
        // CheckList/CheckInsert/CheckEdit checkboxes, which Button2_Click and GetShow look up by
        // id.
        DataTable dtPowerGroup = bllPowerGroup.GetAll();
        RepAdminGroup.DataSource = dtPowerGroup;
        RepAdminGroup.DataBind();
    }

    //提交
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Runs every input check before the model is filled; each failing check calls
        // Function.AdminMsg with code 0 and a back link.
        CheckExists();
        if (ColId == 0)
        {
            // Uniqueness of the trimmed English name is checked only when adding, since edit mode
            // disables the field.
            if (bllColumn.Exists(txtEnName.Text.Trim()))
            {
                Function.AdminMsg(0, "<li>该英文名称已经存在，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        // The parent id comes from the drop-down rather than the query string, so moving a column
        // to another parent happens here on edit.
        modelColumn.ParentId = Int32.Parse(dropParentId.SelectedValue);
        modelColumn.CnName = txtCnName.Text.Trim();
        modelColumn.EnName = txtEnName.Text.Trim();
        modelColumn.IsOut = Boolean.Parse(IsOut.SelectedValue);
        modelColumn.OutURL = txtOutURL.Text.Trim();
        modelColumn.ColumnTemplate = txtColumnTemplate.Text.Trim();
        modelColumn.ColumnExpandName = ColumnExpandName.SelectedValue;
        modelColumn.KeyWords = txtKeyWords.Text.Trim();
        // Description is stored through Function.Encode and shown again through Function.Decode in
        // GetShow. The two calls are a pair and must change together.
        modelColumn.Description = Function.Encode(txtDescription.Text.Trim());
        modelColumn.ColumnSaveDir = Int32.Parse(ColumnSaveDir.SelectedValue);
        // txtOrderId, txtExpandField1 and txtExpandField2 are checked with Function.CheckNumber in
        // CheckExists before these Int32.Parse calls read them.
        modelColumn.OrderId = Int32.Parse(txtOrderId.Text.Trim());
        modelColumn.InfoTemplate = txtInfoTemplate.Text.Trim();
        modelColumn.InfoExpandName = InfoExpandName.SelectedValue;
        modelColumn.InfoSaveDir = Int32.Parse(InfoSaveDir.SelectedValue);
        modelColumn.IsCreateInfo = Boolean.Parse(CreateInfoPage.SelectedValue);
        // AddTime and UpdateTime are both set to the current time here, whether the column is
        // being added or updated.
        modelColumn.AddTime = System.DateTime.Now;
        modelColumn.UpdateTime = System.DateTime.Now;
        modelColumn.Image = txtImage.Text;
        modelColumn.Click = Int32.Parse(txtClick.Text.Trim());
        modelColumn.IsExpandHtml = Boolean.Parse(RadIsExpandHtml.SelectedValue);
        //栏目属性扩展
        modelColumn.IsAddData = Boolean.Parse(IsAddData.SelectedValue);
        modelColumn.IsColumnTemplate = Boolean.Parse(IsColumnTemplate.SelectedValue);
        modelColumn.IsCreate = Boolean.Parse(IsCreate.SelectedValue);
        modelColumn.MobileColumnTemplate = txtMobileColumnTemplate.Text;
        modelColumn.MobileInfoTemplate = txtMobileInfoTemplate.Text;
        modelColumn.WeiXinColumnTemplate = txtWeiXinColumnTemplate.Text;
        modelColumn.WeiXinInfoTemplate = txtWeiXinInfoTemplate.Text;
        // Joins checked insertion-target ids with commas and drops the trailing comma. Checking
        // ids 2 and 5 gives "2,5"; with none checked it stays empty. GetShow wraps the value in
        // commas to match ids exactly.
        string InsertWebId = string.Empty;
        for (int i = 0; i < CheckInsertWeb.Items.Count; i++)
        {
            if (CheckInsertWeb.Items[i].Selected)
            {
                InsertWebId += CheckInsertWeb.Items[i].Value + ",";
            }
        }
        if (InsertWebId.EndsWith(","))
        {
            InsertWebId = InsertWebId.Substring(0, InsertWebId.Length - 1);
        }
        modelColumn.InsertWebId = InsertWebId;
        modelColumn.IsParentExpand = Boolean.Parse(RadioIsParentExpand.SelectedValue);
        //栏目权限
        StringBuilder ColumnParam = new StringBuilder();
        // Charge packs the access and charging settings into one comma-separated key=value string,
        // for example "ReadColumn=1,ReadUserGroup=1-3,ReadInfo=1,DownFile=2,Auditing=0,...".
        // GetShow reads each value back by passing the same key name to GetSplitInfo, so keys must
        // stay spelled alike in both places.
        ColumnParam.Append("ReadColumn=" + RadioReadColumn.SelectedValue);
        // Selected user groups are joined with '-', so groups 1 and 3 give "ReadUserGroup=1-3". If
        // none are checked the key is still written with an empty value. The key is omitted only
        // when there are no user groups at all.
        if (CheckUserGroup.Items.Count > 0)
        {
            ColumnParam.Append(",ReadUserGroup=");
            for (int i = 0; i < CheckUserGroup.Items.Count; i++)
            {
                if (CheckUserGroup.Items[i].Selected)
                {
                    ColumnParam.Append(CheckUserGroup.Items[i].Value + "-");
                }
            }
            // Removes only the trailing '-' left by the loop. When nothing was checked the string
            // ends in '=' and is left alone.
            if (ColumnParam.ToString().EndsWith("-"))
            {
                ColumnParam.Remove(ColumnParam.Length - 1, 1);
            }
        }
        // The radio pairs are stored as 1 for the first option and 2 otherwise, and GetShow maps
        // "1" back to the first button and anything else to the second.
        if (ReadInfo1.Checked) { ColumnParam.Append(",ReadInfo=1"); } else { ColumnParam.Append(",ReadInfo=2"); }
        if (DownFile1.Checked) { ColumnParam.Append(",DownFile=1"); } else { ColumnParam.Append(",DownFile=2"); }
        ColumnParam.Append(",Auditing=" + RadAuditing.SelectedValue);
        ColumnParam.Append(",ConsumePoint=" + txtConsumePoint.Text.Trim());
        ColumnParam.Append(",FileConsumePoint=" + txtFileConsumePoint.Text.Trim());
        // The first checked option among RefrainCharge1 to 6 decides the stored number; with none
        // checked, 0 is stored. GetShow has no case for 0, so it leaves all six unchecked.
        if (RefrainCharge1.Checked) { ColumnParam.Append(",RefrainCharge=1"); }
        else if (RefrainCharge2.Checked) { ColumnParam.Append(",RefrainCharge=2"); }
        else if (RefrainCharge3.Checked) { ColumnParam.Append(",RefrainCharge=3"); }
        else if (RefrainCharge4.Checked) { ColumnParam.Append(",RefrainCharge=4"); }
        else if (RefrainCharge5.Checked) { ColumnParam.Append(",RefrainCharge=5"); }
        else if (RefrainCharge6.Checked) { ColumnParam.Append(",RefrainCharge=6"); }
        else { ColumnParam.Append(",RefrainCharge=0"); }
        ColumnParam.Append(",RefrainChargeHour=" + txtRefrainChargeHour.Text.Trim());
        ColumnParam.Append(",RefrainChargeNum=" + txtRefrainChargeNum.Text.Trim());
        ColumnParam.Append(",PointProportion=" + txtPointProportion.Text.Trim());
        // Same 1–6 encoding as RefrainCharge, applied to the file-download charging options.
        if (FileRefrainCharge1.Checked) { ColumnParam.Append(",FileRefrainCharge=1"); }
        else if (FileRefrainCharge2.Checked) { ColumnParam.Append(",FileRefrainCharge=2"); }
        else if (FileRefrainCharge3.Checked) { ColumnParam.Append(",FileRefrainCharge=3"); }
        else if (FileRefrainCharge4.Checked) { ColumnParam.Append(",FileRefrainCharge=4"); }
        else if (FileRefrainCharge5.Checked) { ColumnParam.Append(",FileRefrainCharge=5"); }
        else if (FileRefrainCharge6.Checked) { ColumnParam.Append(",FileRefrainCharge=6"); }
        else { ColumnParam.Append(",FileRefrainCharge=0"); }
        ColumnParam.Append(",FileRefrainChargeHour=" + txtFileRefrainChargeHour.Text.Trim());
        ColumnParam.Append(",FileRefrainChargeNum=" + txtFileRefrainChargeNum.Text.Trim());
        ColumnParam.Append(",FilePointProportion=" + txtFilePointProportion.Text.Trim());
        ColumnParam.Append(",IPLimit=" + RadioIpLimit.SelectedValue);
        // The custom save directory goes through Function.UrlEncode before it joins the delimited
        // string, and GetShow reverses it with Function.UrlDecode.
        ColumnParam.Append(",DiyInfoSaveDir=" + Function.UrlEncode(txtDiyInfoSaveDir.Text));
        modelColumn.Charge = ColumnParam.ToString();
        //扩展字段
        modelColumn.ExpandField1 = Int32.Parse(txtExpandField1.Text.Trim());
        modelColumn.ExpandField2 = Int32.Parse(txtExpandField2.Text.Trim());
        modelColumn.ExpandField3 = Function.Encode(txtExpandField3.Text);
        modelColumn.ExpandField4 = Function.Encode(txtExpandField4.Text);
        modelColumn.ExpandField5 = Function.HtmlEncode(txtExpandField5.Text);
        modelColumn.ExpandField6 = Function.HtmlEncode(txtExpandField6.Text);
        modelColumn.ExpandField7 = Function.HtmlEncode(txtExpandField7.Text);
        modelColumn.ExpandField8 = Function.Encode(txtExpandField8.Text);
        modelColumn.ExpandField9 = Function.Encode(txtExpandField9.Text);
        modelColumn.ExpandField10 = Function.Encode(txtExpandField10.Text);
        //会员栏目列表权限管理
        string UserParam = string.Empty;
        // Builds one entry per user group as "groupId=list|insert|edit", each flag 1 or 0, joined
        // by commas. Group 3 with list and edit checked and group 5 with nothing checked give
        // "3=1|0|1,5=0|0|0". The id is read from the hidden txtUserGroupId textbox in each
        // repeater row.
        for (int i = 0; i < RepUserGroup.Items.Count; i++)
        {
            int tempUserGroupId = int.Parse(((TextBox)RepUserGroup.Items[i].FindControl("txtUserGroupId")).Text);
            string tempList = "0";
            if (((CheckBox)RepUserGroup.Items[i].FindControl("CheckList")).Checked)
            {
                tempList = "1";
            }
            string tempInsert = "0";
            if (((CheckBox)RepUserGroup.Items[i].FindControl("CheckInsert")).Checked)
            {
                tempInsert = "1";
            }
            string tempEdit = "0";
            if (((CheckBox)RepUserGroup.Items[i].FindControl("CheckEdit")).Checked)
            {
                tempEdit = "1";
            }
            UserParam += tempUserGroupId + "=" + tempList + "|" + tempInsert + "|" + tempEdit + ",";
        }
        if (UserParam.EndsWith(","))
        {
            UserParam = UserParam.Substring(0, UserParam.Length - 1);
        }

        //后台权限管理
        string AdminParam = string.Empty;
        // Uses the same "id=list|insert|edit" layout as UserParam, but keyed by power-group id
        // from txtPowerId. GetShow decodes both strings with getColumnAddData.
        for (int i = 0; i < RepAdminGroup.Items.Count; i++)
        {
            int tempPowerId = int.Parse(((TextBox)RepAdminGroup.Items[i].FindControl("txtPowerId")).Text);
            string tempList = "0";
            if (((CheckBox)RepAdminGroup.Items[i].FindControl("CheckList")).Checked)
            {
                tempList = "1";
            }
            string tempInsert = "0";
            if (((CheckBox)RepAdminGroup.Items[i].FindControl("CheckInsert")).Checked)
            {
                tempInsert = "1";
            }
            string tempEdit = "0";
            if (((CheckBox)RepAdminGroup.Items[i].FindControl("CheckEdit")).Checked)
            {
                tempEdit = "1";
            }
            AdminParam += tempPowerId + "=" + tempList + "|" + tempInsert + "|" + tempEdit + ",";
        }
        if (AdminParam.EndsWith(","))
        {
            AdminParam = AdminParam.Substring(0, AdminParam.Length - 1);
        }

        modelColumn.UserAddData = UserParam;
        modelColumn.AdminAddData = AdminParam;
        if (ColId == 0)
        {
            // Add returns the new column id, which is stored in ColId so the success links can
            // offer editing it and adding a child under it.
            ColId = bllColumn.Add(modelColumn);
            Function.AdminMsg(1, "<li>成功添加栏目</li><li><a href='column/SetColumn.aspx'>添加顶级栏目</a> <a href='column/SetColumn.aspx?ParentId=" + dropParentId.SelectedValue + "'>添加同级栏目</a> <a href='column/SetColumn.aspx?ParentId=" + ColId + "'>添加下级栏目</a></li><li><a href='column/SetColumn.aspx?ColId=" + ColId + "'>修改栏目</a> <a href='column/columnlist.aspx'>返回栏目列表</a> <a href='column/columnlist.aspx?ParentId=" + dropParentId.SelectedValue + "'>返回同级列表</a></li>");
        }
        else
        {
            // The id comes from the query string, so Update targets the column that was loaded for
            // editing. In the message below, "same-level list" uses the query-string ParentId
            // rather than the newly chosen parent.
            modelColumn.ColId = ColId;
            bllColumn.Update(modelColumn);
            Function.AdminMsg(1, "<li>成功修改栏目</li><li><a href='column/SetColumn.aspx'>添加顶级栏目</a> <a href='column/SetColumn.aspx?ParentId=" + dropParentId.SelectedValue + "'>添加同级栏目</a> <a href='column/SetColumn.aspx?ParentId=" + ColId + "'>添加下级栏目</a></li><li><a href='column/SetColumn.aspx?ColId=" + ColId + "'>修改栏目</a> <a href='column/columnlist.aspx'>返回顶级列表</a> <a href='column/columnlist.aspx?ParentId=" + ParentId + "'>返回同级列表</a></li>");
        }
    }

    //检测信息
    private void CheckExists()
    {
        // Each check calls Function.AdminMsg with code 0 and a back link when it fails; the checks
        // run in this order, from names to parent to templates to numbers.
        if (txtCnName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入栏目中文名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtEnName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入栏目英文名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (ColId != 0)
        {
            // Rejects choosing the column as its own parent; this only applies when editing, since
            // a new column has no id yet.
            if (ColId == int.Parse(dropParentId.SelectedValue))
            {
                Function.AdminMsg(0, "<li>本栏目不能属于本栏目分类</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            // GetList(ColId, true) gives the rows checked here. The view is filtered to the chosen
            // parent's ColId, and any match means the chosen parent is one of those rows, so the
            // move is refused.
            DataTable dtList = new DataTable();
            dtList = bllColumn.GetList(ColId, true);
            DataView dv = new DataView(dtList);
            dv.RowFilter = "ColId=" + dropParentId.SelectedValue;
            if (dv.Count > 0)
            {
                Function.AdminMsg(0, "<li>本栏目不能属于下级栏目分类</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        if (IsOut.SelectedValue == "False")
        {
            if (txtOutURL.Text.Trim().Length == 0)
            {
                Function.AdminMsg(0, "<li>请输入外部栏目地址</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        // A column template is required only when IsColumnTemplate is false, which matches GetShow
        // hiding the template rows when it is true.
        if (IsColumnTemplate.SelectedValue.ToLower() == "false")
        {
            if (txtColumnTemplate.Text.Trim().Length == 0)
            {
                Function.AdminMsg(0, "<li>请选择栏目模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        // The three fields that Button2_Click later reads with Int32.Parse are checked here with
        // Function.CheckNumber.
        if (!Function.CheckNumber(txtOrderId.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>排序值只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
        if (!Function.CheckNumber(txtExpandField1.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>扩展字段一只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
        if (!Function.CheckNumber(txtExpandField2.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>扩展字段二只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        }
    }

    //赋值
    private void GetShow()
    {
        // The column cache is cleared before GetModel, so the form is filled after that cache
        // reset rather than before it.
        bllColumn.ClearCache();
        modelColumn = bllColumn.GetModel(ColId);
        // Setting SelectedValue here relies on ColumnTree, FilePostfixBind and BindAdminGroup
        // having already added the items.
        dropParentId.SelectedValue = modelColumn.ParentId.ToString();
        txtCnName.Text = modelColumn.CnName;
        txtEnName.Text = modelColumn.EnName;
        IsOut.SelectedValue = modelColumn.IsOut.ToString();
        txtOutURL.Text = modelColumn.OutURL;
        txtColumnTemplate.Text = modelColumn.ColumnTemplate;
        ColumnExpandName.SelectedValue = modelColumn.ColumnExpandName;
        txtKeyWords.Text = modelColumn.KeyWords;
        txtDescription.Text = Function.Decode(modelColumn.Description);
        ColumnSaveDir.SelectedValue = modelColumn.ColumnSaveDir.ToString();
        txtOrderId.Text = modelColumn.OrderId.ToString();
        txtImage.Text = modelColumn.Image;
        if (!modelColumn.IsOut)
        {
            // An empty display style is added to the OurUrl element when IsOut is false.
            OurUrl.Attributes.Add("style", "display:");
        }
        txtInfoTemplate.Text = modelColumn.InfoTemplate;
        InfoExpandName.SelectedValue = modelColumn.InfoExpandName;
        InfoSaveDir.SelectedValue = modelColumn.InfoSaveDir.ToString();
        CreateInfoPage.SelectedValue = modelColumn.IsCreateInfo.ToString();
        IsCreate.SelectedValue = modelColumn.IsCreate.ToString();
        string Charge = modelColumn.Charge;
        // Each GetSplitInfo call reads one key from the packed Charge string written by
        // Button2_Click, with the same key names.
        RadioReadColumn.SelectedValue = bllCommon.GetSplitInfo("ReadColumn", 0, Charge);
        if (CheckUserGroup.Items.Count > 0)
        {
            // Wrapping in '-' makes "1-3" into "-1-3-", so searching for "-1-" matches group 1 but
            // not 13 or 21, and the first and last ids match like the rest.
            string ReadUserGroup = "-" + bllCommon.GetSplitInfo("ReadUserGroup", 0, Charge) + "-";
            for (int i = 0; i < CheckUserGroup.Items.Count; i++)
            {
                if (ReadUserGroup.IndexOf("-" + CheckUserGroup.Items[i].Value + "-") != -1)
                {
                    CheckUserGroup.Items[i].Selected = true;
                }
            }
        }
        if (bllCommon.GetSplitInfo("ReadInfo", 0, Charge) == "1") { ReadInfo1.Checked = true; } else { ReadInfo2.Checked = true; }
        if (bllCommon.GetSplitInfo("DownFile", 0, Charge) == "1") { DownFile1.Checked = true; } else { DownFile2.Checked = true; }
        RadAuditing.SelectedValue = bllCommon.GetSplitInfo("Auditing", 0, Charge);
        txtConsumePoint.Text = bllCommon.GetSplitInfo("ConsumePoint", 0, Charge);
        txtFileConsumePoint.Text = bllCommon.GetSplitInfo("FileConsumePoint", 0, Charge);
        txtDiyInfoSaveDir.Text = Function.UrlDecode(bllCommon.GetSplitInfo("DiyInfoSaveDir", 0, Charge));
        // Stored values 1 to 6 check the matching radio button. Any other value, including the 0
        // written when none was chosen, leaves all six unchecked.
        switch (bllCommon.GetSplitInfo("RefrainCharge", 0, Charge))
        {
            case "1": RefrainCharge1.Checked = true; break;
            case "2": RefrainCharge2.Checked = true; break;
            case "3": RefrainCharge3.Checked = true; break;
            case "4": RefrainCharge4.Checked = true; break;
            case "5": RefrainCharge5.Checked = true; break;
            case "6": RefrainCharge6.Checked = true; break;
        }
        txtRefrainChargeHour.Text = bllCommon.GetSplitInfo("RefrainChargeHour", 0, Charge);
        txtRefrainChargeNum.Text = bllCommon.GetSplitInfo("RefrainChargeNum", 0, Charge);
        txtPointProportion.Text = bllCommon.GetSplitInfo("PointProportion", 0, Charge);
        switch (bllCommon.GetSplitInfo("FileRefrainCharge", 0, Charge))
        {
            case "1": FileRefrainCharge1.Checked = true; break;
            case "2": FileRefrainCharge2.Checked = true; break;
            case "3": FileRefrainCharge3.Checked = true; break;
            case "4": FileRefrainCharge4.Checked = true; break;
            case "5": FileRefrainCharge5.Checked = true; break;
            case "6": FileRefrainCharge6.Checked = true; break;
        }
        txtFileRefrainChargeHour.Text = bllCommon.GetSplitInfo("FileRefrainChargeHour", 0, Charge);
        txtFileRefrainChargeNum.Text = bllCommon.GetSplitInfo("FileRefrainChargeNum", 0, Charge);
        txtFilePointProportion.Text = bllCommon.GetSplitInfo("FilePointProportion", 0, Charge);
        RadioIpLimit.SelectedValue = bllCommon.GetSplitInfo("IPLimit", 0, Charge);
        txtExpandField1.Text = modelColumn.ExpandField1.ToString();
        txtExpandField2.Text = modelColumn.ExpandField2.ToString();
        txtExpandField3.Text = Function.Decode(modelColumn.ExpandField3);
        txtExpandField4.Text = Function.Decode(modelColumn.ExpandField4);
        txtExpandField5.Text = Function.HtmlDecode(modelColumn.ExpandField5);
        txtExpandField6.Text = Function.HtmlDecode(modelColumn.ExpandField6);
        txtExpandField7.Text = Function.HtmlDecode(modelColumn.ExpandField7);
        txtExpandField8.Text = Function.Decode(modelColumn.ExpandField8);
        txtExpandField9.Text = Function.Decode(modelColumn.ExpandField9);
        txtExpandField10.Text = Function.Decode(modelColumn.ExpandField10);
        txtClick.Text = modelColumn.Click.ToString();
        IsAddData.SelectedValue = modelColumn.IsAddData.ToString();
        txtMobileColumnTemplate.Text = modelColumn.MobileColumnTemplate;
        txtMobileInfoTemplate.Text = modelColumn.MobileInfoTemplate;
        txtWeiXinColumnTemplate.Text = modelColumn.WeiXinColumnTemplate;
        txtWeiXinInfoTemplate.Text = modelColumn.WeiXinInfoTemplate;
        RadIsExpandHtml.SelectedValue = modelColumn.IsExpandHtml.ToString();
        // When IsExpandHtml is on, the parent-expand row is shown, and the insertion-target row is
        // shown only if the column does not inherit its parent's setting. When it is off, both
        // rows are hidden.
        if (modelColumn.IsExpandHtml)
        {
            ParentExpand.Attributes.Add("style", "");
            if (!modelColumn.IsParentExpand)
            {
                InsertWeb.Attributes.Add("style", "");
            }
        }
        else
        {
            ParentExpand.Attributes.Add("style", "display:none");
            InsertWeb.Attributes.Add("style", "display:none");
        }
        // Wrapping "2,5" into ",2,5," lets ",2," match only the whole id 2, not 12 or 25.
        string _InsertWebId = "," + modelColumn.InsertWebId + ",";
        for (int i = 0; i < CheckInsertWeb.Items.Count; i++)
        {
            if (_InsertWebId.IndexOf("," + CheckInsertWeb.Items[i].Value + ",") != -1)
            {
                CheckInsertWeb.Items[i].Selected = true;
            }
        }
        RadioIsParentExpand.SelectedValue = modelColumn.IsParentExpand.ToString();
        IsColumnTemplate.SelectedValue = modelColumn.IsColumnTemplate.ToString();
        // With IsColumnTemplate true, all four template rows are hidden.
        if (modelColumn.IsColumnTemplate)
        {
            ShowColumnTemplate.Attributes.Add("style", "display:none");
            ShowInfoTemplate.Attributes.Add("style", "display:none");
            ShowColumnTemplate1.Attributes.Add("style", "display:none");
            ShowInfoTemplate1.Attributes.Add("style", "display:none");
        }
        //会员栏目列表权限管理
        string UserParam = modelColumn.UserAddData; if (UserParam.Length > 0)
        {
            for (int i = 0; i < RepUserGroup.Items.Count; i++)
            {
                int tempUserGroupId = int.Parse(((TextBox)RepUserGroup.Items[i].FindControl("txtUserGroupId")).Text);
                ((CheckBox)RepUserGroup.Items[i].FindControl("CheckList")).Checked = bllColumn.getColumnAddData(UserParam, tempUserGroupId, "list");
                ((CheckBox)RepUserGroup.Items[i].FindControl("CheckInsert")).Checked = bllColumn.getColumnAddData(UserParam, tempUserGroupId, "insert");
                ((CheckBox)RepUserGroup.Items[i].FindControl("CheckEdit")).Checked = bllColumn.getColumnAddData(UserParam, tempUserGroupId, "edit");
            }
        }

        //后台权限管理
        string AdminParam = modelColumn.AdminAddData; if (AdminParam.Length > 0)
        {
            for (int i = 0; i < RepAdminGroup.Items.Count; i++)
            {
                int tempPowerId = int.Parse(((TextBox)RepAdminGroup.Items[i].FindControl("txtPowerId")).Text);
                ((CheckBox)RepAdminGroup.Items[i].FindControl("CheckList")).Checked = bllColumn.getColumnAddData(AdminParam, tempPowerId, "list");
                ((CheckBox)RepAdminGroup.Items[i].FindControl("CheckInsert")).Checked = bllColumn.getColumnAddData(AdminParam, tempPowerId, "insert");
                ((CheckBox)RepAdminGroup.Items[i].FindControl("CheckEdit")).Checked = bllColumn.getColumnAddData(AdminParam, tempPowerId, "edit");
            }
        }
    }
    #endregion
}
