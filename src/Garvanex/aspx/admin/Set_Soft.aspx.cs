/*
 * Serves the admin form for adding or editing one record of the D_U_Soft information model.
 * Page_Load resolves the logged-in admin's permission id, reads Id and ColId from the query
 * string, loads any existing row into RowInfo and checks column and model permissions. On the
 * first request it also fills the five dictionary drop-downs before GetShow copies the stored row
 * into the controls. Button1_Click runs Exists, builds a name/value/type table from the controls
 * (keeping ownership, IP, time and counters from RowInfo when editing), then inserts or updates
 * the row and regenerates output through bllAutoCreate.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using D.Common;
using AjaxPro;
using D.BLL;
using D.Model;

public partial class Garvanex_aspx_admin_Set_Soft : System.Web.UI.Page
{
    #region 变量声明
    B_Column bllColumn = new B_Column();
    B_Model bllModel = new B_Model();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    /// <summary>
    /// Placeholder only; Page_Load replaces it with the D_U_Soft model definition, whose ModelId,
    /// ModelName, UploadPath and UploadSize the rest of the page uses.
    /// </summary>
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_FilterWord bllFilterWord = new B_FilterWord();
    B_InsideLink bllInsideLink = new B_InsideLink();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Field bllField = new B_Field();
    B_UserAccount bllUserAccount = new B_UserAccount();
    B_Create bllCreate = new B_Create();
    B_Info bllInfo = new B_Info();
    B_UserGroup bllUserGroup = new B_UserGroup();
    M_UserGroup modelUserGroup = new M_UserGroup();
    B_Tag bllTag = new B_Tag();
    M_Tag modelTag = new M_Tag();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    /// <summary>
    /// Replaced in Page_Load by the logged-in admin, whose GroupId and PowerId drive every
    /// permission check below.
    /// </summary>
    M_Admin modelAdmin = new M_Admin();
    B_FieldStyle bllFieldStyle = new B_FieldStyle();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_SiteUser bllSiteUser = new B_SiteUser();
    B_ExpandField bllExpandField = new B_ExpandField();
    B_AutoCreate bllAutoCreate = new B_AutoCreate();
    B_UpLoadPic bllUploadPic = new B_UpLoadPic();
    B_Domain bllDomain = new B_Domain();
    B_InfoIpClass bllInfoIpClass = new B_InfoIpClass();
    B_Specifications bllSpecifications = new B_Specifications();
    B_ModelPicPath bllModelPicPath = new B_ModelPicPath();
    /// <summary>
    /// Assigned only when an existing row has a column or a ColId is given; otherwise it stays
    /// null.
    /// </summary>
    M_Column modelColumn;

    /// <summary>
    /// 附件默认上传目录
    /// </summary>
    string DownFilePicPath = string.Empty;
    /// <summary>
    /// 记录返回前的网址
    /// </summary>
    string UrlReferrer = string.Empty;

    /// <summary>
    /// 模块ID
    /// </summary>
    int Id = 0;

    /// <summary>
    /// 权限ID
    /// </summary>
    int PowerId = 0;
    /// <summary>
    /// 栏目ID
    /// </summary>
    int ColId = 0;


    /// <summary>
    /// 数据行
    /// </summary>
    DataRow RowInfo;
    #endregion

    #region 加载
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        // Group id is the default permission key, but an admin flagged with custom power is
        // checked against their own PowerId instead.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower) { PowerId = modelAdmin.PowerId; }
        UrlReferrer = Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // A malformed Id is swallowed and leaves Id at 0, so the page falls back to add mode;
            // for example "?Id=abc" behaves like no Id at all.
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try { ColId = int.Parse(Request.QueryString["ColId"]); }
            catch { }
        }
        // Everything after this assumes the D_U_Soft model exists, because its upload path and
        // ModelId are read without a null check.
        modelInfoModel = bllInfoModel.GetModel("D_U_Soft");
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();

        //获取上传目录
        DownFilePicPath = modelInfoModel.UploadPath;

        //判断是否存在此内容
        if (Id != 0)
        {
            // RowInfo is loaded on every request, postbacks included, because Button1_Click reads
            // the stored owner, IP, time and counter fields from it.
            RowInfo = bllInfo.GetInfo("D_U_Soft", "Id", Id);
            if (RowInfo == null) { Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
            // Applies only when the decoded referrer is null, giving the edit page a default "back
            // to list" target for this model.
            if (UrlReferrer == null) { UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId; }

            // When the stored row carries a column, edit rights are checked against that column's
            // AdminAddData for the admin's GroupId, not the custom PowerId.
            if (bllCreate.CheckColumn(RowInfo, "Col"))
            {
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit"))
                { Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
            }
        }
        //判断栏目ID
        if (ColId != 0)
        {
            if (UrlReferrer == null) { UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId; }
            modelColumn = bllColumn.GetModel(ColId);
            // The column insert check runs only in add mode; when both Id and ColId are given, the
            // column edit check above already applied.
            if (Id == 0 && !bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert")) 
            { Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        }
        // The blocks below run only on the first request; on postback the controls keep their view
        // state and Exists repeats the model permission check.
        if (!this.Page.IsPostBack)
        {
            // Registers the two business classes for AjaxPro so the page's client script can call
            // them.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            if (Id == 0)
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                //判断是否有权限
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1)) { Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2)) { Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
                LitSetName.Text = "编辑信息";
            }


            // Upload path and size limit are joined with "|" into one field for the page's upload
            // script, for example a path "/up/" and size 2048 give "/up/|2048".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
            // New records start with all flags ticked; in edit mode GetShow overwrites each with
            // the stored value.
            ObriLin_IsRecommend.Checked = true;
            ObriLin_IsFocus.Checked = true;
            ObriLin_IsHeader.Checked = true;
            ObriLin_IsTop.Checked = true;


            ObriLin_IsComment.Checked = true;
            
            DataTable dt = new DataTable();

            // Each drop-down is filled from one dictionary list whose id goes through
            // Function.StrToInt; rows give Text as the label and Value as the key.
            dt = bllDictionary.GetList(Function.StrToInt("3662", 0));
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_SoftUnit.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                // The first entry is preselected so a new record always submits a value when the
                // list is not empty.
                ObriLin_SoftUnit.Items[0].Selected = true;
            }
            dt.Dispose(); dt.Clear();

            dt = bllDictionary.GetList(Function.StrToInt("78", 0));
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_SoftProperty.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                ObriLin_SoftProperty.Items[0].Selected = true;
            }
            dt.Dispose(); dt.Clear();

            dt = bllDictionary.GetList(Function.StrToInt("86", 0));
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_SoftLanguage.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                ObriLin_SoftLanguage.Items[0].Selected = true;
            }
            dt.Dispose(); dt.Clear();

            dt = bllDictionary.GetList(Function.StrToInt("93", 0));
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_SoftLicence.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                ObriLin_SoftLicence.Items[0].Selected = true;
            }
            dt.Dispose(); dt.Clear();

            dt = bllDictionary.GetList(Function.StrToInt("102", 0));
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_SoftStart.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                ObriLin_SoftStart.Items[0].Selected = true;
            }
            dt.Dispose(); dt.Clear();

            // GetShow must run after the lists are filled, because it assigns SelectedValue and a
            // stored id is selectable only once it is among the items.
            if (Id != 0)
            {
                GetShow();
            }
        }
    }
    #endregion

    #region 提交
    /// <summary>
    /// 提交数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        // Repeats the model add/edit permission check on submit, since the Page_Load check sits
        // inside the first-request branch.
        Exists();//非通用字段验证

        string Insert_InsertWeb = "set_Soft.aspx";//录入网页
        // Editing keeps the page name that first created the row; new rows record this page.
        if (Id != 0) { Insert_InsertWeb = RowInfo["InsertWeb"].ToString(); }
        string Insert_UserId = "0";
        if (Id != 0)
        {
            // Parsing then formatting normalises the stored id, for example "007" becomes "7"; an
            // unparsable value leaves "0".
            try { int mid = int.Parse(RowInfo["UserId"].ToString()); Insert_UserId = mid.ToString(); }
            catch { }
        }
        else
        {
            if (Request.Cookies["ObriLinUser"] != null)
            {
                // New records take the front-end user id straight from the ObriLinUser cookie when
                // present, otherwise "0".
                Insert_UserId = Request.Cookies["ObriLinUser"]["UserId"];
            }
        }

        string Insert_UserName = "";
        if (Id != 0) { Insert_UserName = RowInfo["UserName"].ToString(); }
        else
        {
            if (Request.Cookies["ObriLinUser"] != null)
            { Insert_UserName = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["UserName"])); }
        }
        string Insert_AdminId = "0";
        if (Id != 0)
        {
            // Same normalisation as UserId: the stored admin id is reparsed, with "0" on failure.
            try { int mid = int.Parse(RowInfo["AdminId"].ToString()); Insert_AdminId = mid.ToString(); }
            catch { }
        }
        else
        {
            if (Request.Cookies["ObriLinAdmin"] != null)
            {
                Insert_AdminId = Request.Cookies["ObriLinAdmin"]["AdminId"];
            }
        }

        string Insert_AdminName = "";
        if (Id != 0) { Insert_AdminName = RowInfo["AdminName"].ToString(); }
        else
        {
            if (Request.Cookies["ObriLinAdmin"] != null)
            { Insert_AdminName = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"])); }
        }

        string Insert_Ip = Function.GetIp();
        // Editing preserves the original client IP and add time; only UpdateTime always reflects
        // the current save.
        if (Id != 0) { Insert_Ip = RowInfo["Ip"].ToString(); }
        string Insert_AddTime = DateTime.Now.AddDays(0).ToString();
        if (Id != 0) { Insert_AddTime = RowInfo["AddTime"].ToString(); }
        string Insert_UpdateTime = DateTime.Now.ToString();//编辑时间
        string Insert_Click = "0";//总点击量
        // Click count and tags are never edited here: new rows start at "0" and an empty tag,
        // edits keep the stored values.
        if (Id != 0) { Insert_Click = RowInfo["Click"].ToString(); }
        string Insert_Tag = "";//网站标签
        if (Id != 0) { Insert_Tag = RowInfo["Tag"].ToString(); }
        string Insert_IsComment = ObriLin_IsComment.Checked.ToString();//是否允许评论
        string Insert_Name = Function.Encode(ObriLin_Name.Text.Trim());
        string Insert_Author = Function.Encode(ObriLin_Author.Text.Trim());
        string Insert_Pic = ObriLin_Pic.Text.Trim();
        string Insert_Pic_small = ObriLin_Pic_small.Text.Trim();
        // An empty thumbnail falls back to the main picture, so "a.jpg" with no thumbnail stores
        // "a.jpg" in both fields.
        if (Insert_Pic_small.Length == 0) { Insert_Pic_small = Insert_Pic; }
        // The editor's page-break marker becomes {D:PAGE}, local attachment paths are mapped
        // against the upload directory, and the result is HTML-encoded; GetShow reverses these
        // three steps.
        string Insert_Content = Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath));
        string Insert_SoftUrl = ObriLin_SoftUrl_Text.Text;
        int Insert_SoftUrl_click = 0;
        // The URL list arrives comma-separated and may end with a comma; "a.zip,b.zip," is stored
        // as "a.zip,b.zip".
        if (Insert_SoftUrl.EndsWith(",")) { Insert_SoftUrl = Insert_SoftUrl.Substring(0, Insert_SoftUrl.Length - 1); }
        // The download counter starts at 0 for new rows and is carried over on edit, staying 0 if
        // the stored value will not parse.
        if (Id != 0) { try { Insert_SoftUrl_click = int.Parse(RowInfo["SoftUrl_click"].ToString()); } catch { } }
        string Insert_SoftSize = Function.Encode(ObriLin_SoftSize.Text.Trim());
        string Insert_SoftUnit_Id = "0";
        string Insert_SoftUnit = string.Empty;
        try
        {
            Insert_SoftUnit_Id = ObriLin_SoftUnit.SelectedValue;
            // Tree drawing characters are stripped from the label, so "┃┣Text" is stored as
            // "Text". On an empty list SelectedValue yields "" before SelectedItem throws, so the
            // id ends up "" rather than "0".
            Insert_SoftUnit = ObriLin_SoftUnit.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string Insert_SoftVersion = Function.Encode(ObriLin_SoftVersion.Text.Trim());
        string Insert_SoftSource = Function.Encode(ObriLin_SoftSource.Text.Trim());
        string Insert_DemoUrl = Function.Encode(ObriLin_DemoUrl.Text.Trim());
        string Insert_Softos = Function.Encode(ObriLin_Softos.Text.Trim());
        string Insert_SoftProperty_Id = "0";
        string Insert_SoftProperty = string.Empty;
        try
        {
            Insert_SoftProperty_Id = ObriLin_SoftProperty.SelectedValue;
            // Same pattern as the unit list: selected key plus cleaned label, with the exception
            // swallowed when nothing is selected.
            Insert_SoftProperty = ObriLin_SoftProperty.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string Insert_SoftLanguage_Id = "0";
        string Insert_SoftLanguage = string.Empty;
        try
        {
            Insert_SoftLanguage_Id = ObriLin_SoftLanguage.SelectedValue;
            // Same pattern for language: both the id and the cleaned label are written to the
            // record.
            Insert_SoftLanguage = ObriLin_SoftLanguage.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string Insert_SoftLicence_Id = "0";
        string Insert_SoftLicence = string.Empty;
        try
        {
            Insert_SoftLicence_Id = ObriLin_SoftLicence.SelectedValue;
            // Same pattern for the licence list.
            Insert_SoftLicence = ObriLin_SoftLicence.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        // The decompress password is stored with the same Function.Encode treatment as the other
        // free-text fields and decoded again in GetShow.
        string Insert_DecompressPassword = Function.Encode(ObriLin_DecompressPassword.Text.Trim());
        string Insert_SoftStart_Id = "0";
        string Insert_SoftStart = string.Empty;
        try
        {
            Insert_SoftStart_Id = ObriLin_SoftStart.SelectedValue;
            // Same pattern for the start list, the last of the five dictionary drop-downs.
            Insert_SoftStart = ObriLin_SoftStart.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string Insert_IsRecommend = ObriLin_IsRecommend.Checked.ToString();//推荐
        string Insert_IsFocus = ObriLin_IsFocus.Checked.ToString();//幻灯片
        string Insert_IsHeader = ObriLin_IsHeader.Checked.ToString();//头条
        string Insert_IsTop = ObriLin_IsTop.Checked.ToString();//置顶

        // Each row names a target column, its value as text and a type tag such as VarChar,
        // Integer, Date or Boolean, which AddInfoModel and UpdateInfoModel consume.
        DataTable PostData = new DataTable();//表单提交数据
        PostData.Columns.Add(new DataColumn("FieldName", typeof(string)));
        PostData.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        PostData.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow Row = null;
        Row = PostData.NewRow(); Row[0] = "InsertWeb"; Row[1] = Insert_InsertWeb; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "UserId"; Row[1] = Insert_UserId; Row[2] = "Integer"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "UserName"; Row[1] = Insert_UserName; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "AdminId"; Row[1] = Insert_AdminId; Row[2] = "Integer"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "AdminName"; Row[1] = Insert_AdminName; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Ip"; Row[1] = Insert_Ip; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "AddTime"; Row[1] = Insert_AddTime; Row[2] = "Date"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "UpdateTime"; Row[1] = Insert_UpdateTime; Row[2] = "Date"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Click"; Row[1] = Insert_Click; Row[2] = "Integer"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Tag"; Row[1] = Insert_Tag; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "IsComment"; Row[1] = Insert_IsComment; Row[2] = "Boolean"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Name"; Row[1] = Insert_Name; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Author"; Row[1] = Insert_Author; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Pic"; Row[1] = Insert_Pic; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Pic_small"; Row[1] = Insert_Pic_small; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Content"; Row[1] = Insert_Content; Row[2] = "LongVarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftUrl"; Row[1] = Insert_SoftUrl; Row[2] = "LongVarChar"; PostData.Rows.Add(Row);
        // The integer is stored into the string FieldValue column, so DataTable converts it to its
        // text form.
        Row = PostData.NewRow(); Row[0] = "SoftUrl_click"; Row[1] = Insert_SoftUrl_click; Row[2] = "Integer"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftSize"; Row[1] = Insert_SoftSize; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftUnit"; Row[1] = Insert_SoftUnit; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftUnit_Id"; Row[1] = Insert_SoftUnit_Id; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftVersion"; Row[1] = Insert_SoftVersion; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftSource"; Row[1] = Insert_SoftSource; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "DemoUrl"; Row[1] = Insert_DemoUrl; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "Softos"; Row[1] = Insert_Softos; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftProperty"; Row[1] = Insert_SoftProperty; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftProperty_Id"; Row[1] = Insert_SoftProperty_Id; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftLanguage"; Row[1] = Insert_SoftLanguage; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftLanguage_Id"; Row[1] = Insert_SoftLanguage_Id; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftLicence"; Row[1] = Insert_SoftLicence; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftLicence_Id"; Row[1] = Insert_SoftLicence_Id; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "DecompressPassword"; Row[1] = Insert_DecompressPassword; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftStart"; Row[1] = Insert_SoftStart; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "SoftStart_Id"; Row[1] = Insert_SoftStart_Id; Row[2] = "VarChar"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "IsRecommend"; Row[1] = Insert_IsRecommend; Row[2] = "Boolean"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "IsFocus"; Row[1] = Insert_IsFocus; Row[2] = "Boolean"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "IsHeader"; Row[1] = Insert_IsHeader; Row[2] = "Boolean"; PostData.Rows.Add(Row);
        Row = PostData.NewRow(); Row[0] = "IsTop"; Row[1] = Insert_IsTop; Row[2] = "Boolean"; PostData.Rows.Add(Row);
        // The Id row is added only in edit mode; UpdateInfoModel is told to use "Id" as the key
        // column.
        if (Id != 0)
        { Row = PostData.NewRow(); Row[0] = "Id"; Row[1] = this.Id; Row[2] = "Integer"; PostData.Rows.Add(Row); }
        if (Id == 0)//添加
        {
            // AddInfoModel returns the new record's id, which replaces the 0 so generation and the
            // "modify" link point at the new row.
            Id = bllModel.AddInfoModel("D_U_Soft", PostData);
            bllAutoCreate.Create(modelInfoModel, Id);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_Soft.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_Soft.aspx'>继续添加信息</a></li>");
        }
        else//修改          
        {
            // Runs before the update with the old RowInfo, so it sees the values as stored before
            // this save.
            bllInfoModel.ExistsIntegralAndPoint("D_U_Soft", RowInfo, 2);

            bllModel.UpdateInfoModel("D_U_Soft", PostData, "Id");
            // Called after the update with 0 as its second argument and the record id.
            bllInfoModel.ContributeHortation("D_U_Soft", 0, Id);

            // Regenerates output for the saved record in both branches, after the row has been
            // written.
            bllAutoCreate.Create(modelInfoModel, Id);
            // The back link goes through SafeReferrer, while the modify link carries the raw
            // referrer URL-encoded as a query parameter.
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + SafeReferrer() + "'>返回信息列表</a> <a href='info/Set_Soft.aspx?Id=" + Id + "&UrlReferrer=" + Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_Soft.aspx'>继续添加信息</a></li>");
        }

    }

    //返回列表链接:仅限本站地址
    private string SafeReferrer()
    {
        // Uses the referrer only when it is non-empty and Function.IsLocalUrl accepts it,
        // HTML-attribute-encoding it for the link; otherwise it falls back to this model's list
        // page.
        return string.IsNullOrEmpty(UrlReferrer) || !D.Common.Function.IsLocalUrl(UrlReferrer) ? "infolist.aspx?ModelId=" + modelInfoModel.ModelId : HttpUtility.HtmlAttributeEncode(UrlReferrer);
    }
    #endregion

    #region 非通用字段验证
    /// <summary>
    /// 非通用字段验证
    /// </summary>
    private void Exists()
    {
        //获取添加/编辑权限
        if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2)) { Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
    }
    #endregion

    #region 显示
    /// <summary>
    /// Copies RowInfo into the form, decoding each Encode'd text field; it assumes the dictionary
    /// lists are already filled.
    /// </summary>
    private void GetShow()
    {
        ObriLin_Name.Text = Function.Decode(RowInfo["Name"].ToString());
        ObriLin_Author.Text = Function.Decode(RowInfo["Author"].ToString());
        ObriLin_Pic.Text = RowInfo["Pic"].ToString();
        ObriLin_Pic_small.Text = RowInfo["Pic_small"].ToString();
        // Each flag parse is guarded, so a null or non-boolean stored value leaves the checkbox at
        // its ticked default.
        try { ObriLin_IsRecommend.Checked = bool.Parse(RowInfo["IsRecommend"].ToString()); } catch { }
        try { ObriLin_IsFocus.Checked = bool.Parse(RowInfo["IsFocus"].ToString()); } catch { }
        try { ObriLin_IsHeader.Checked = bool.Parse(RowInfo["IsHeader"].ToString()); } catch { }
        try { ObriLin_IsTop.Checked = bool.Parse(RowInfo["IsTop"].ToString()); } catch { }
        try { ObriLin_IsComment.Checked = bool.Parse(RowInfo["IsComment"].ToString()); } catch { }
        //把数据库的[分页]代码，替换成编辑器中的[分页]代码，再把编辑器中的本地附件路径替换掉
        ObriLin_Content.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        // The raw comma-separated list goes into the text field that Button1_Click reads back, so
        // a save round-trips it unchanged.
        string Insert_SoftUrl = RowInfo["SoftUrl"].ToString();
        ObriLin_SoftUrl_Text.Text = Insert_SoftUrl;

        if (Insert_SoftUrl.Length > 0)
        {
            // Each URL becomes its own list item with the same text and value; "a.zip,b.zip" gives
            // two items.
            string[] string_urllist = Insert_SoftUrl.Split(',');
            for (int i = 0; i < string_urllist.Length; i++)
            {
                ObriLin_SoftUrl.Items.Add(new ListItem(string_urllist[i], string_urllist[i]));
            }
        }

        ObriLin_SoftSize.Text = Function.Decode(RowInfo["SoftSize"].ToString());
        // The stored id must match one of the loaded items, since the ListControl SelectedValue
        // setter throws for a value not in the list.
        ObriLin_SoftUnit.SelectedValue = RowInfo["SoftUnit_Id"].ToString();
        ObriLin_SoftVersion.Text = Function.Decode(RowInfo["SoftVersion"].ToString());
        ObriLin_SoftSource.Text = Function.Decode(RowInfo["SoftSource"].ToString());
        ObriLin_DemoUrl.Text = Function.Decode(RowInfo["DemoUrl"].ToString());
        ObriLin_Softos.Text = Function.Decode(RowInfo["Softos"].ToString());
        ObriLin_SoftProperty.SelectedValue = RowInfo["SoftProperty_Id"].ToString();
        ObriLin_SoftLanguage.SelectedValue = RowInfo["SoftLanguage_Id"].ToString();
        ObriLin_SoftLicence.SelectedValue = RowInfo["SoftLicence_Id"].ToString();
        ObriLin_DecompressPassword.Text = Function.Decode(RowInfo["DecompressPassword"].ToString());
        ObriLin_SoftStart.SelectedValue = RowInfo["SoftStart_Id"].ToString();
    }
    #endregion
}
