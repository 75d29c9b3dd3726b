/*
 * Creates or edits one record of the D_U_Recruitment info table from an admin page. Page_Load
 * checks the logged-in admin, reads Id and ColId from the query string, loads the model settings
 * and checks column and model-group permissions. On the first request it fills the dropdowns from
 * dictionary lists and, when editing, copies the stored row into the controls through GetShow.
 * Button1_Click validates through Exists, merges control values with the stored row's bookkeeping
 * columns into a name/value/type table, and passes it to bllModel for insert or update before
 * regenerating output with bllAutoCreate. Id, RowInfo, modelInfoModel, DownFilePicPath and
 * UrlReferrer are set in Page_Load and read by the click handler, so that load step must run first
 * on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;

public partial class Garvanex_aspx_admin_Set_Recruitment : System.Web.UI.Page
{
    private D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();
    private D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord();
    private D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    private D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    private D.BLL.B_Tag bllTag = new D.BLL.B_Tag();
    private D.Model.M_Tag modelTag = new D.Model.M_Tag();
    private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    private D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    private D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
    private D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    private D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    private D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
    private D.BLL.B_AutoCreate bllAutoCreate = new D.BLL.B_AutoCreate();
    private D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();
    private D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
    private D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();
    private D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();
    private D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();
    /// <summary>
    /// Set only when the stored row belongs to a column or a ColId is supplied, and null otherwise,
    /// so code that reads it must sit behind one of those two checks.
    /// </summary>
    private D.Model.M_Column modelColumn;

    /// <summary>
    /// Copied from the model's UploadPath in Page_Load and passed to Path2ModelPicPath for the four
    /// rich-text fields on save.
    /// </summary>
    private string DownFilePicPath = "";
    /// <summary>
    /// Holds the decoded return address. It is replaced with the model's list page when null and is
    /// filtered through GetLocalReferrer before it appears in a link.
    /// </summary>
    private string UrlReferrer = "";
    /// <summary>
    /// Zero means insert mode and any other value means edit mode; nearly every branch on the page
    /// and in the click handler switches on it.
    /// </summary>
    private int Id = 0;
    private int ColId = 0;
    /// <summary>
    /// Starts as the admin's group id and becomes the admin's own PowerId when custom power is set;
    /// it is used for the model-level permission checks.
    /// </summary>
    private int PowerId = 0;
    /// <summary>
    /// The stored record in edit mode, read by GetShow and by the click handler to keep owner, IP,
    /// time and click values unchanged.
    /// </summary>
    private DataRow RowInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check comes before GetLoginModel, because everything after it relies on the
        // admin model that call returns.
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        // Custom power replaces the group id for model permissions, but the column checks further
        // down still pass modelAdmin.GroupId.
        if (modelAdmin.IsCustomPower == true)
        {
            PowerId = modelAdmin.PowerId;
        }

        // UrlReferrer is kept as decoded here; the later null checks and GetLocalReferrer decide
        // what it becomes.
        UrlReferrer = Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // A value that does not parse is ignored and Id stays 0, so a query like Id=abc opens
            // the page in insert mode.
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            // Parsed the same way as Id, so a non-numeric ColId leaves 0 and skips the column
            // branch.
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch
            {
            }
        }

        // Settings are looked up by table name; their UploadPath feeds both DownFilePicPath and
        // the upload hint written to FilePicPath.
        modelInfoModel = bllInfoModel.GetModel("D_U_Recruitment");
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        DownFilePicPath = modelInfoModel.UploadPath;

        //编辑信息
        if (Id != 0)
        {
            // The record is fetched by its Id column; a null result is reported through the admin
            // message with a back link.
            RowInfo = bllInfo.GetInfo("D_U_Recruitment", "Id", Id);
            if (RowInfo == null)
            {
                Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }

            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }

            // When the row is linked to a column, the column's AdminAddData rule is checked
            // against the admin's group for the "edit" action.
            if (bllCreate.CheckColumn(RowInfo, "Col") == true)
            {
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                if (bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit") == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        //信息录入、编辑
        if (ColId != 0)
        {
            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }

            modelColumn = bllColumn.GetModel(ColId);
            //信息录入
            if (Id == 0)
            {
                if (bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert") == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }

        // Lists and defaults are built only on the first request; postbacks rely on the controls'
        // own state, so rebuilding here would add duplicate items.
        if (!Page.IsPostBack)
        {
            // Registers the two BLL types with AjaxPro so the page's client script can call their
            // AJAX methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));

            // The stylesheet and go-button image both come from the skin folder named by
            // Function.GetCssName.
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            if (Id == 0)
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                // Insert mode asks GetModelPower with action code 1 and edit mode with 2, each
                // paired with its own denial message.
                if (bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1) == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2) == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "编辑信息";
            }
            // Writes the upload path and size as one pipe-separated string, so a path of /up/ with
            // size 2048 becomes "/up/|2048".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;

            // The job box is read-only; its value is set through the dictionary picker dialog,
            // which is given ObriLin_Job as its target control, single selection and a starting
            // dictionary id.
            ObriLin_Job.Attributes.Add("readonly", "");
            ObriLin_Job.Attributes.Add("onclick", "WinOpenLhgDialog('选择工作职位','/common/SelectDictionary.aspx?ControlId=ObriLin_Job&SelectType=radio&StartId=3908',550,500,'" + Function.GetCssName() + "')");

            // Each dictionary list fills a dropdown with Text as label and Value as value, and the
            // first item is preselected so a value is posted even if untouched. An empty list
            // leaves the dropdown empty, and the click handler's try blocks then keep "0" and an
            // empty label.
            DataTable dtDictionary = new DataTable();
            dtDictionary = bllDictionary.GetList(1);
            if (dtDictionary.Rows.Count > 0)
            {
                for (int i = 0; i < dtDictionary.Rows.Count; i++)
                {
                    ObriLin_Sex.Items.Add(new ListItem(dtDictionary.Rows[i]["Text"].ToString(), dtDictionary.Rows[i]["Value"].ToString()));
                }
                ObriLin_Sex.Items[0].Selected = true;
            }
            dtDictionary.Dispose();
            dtDictionary.Clear();

            DataTable dtDictionary_ObriLin_Degree = new DataTable();
            dtDictionary_ObriLin_Degree = bllDictionary.GetList(4604);
            if (dtDictionary_ObriLin_Degree.Rows.Count > 0)
            {
                for (int i = 0; i < dtDictionary_ObriLin_Degree.Rows.Count; i++)
                {
                    ObriLin_Degree.Items.Add(new ListItem(dtDictionary_ObriLin_Degree.Rows[i]["Text"].ToString(), dtDictionary_ObriLin_Degree.Rows[i]["Value"].ToString()));
                }
                ObriLin_Degree.Items[0].Selected = true;
            }
            dtDictionary_ObriLin_Degree.Dispose();
            dtDictionary_ObriLin_Degree.Clear();

            DataTable dtDictionary_ObriLin_WorkType = new DataTable();
            dtDictionary_ObriLin_WorkType = bllDictionary.GetList(3864);
            if (dtDictionary_ObriLin_WorkType.Rows.Count > 0)
            {
                for (int i = 0; i < dtDictionary_ObriLin_WorkType.Rows.Count; i++)
                {
                    ObriLin_WorkType.Items.Add(new ListItem(dtDictionary_ObriLin_WorkType.Rows[i]["Text"].ToString(), dtDictionary_ObriLin_WorkType.Rows[i]["Value"].ToString()));
                }
                ObriLin_WorkType.Items[0].Selected = true;
            }
            dtDictionary_ObriLin_WorkType.Dispose();
            dtDictionary_ObriLin_WorkType.Clear();

            DataTable dtDictionary_ObriLin_Salary = new DataTable();
            dtDictionary_ObriLin_Salary = bllDictionary.GetList(4571);
            if (dtDictionary_ObriLin_Salary.Rows.Count > 0)
            {
                for (int i = 0; i < dtDictionary_ObriLin_Salary.Rows.Count; i++)
                {
                    ObriLin_Salary.Items.Add(new ListItem(dtDictionary_ObriLin_Salary.Rows[i]["Text"].ToString(), dtDictionary_ObriLin_Salary.Rows[i]["Value"].ToString()));
                }
                ObriLin_Salary.Items[0].Selected = true;
            }
            dtDictionary_ObriLin_Salary.Dispose();
            dtDictionary_ObriLin_Salary.Clear();

            // Unlike the lists above, the province list uses the dictionary Id as item value.
            // GetShow passes that id to GetList to load the cities, and the click handler looks
            // city and area labels up with GetModel by id.
            DataTable dtDictionary_ObriLin_WorkProvince;
            dtDictionary_ObriLin_WorkProvince = bllDictionary.GetList(10);
            if (dtDictionary_ObriLin_WorkProvince.Rows.Count > 0)
            {
                for (int i = 0; i < dtDictionary_ObriLin_WorkProvince.Rows.Count; i++)
                {
                    ObriLin_WorkProvince.Items.Add(new ListItem(dtDictionary_ObriLin_WorkProvince.Rows[i]["Text"].ToString(), dtDictionary_ObriLin_WorkProvince.Rows[i]["Id"].ToString()));
                }
                ObriLin_WorkProvince.Items[0].Selected = true;
            }
            dtDictionary_ObriLin_WorkProvince.Dispose();
            dtDictionary_ObriLin_WorkProvince.Clear();

            // Defaults the deadline to today as yyyy-MM-dd; AddDays(0) leaves the date unchanged,
            // and GetShow overwrites it in edit mode.
            ObriLin_DeadlineTime.Text = DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");
            // GetShow runs after the lists are filled, because it selects stored values by
            // SelectedValue, which must match items already present.
            if (Id != 0)
            {
                GetShow();
            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validation runs before any value is read or saved.
        Exists();
        // A new record stores this page name; an edited one keeps whatever InsertWeb value it
        // already had.
        string InsertWeb = "set_Recruitment.aspx";
        if (Id != 0)
        {
            InsertWeb = RowInfo["InsertWeb"].ToString();
        }
        // In edit mode the stored owner id is kept, and an unparseable stored value leaves "0". In
        // insert mode it comes from the ObriLinUser cookie, with "0" when there is no cookie.
        string ObriLin_UserId = "0";
        if (Id != 0)
        {
            try
            {
                int UserId = int.Parse(RowInfo["UserId"].ToString());
                ObriLin_UserId = UserId.ToString();
            }
            catch
            {
            }
        }
        else
        {
            if (Request.Cookies["ObriLinUser"] != null)
            {
                ObriLin_UserId = Request.Cookies["ObriLinUser"]["UserId"];
            }
        }
        string ObriLin_UserName = "";
        if (Id != 0)
        {
            ObriLin_UserName = RowInfo["UserName"].ToString();
        }
        else
        {
            if (Request.Cookies["ObriLinUser"] != null)
            {
                // The cookie's user name is DES-decrypted first and then URL-decoded.
                ObriLin_UserName = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["UserName"]));
            }
        }
        string ObriLin_AdminId = "0";
        if (Id != 0)
        {
            try
            {
                int AdminId = int.Parse(RowInfo["AdminId"].ToString());
                ObriLin_AdminId = AdminId.ToString();
            }
            catch
            {
            }
        }
        else
        {
            // The admin id and name follow the same keep-or-cookie pattern, but use the
            // ObriLinAdmin cookie.
            if (Request.Cookies["ObriLinAdmin"] != null)
            {
                ObriLin_AdminId = Request.Cookies["ObriLinAdmin"]["AdminId"];
            }
        }
        string ObriLin_AdminName = "";
        if (Id != 0)
        {
            ObriLin_AdminName = RowInfo["AdminName"].ToString();
        }
        else
        {
            if (Request.Cookies["ObriLinAdmin"] != null)
            {
                ObriLin_AdminName = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"]));
            }
        }
        // The current client IP is recorded only for new records; edits keep the stored one.
        string ObriLin_Ip = Function.GetIp();
        if (Id != 0)
        {
            ObriLin_Ip = RowInfo["Ip"].ToString();
        }
        DateTime Time = DateTime.Now;
        // AddTime is now for inserts and the stored value for edits, while UpdateTime just below
        // is set to now on every save.
        string ObriLin_AddTime = Time.AddDays(0).ToString();
        if (Id != 0)
        {
            ObriLin_AddTime = RowInfo["AddTime"].ToString();
        }
        DateTime Time2 = DateTime.Now;
        string ObriLin_UpdateTime = Time2.ToString();
        // The click counter starts at "0" and is carried over unchanged on edit.
        string ObriLin_Click = "0";
        if (Id != 0)
        {
            ObriLin_Click = RowInfo["Click"].ToString();
        }
        // Free-text fields go through Function.Encode here and Function.Decode in GetShow, so the
        // two must stay paired. Job, Job_Id and DeadlineTime skip both steps.
        string ObriLin_Name = Function.Encode(this.ObriLin_Name.Text.Trim());
        string ObriLin_Job_Id = "0";
        string ObriLin_Job = string.Empty;
        try
        {
            // Job_Id is read as entered, with "0" kept if reading the control throws.
            ObriLin_Job_Id = this.ObriLin_Job_Id.Text;
        }
        catch
        {
        }
        ObriLin_Job = this.ObriLin_Job.Text;
        string ObriLin_EmpCount = Function.Encode(this.ObriLin_EmpCount.Text.Trim());
        string ObriLin_Sex_Id = "0";
        string ObriLin_Sex = string.Empty;
        try
        {
            ObriLin_Sex_Id = this.ObriLin_Sex.SelectedValue;
            // Tree-drawing characters ┣ and ┃ are stripped from the selected label so only the
            // plain text is stored. A missing selection throws inside the try, leaving "0" and an
            // empty label.
            ObriLin_Sex = this.ObriLin_Sex.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch
        {
        }
        string ObriLin_Age1 = Function.Encode(this.ObriLin_Age1.Text.Trim());
        string ObriLin_Age2 = Function.Encode(this.ObriLin_Age2.Text.Trim());
        string ObriLin_Degree_Id = "0";
        string ObriLin_Degree = string.Empty;
        try
        {
            ObriLin_Degree_Id = this.ObriLin_Degree.SelectedValue;
            ObriLin_Degree = this.ObriLin_Degree.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch
        {
        }
        string ObriLin_WorkYear = Function.Encode(this.ObriLin_WorkYear.Text.Trim());
        string ObriLin_WorkType_Id = "0";
        string ObriLin_WorkType = string.Empty;
        try
        {
            ObriLin_WorkType_Id = this.ObriLin_WorkType.SelectedValue;
            ObriLin_WorkType = this.ObriLin_WorkType.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch
        {
        }
        string ObriLin_Salary_Id = "0";
        string ObriLin_Salary = string.Empty;
        try
        {
            ObriLin_Salary_Id = this.ObriLin_Salary.SelectedValue;
            ObriLin_Salary = this.ObriLin_Salary.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch
        {
        }
        // The province label and id are read from the control without a try block; the id is the
        // dictionary Id set when the list was built.
        string ObriLin_WorkProvince = this.ObriLin_WorkProvince.SelectedItem.Text;
        string ObriLin_WorkProvince_Id = this.ObriLin_WorkProvince.SelectedValue;
        // City and area come from the raw form post rather than from the controls, because in
        // insert mode the server never fills those lists. "0" means nothing was chosen and leaves
        // the label empty; otherwise the label is fetched by id, so a posted 37 stores
        // bllDictionary.GetModel(37).Text.
        string ObriLin_WorkCity_Id = Request.Form["ObriLin_WorkCity"];
        string ObriLin_WorkCity = string.Empty;
        if (ObriLin_WorkCity_Id != "0")
        {
            ObriLin_WorkCity = bllDictionary.GetModel(int.Parse(ObriLin_WorkCity_Id)).Text;
        }
        string ObriLin_WorkArea_Id = Request.Form["ObriLin_WorkArea"];
        string ObriLin_WorkArea = string.Empty;
        if (ObriLin_WorkArea_Id != "0")
        {
            ObriLin_WorkArea = bllDictionary.GetModel(int.Parse(ObriLin_WorkArea_Id)).Text;
        }
        string ObriLin_DeadlineTime = this.ObriLin_DeadlineTime.Text.Trim();
        // Rich-text fields pass their content and DownFilePicPath to Path2ModelPicPath before
        // encoding.
        string ObriLin_JobMemo = Function.Encode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_JobMemo.Text, DownFilePicPath));
        string ObriLin_JobWhere = Function.Encode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_JobWhere.Text, DownFilePicPath));
        string ObriLin_ApplyType = Function.Encode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_ApplyType.Text, DownFilePicPath));
        string ObriLin_Benefits = Function.Encode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_Benefits.Text, DownFilePicPath));
        // One row per column: name, value as a string, and a type tag (VarChar, Integer, Date or
        // LongVarChar) that AddInfoModel and UpdateInfoModel receive with it.
        DataTable FieldTable = new DataTable();
        FieldTable.Columns.Add(new DataColumn("FieldName", typeof(string)));
        FieldTable.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        FieldTable.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow tempRow = null;
        tempRow = FieldTable.NewRow();
        tempRow[0] = "InsertWeb";
        tempRow[1] = InsertWeb;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "UserId";
        tempRow[1] = ObriLin_UserId;
        tempRow[2] = "Integer";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "UserName";
        tempRow[1] = ObriLin_UserName;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "AdminId";
        tempRow[1] = ObriLin_AdminId;
        tempRow[2] = "Integer";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "AdminName";
        tempRow[1] = ObriLin_AdminName;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Ip";
        tempRow[1] = ObriLin_Ip;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "AddTime";
        tempRow[1] = ObriLin_AddTime;
        tempRow[2] = "Date";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "UpdateTime";
        tempRow[1] = ObriLin_UpdateTime;
        tempRow[2] = "Date";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Click";
        tempRow[1] = ObriLin_Click;
        tempRow[2] = "Integer";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Name";
        tempRow[1] = ObriLin_Name;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Job";
        tempRow[1] = ObriLin_Job;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Job_Id";
        tempRow[1] = ObriLin_Job_Id;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "EmpCount";
        tempRow[1] = ObriLin_EmpCount;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Sex";
        tempRow[1] = ObriLin_Sex;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Sex_Id";
        tempRow[1] = ObriLin_Sex_Id;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Age1";
        tempRow[1] = ObriLin_Age1;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Age2";
        tempRow[1] = ObriLin_Age2;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Degree";
        tempRow[1] = ObriLin_Degree;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Degree_Id";
        tempRow[1] = ObriLin_Degree_Id;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkYear";
        tempRow[1] = ObriLin_WorkYear;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkType";
        tempRow[1] = ObriLin_WorkType;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkType_Id";
        tempRow[1] = ObriLin_WorkType_Id;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Salary";
        tempRow[1] = ObriLin_Salary;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Salary_Id";
        tempRow[1] = ObriLin_Salary_Id;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkProvince";
        tempRow[1] = ObriLin_WorkProvince;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkProvince_Id";
        tempRow[1] = ObriLin_WorkProvince_Id;
        tempRow[2] = "Integer";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkCity";
        tempRow[1] = ObriLin_WorkCity;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkCity_Id";
        tempRow[1] = ObriLin_WorkCity_Id;
        tempRow[2] = "Integer";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkArea";
        tempRow[1] = ObriLin_WorkArea;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "WorkArea_Id";
        tempRow[1] = ObriLin_WorkArea_Id;
        tempRow[2] = "Integer";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "DeadlineTime";
        tempRow[1] = ObriLin_DeadlineTime;
        tempRow[2] = "VarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "JobMemo";
        tempRow[1] = ObriLin_JobMemo;
        tempRow[2] = "LongVarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "JobWhere";
        tempRow[1] = ObriLin_JobWhere;
        tempRow[2] = "LongVarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "ApplyType";
        tempRow[1] = ObriLin_ApplyType;
        tempRow[2] = "LongVarChar";
        FieldTable.Rows.Add(tempRow);
        tempRow = FieldTable.NewRow();
        tempRow[0] = "Benefits";
        tempRow[1] = ObriLin_Benefits;
        tempRow[2] = "LongVarChar";
        FieldTable.Rows.Add(tempRow);

        // The Id row is appended only in edit mode; UpdateInfoModel is told Id is the key column,
        // so it receives that row along with the other fields.
        if (Id != 0)
        {
            tempRow = FieldTable.NewRow();
            tempRow[0] = "Id";
            tempRow[1] = Id;
            tempRow[2] = "Integer";
            FieldTable.Rows.Add(tempRow);
        }

        if (Id == 0)
        {
            // The new record's id returned by AddInfoModel replaces this.Id, so output generation
            // and the edit link in the message refer to the new record.
            this.Id = bllModel.AddInfoModel("D_U_Recruitment", FieldTable);
            bllAutoCreate.Create(modelInfoModel, Id);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_Recruitment.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_Recruitment.aspx'>继续添加信息</a></li>");
        }
        else
        {
            // The stored row is passed to ExistsIntegralAndPoint before the update changes it. The
            // update, ContributeHortation and output regeneration follow in that order.
            bllInfoModel.ExistsIntegralAndPoint("D_U_Recruitment", RowInfo, 2);
            bllModel.UpdateInfoModel("D_U_Recruitment", FieldTable, "Id");
            bllInfoModel.ContributeHortation("D_U_Recruitment", 0, Id);
            bllAutoCreate.Create(modelInfoModel, Id);
            // The referrer is filtered to a local URL and then attribute-encoded before it is
            // placed in the message links; the edit link also URL-encodes it as a query value.
            string LocalReferrer = GetLocalReferrer(UrlReferrer);
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + HtmlAttr(LocalReferrer) + "'>返回信息列表</a> <a href='info/Set_Recruitment.aspx?Id=" + Id + "&UrlReferrer=" + HtmlAttr(Function.UrlEncode(LocalReferrer)) + "'>修改信息</a> <a href='info/Set_Recruitment.aspx'>继续添加信息</a></li>");
        }
    }

    /// <summary>
    /// Falls back to the model's list page when the URL is null, empty or rejected by
    /// Function.IsLocalUrl. For ModelId 5 the fallback is "infolist.aspx?ModelId=5".
    /// </summary>
    private string GetLocalReferrer(string url)
    {
        return string.IsNullOrEmpty(url) || !Function.IsLocalUrl(url) ? "infolist.aspx?ModelId=" + modelInfoModel.ModelId : url;
    }

    /// <summary>
    /// The message links use single-quoted href attributes, so after HTML encoding any single quote
    /// is forced to &amp;#39;. For example a'b&amp;c becomes a&amp;#39;b&amp;amp;c.
    /// </summary>
    private string HtmlAttr(string value)
    {
        return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
    }

    //检查
    private void Exists()
    {
        // Checks run in form order, with a separate message for each field, through
        // Function.AdminMsg.
        if (ObriLin_Name.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>职位名称不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (ObriLin_EmpCount.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>招聘人数不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // Each numeric field is checked first for emptiness and then against ^\d+$ after trimming,
        // so "12" passes while "-3", "1.5" and "1 2" fail.
        if (System.Text.RegularExpressions.Regex.IsMatch(ObriLin_EmpCount.Text.Trim(), @"^\d+$") == false)
        {
            Function.AdminMsg(0, "<li>招聘人数输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (ObriLin_Age1.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>年龄要求不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // The two age bounds are validated independently with the same digits-only rule.
        if (System.Text.RegularExpressions.Regex.IsMatch(ObriLin_Age1.Text.Trim(), @"^\d+$") == false)
        {
            Function.AdminMsg(0, "<li>年龄要求输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (ObriLin_Age2.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>年龄要求2不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (System.Text.RegularExpressions.Regex.IsMatch(ObriLin_Age2.Text.Trim(), @"^\d+$") == false)
        {
            Function.AdminMsg(0, "<li>年龄要求2输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (ObriLin_WorkYear.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>工作经验不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // Work experience uses the same digits-only rule, so a value like "3+" is rejected.
        if (System.Text.RegularExpressions.Regex.IsMatch(ObriLin_WorkYear.Text.Trim(), @"^\d+$") == false)
        {
            Function.AdminMsg(0, "<li>工作经验输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    /// <summary>
    /// Copies the stored row into the controls for edit mode, reversing the Encode applied on save
    /// where the click handler used it.
    /// </summary>
    private void GetShow()
    {
        ObriLin_Name.Text = Function.Decode(RowInfo["Name"].ToString());
        ObriLin_Job.Text = RowInfo["Job"].ToString();
        ObriLin_Job_Id.Text = RowInfo["Job_Id"].ToString();
        ObriLin_EmpCount.Text = Function.Decode(RowInfo["EmpCount"].ToString());
        // Selecting by SelectedValue needs the stored id to exist among the items loaded in
        // Page_Load.
        ObriLin_Sex.SelectedValue = RowInfo["Sex_Id"].ToString();
        ObriLin_Age1.Text = Function.Decode(RowInfo["Age1"].ToString());
        ObriLin_Age2.Text = Function.Decode(RowInfo["Age2"].ToString());
        ObriLin_Degree.SelectedValue = RowInfo["Degree_Id"].ToString();
        ObriLin_WorkYear.Text = Function.Decode(RowInfo["WorkYear"].ToString());
        ObriLin_WorkType.SelectedValue = RowInfo["WorkType_Id"].ToString();
        ObriLin_Salary.SelectedValue = RowInfo["Salary_Id"].ToString();
        ObriLin_WorkProvince.SelectedValue = RowInfo["WorkProvince_Id"].ToString();
        // City items are loaded from the dictionary children of the stored province id, and area
        // items from the children of the stored city id. Each level is skipped when its parent id
        // is "0" or empty, leaving that list empty.
        if (RowInfo["WorkProvince_Id"].ToString() != "0" && RowInfo["WorkProvince_Id"].ToString() != "")
        {
            DataTable dtDictionary_WorkCity = new DataTable();
            dtDictionary_WorkCity = bllDictionary.GetList(int.Parse(RowInfo["WorkProvince_Id"].ToString()));
            for (int i = 0; i < dtDictionary_WorkCity.Rows.Count; i++)
            {
                ObriLin_WorkCity.Items.Add(new ListItem(dtDictionary_WorkCity.Rows[i]["Text"].ToString(), dtDictionary_WorkCity.Rows[i]["Id"].ToString()));
            }
            ObriLin_WorkCity.SelectedValue = RowInfo["WorkCity_Id"].ToString();
            if (RowInfo["WorkCity_Id"].ToString() != "0" && RowInfo["WorkCity_Id"].ToString() != "")
            {
                DataTable dtDictionary_WorkArea = new DataTable();
                dtDictionary_WorkArea = bllDictionary.GetList(int.Parse(RowInfo["WorkCity_Id"].ToString()));
                for (int i = 0; i < dtDictionary_WorkArea.Rows.Count; i++)
                {
                    ObriLin_WorkArea.Items.Add(new ListItem(dtDictionary_WorkArea.Rows[i]["Text"].ToString(), dtDictionary_WorkArea.Rows[i]["Id"].ToString()));
                }
                ObriLin_WorkArea.SelectedValue = RowInfo["WorkArea_Id"].ToString();
            }
        }
        // A stored deadline that parses as a date is shown as yyyy-MM-dd; one that does not, such
        // as free text, is shown unchanged.
        try
        {
            ObriLin_DeadlineTime.Text = DateTime.Parse(RowInfo["DeadlineTime"].ToString()).ToString("yyyy-MM-dd");
        }
        catch
        {
            ObriLin_DeadlineTime.Text = RowInfo["DeadlineTime"].ToString();
        }
        // The four rich-text fields are decoded back to editable markup, mirroring Function.Encode
        // in the click handler.
        ObriLin_JobMemo.Text = Function.Decode(RowInfo["JobMemo"].ToString());
        ObriLin_JobWhere.Text = Function.Decode(RowInfo["JobWhere"].ToString());
        ObriLin_ApplyType.Text = Function.Decode(RowInfo["ApplyType"].ToString());
        ObriLin_Benefits.Text = Function.Decode(RowInfo["Benefits"].ToString());
    }
}
