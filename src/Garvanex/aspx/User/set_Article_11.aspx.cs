/*
 * Shows a form for creating or editing one record in the D_U_Article table, and saves it.
 * Page_Load checks the login, the user group, column rights and record ownership, and reads Id and
 * ColId from the query string. On first load it fills the dropdowns and defaults, then calls
 * GetShow to load the stored values when Id is nonzero. Button1_Click runs Exists to validate,
 * then builds a DataTable of field name, value and type rows. System fields come from RowInfo when
 * editing, or from cookies and the clock when adding, and the table goes to AddInfoModel or
 * UpdateInfoModel. Id, RowInfo and DownFilePicPath are set in Page_Load and read by the click
 * handler, which works because the page life cycle runs Load before postback events.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


/// <summary>
/// Implementing IRequiresSessionState gives the page access to session state during its requests.
/// </summary>
public class Garvanex_aspx_User_Set_Article_11 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink CssName;
    protected HtmlHead Head1;
    /// <summary>
    /// Holds "UploadPath|UploadSize" from the info model, for example "article|2048"; GetShow
    /// splits it on '|' and uses element 0 as the upload subfolder.
    /// </summary>
    protected TextBox FilePicPath;
    protected ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Literal LitModelName;
    protected Literal LitSetName;
    protected DropDownList ObriLin_ceshiziduan;
    protected DropDownList ObriLin_TitlePrefix;
    protected TextBox ObriLin_Title;
    protected TextBox ObriLin_Color;
    protected TextBox ObriLin_Author;
    protected TextBox ObriLin_Source;
    protected TextBox ObriLin_Multiple;
    protected RadioButtonList ObriLin_IsRecommend;
    protected RadioButtonList ObriLin_IsFocus;
    protected CheckBox ObriLin_IsHeader;
    protected CheckBox ObriLin_IsTop;
    protected CheckBox ObriLin_IsComment;
    protected TextBox ObriLin_Content;
    protected System.Web.UI.WebControls.Image ObriLin_ImageText_showpic;
    protected TextBox ObriLin_ImageText;
    protected TextBox ObriLin_ImageText_small;
    protected RadioButtonList ObriLin_Auditing;
    protected DropDownList ObriLin_Star;
    protected TextBox ObriLin_weiyixing;
    /// <summary>
    /// GetShow fills this with the edited row's Id; Exists passes it to ExistsField together with
    /// the weiyixing value.
    /// </summary>
    protected TextBox ObriLin_weiyixing_Id;
    protected TextBox ObriLin_fenlei;
    /// <summary>
    /// Holds the Id of the category picked in the dialog opened from ObriLin_fenlei; GetShow
    /// restores it from the row and Button1_Click stores it as fenlei_Id.
    /// </summary>
    protected TextBox ObriLin_fenlei_Id;
    protected System.Web.UI.WebControls.Image ObriLin_duotu_showpic;
    protected TextBox ObriLin_duotu;
    protected TextBox ObriLin_品名;
    protected TextBox ObriLin_序列码;
    protected Button Button1;
    protected HtmlForm form1;

    /// <summary>
    /// Business-layer objects and models created with each page instance; Page_Load replaces
    /// modelUser, modelUserGroup, modelInfoModel, modelSite and modelSiteUser with loaded values.
    /// </summary>
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord();
    D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_Tag bllTag = new D.BLL.B_Tag();
    D.Model.M_Tag modelTag = new D.Model.M_Tag();
    D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
    D.BLL.B_AutoCreate bllAutoCreate = new D.BLL.B_AutoCreate();
    D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();
    D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
    D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();
    D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();
    D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();
    /// <summary>
    /// Set from the record's Col_Id when editing and from ColId when one is given; with both
    /// present the ColId lookup runs last and wins.
    /// </summary>
    D.Model.M_Column modelColumn;

    /// <summary>
    /// 文件上传路径
    /// </summary>
    private string DownFilePicPath = string.Empty;
    /// <summary>
    /// 返回信息列表页面
    /// </summary>
    private string UrlReferrer = string.Empty;
    /// <summary>
    /// 编辑ID
    /// </summary>
    private int Id;
    /// <summary>
    /// 栏目ID
    /// </summary>
    private int ColId;
    /// <summary>
    /// 角色ID
    /// </summary>
    private int PowerId;
    /// <summary>
    /// The stored D_U_Article row for Id; it stays null on a new record, so every read of it is
    /// guarded by Id != 0.
    /// </summary>
    private DataRow RowInfo;
    /// <summary>
    /// Hides the base Profile and casts Context.Profile to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    #region 记录上下文的应用程序实例
    /// <summary>
    /// Hides the base member and returns the HttpApplication of the current context.
    /// </summary>
    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    #endregion
    /// <summary>
    /// Runs on every request, postbacks included, so the permission checks and the Id, ColId and
    /// RowInfo setup also precede Button1_Click.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // CheckIsLogin runs first; GetLoginModel then supplies the user whose UserGroupId and
        // UserId drive every later check.
        this.bllUser.CheckIsLogin();
        modelUser = this.bllUser.GetLoginModel();
        if (modelUser == null)
        {
            D.Common.Function.UserMsg(0, "<li>登录认证失败</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // The group's InsertPower is read later by GetInsertPower to allow insert or edit on first
        // load.
        this.modelUserGroup = this.bllUserGroup.GetModel(this.modelUser.UserGroupId);
        if (this.modelUserGroup == null)
        {
            D.Common.Function.UserMsg(0, "<li>用户组不存在，登录失效</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        }
        // UrlReferrer is the list page used for the edit success links in Button1_Click.
        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        // A value that fails int.Parse is swallowed and leaves Id at 0, so "?Id=abc" opens the
        // page as a new record.
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        // Same rule as Id: an unparsable ColId stays 0 and skips the column checks below.
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }
        // The info model of D_U_Article supplies ModelId for links, the upload path and size, and
        // the insert quota settings.
        this.modelInfoModel = this.bllInfoModel.GetModel("D_U_Article");
        modelSite = this.bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        // DownFilePicPath is the base that Button1_Click and GetShow use when converting image
        // paths in Multiple and Content.
        this.DownFilePicPath = this.modelInfoModel.UploadPath;
        if (Id != 0)
        {
            // Loads the existing row by its Id column; a null result is reported as missing
            // content.
            RowInfo = bllInfo.GetInfo("D_U_Article", "Id", Id);
            if (RowInfo == null)
            {
                D.Common.Function.UserMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + this.modelInfoModel.ModelId;
            }
            // Only when CheckColumn accepts the row's Col fields is Col_Id parsed and the column's
            // "edit" rights checked for the user's group.
            if (bllCreate.CheckColumn(RowInfo, "Col"))
            {
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                if (bllColumn.getColumnAddData(modelColumn.UserAddData, modelUser.UserGroupId, "edit") == false)
                {
                    D.Common.Function.UserMsg(0, "<li>你所在的用户组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        // A ColId in the query string loads that column; its "insert" rights are checked only for
        // a new record (Id 0).
        if (ColId != 0)
        {
            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + this.modelInfoModel.ModelId;
            }
            modelColumn = bllColumn.GetModel(ColId);
            if (Id == 0)
            {
                if (bllColumn.getColumnAddData(modelColumn.UserAddData, modelUser.UserGroupId, "insert") == false)
                {
                    D.Common.Function.UserMsg(0, "<li>你所在的用户组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        // Ownership check: the row's UserId must equal the logged-in UserId. A blank or
        // non-numeric value parses to nothing and leaves b at 0. For example, a row UserId of "15"
        // passes only for user 15.
        if (Id != 0)
        {
            int b = 0;
            try
            {
                b = int.Parse(RowInfo["UserId"].ToString());
            }
            catch { }
            if (b != modelUser.UserId)
            {
                D.Common.Function.UserMsg(0, "<li>权限读取错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        // Filling the controls only on the first request keeps the user's posted entries from
        // being overwritten by defaults on postback.
        if (!this.Page.IsPostBack)
        {
            // Registers these business classes with AjaxPro so client script on the page can call
            // their AJAX methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            if (Id == 0)
            {
                // i is the insert limit for the user's group, and 0 means no limit. j counts the
                // user's records in the model table. With i = 5 and j = 5 the quota tip is shown.
                int i = bllInfoModel.GetInsertNum(modelInfoModel.InsertNum, modelUser.UserGroupId);
                if (i != 0)
                {
                    int j = bllInfoModel.GetUserInfoModelNum(modelUser.UserId, modelInfoModel.TableName);
                    if (j >= i)
                    {
                        D.Common.Function.UserMsg(0, "<li>" + D.Common.Function.HtmlDecode(bllInfoModel.GetInsertNumTips(modelInfoModel.InsertNum, modelUser.UserGroupId)) + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    }
                }
            }
            if (Id == 0)
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                // The last argument picks the right checked against the group's InsertPower: 1 for
                // insert on a new record, 2 for edit below.
                if (bllUserGroup.GetInsertPower(11, modelUserGroup.InsertPower, 1) == false)
                {
                    D.Common.Function.UserMsg(0, "<li>你所在的用户组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (bllUserGroup.GetInsertPower(11, modelUserGroup.InsertPower, 2) == false)
                {
                    D.Common.Function.UserMsg(0, "<li>你所在的用户组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "编辑信息";
            }
            // Writes the upload path and size joined by '|' into the hidden-style text box that
            // GetShow later splits.
            FilePicPath.Text = this.modelInfoModel.UploadPath + "|" + this.modelInfoModel.UploadSize;
            //ObriLin_ceshiziduan下拉菜单绑定
            DataTable ObriLin_ceshiziduanTable = new DataTable();
            // Each tree row adds an item with CnName as text and ColId as value; columns the group
            // may not insert into (new record) or edit (existing) are marked disabled.
            ObriLin_ceshiziduanTable = bllColumn.GetColumnTree(1, false);
            if (ObriLin_ceshiziduanTable.Rows.Count > 0)
            {
                for (int ObriLin_ceshiziduanRow = 0; ObriLin_ceshiziduanRow < ObriLin_ceshiziduanTable.Rows.Count; ObriLin_ceshiziduanRow++)
                {
                    ObriLin_ceshiziduan.Items.Add(new ListItem(ObriLin_ceshiziduanTable.Rows[ObriLin_ceshiziduanRow]["CnName"].ToString(), ObriLin_ceshiziduanTable.Rows[ObriLin_ceshiziduanRow]["ColId"].ToString()));
                    if (Id == 0)
                    {
                        if (bllColumn.getColumnAddData(ObriLin_ceshiziduanTable.Rows[ObriLin_ceshiziduanRow]["UserAddData"].ToString(), modelUser.UserGroupId, "insert") == false)
                        {
                            // The index is the table row plus one, so it addresses the item one
                            // place after the row's position in the list.
                            ObriLin_ceshiziduan.Items[ObriLin_ceshiziduanRow + 1].Attributes.Add("disabled", "disabled");
                        }
                    }
                    else
                    {
                        if (bllColumn.getColumnAddData(ObriLin_ceshiziduanTable.Rows[ObriLin_ceshiziduanRow]["UserAddData"].ToString(), modelUser.UserGroupId, "edit") == false)
                        {
                            ObriLin_ceshiziduan.Items[ObriLin_ceshiziduanRow + 1].Attributes.Add("disabled", "disabled");
                        }
                    }
                }
                // The first list item starts selected; GetShow later replaces it with the stored
                // ceshiziduan_Id when editing.
                ObriLin_ceshiziduan.Items[0].Selected = true;
            }
            ObriLin_ceshiziduanTable.Dispose();
            ObriLin_ceshiziduanTable.Clear();
            //ObriLin_TitlePrefix下拉菜单绑定
            DataTable ObriLin_TitlePrefixTable = new DataTable();
            // Dictionary rows give Text for display and Value for the stored TitlePrefix_Id; the
            // first item starts selected.
            ObriLin_TitlePrefixTable = bllDictionary.GetList(3632);
            if (ObriLin_TitlePrefixTable.Rows.Count > 0)
            {
                for (int ObriLin_TitlePrefixRow = 0; ObriLin_TitlePrefixRow < ObriLin_TitlePrefixTable.Rows.Count; ObriLin_TitlePrefixRow++)
                {
                    ObriLin_TitlePrefix.Items.Add(new ListItem(ObriLin_TitlePrefixTable.Rows[ObriLin_TitlePrefixRow]["Text"].ToString(), ObriLin_TitlePrefixTable.Rows[ObriLin_TitlePrefixRow]["Value"].ToString()));
                }
                ObriLin_TitlePrefix.Items[0].Selected = true;
            }
            ObriLin_TitlePrefixTable.Dispose();
            ObriLin_TitlePrefixTable.Clear();
            //ObriLin_Color 颜色选择
            ObriLin_Color.Text = "#000000";
            ObriLin_Color.Attributes.Add("style", "background-color:#000000;width:80px;Color:white;");
            //ObriLin_IsRecommend
            ObriLin_IsRecommend.SelectedValue = "False";
            //ObriLin_IsFocus
            ObriLin_IsFocus.SelectedValue = "False";
            //ObriLin_IsHeader
            ObriLin_IsHeader.Checked = true;
            //ObriLin_IsTop
            ObriLin_IsTop.Checked = true;
            //ObriLin_IsComment
            ObriLin_IsComment.Checked = true;
            //ObriLin_Auditing 是否审核
            ObriLin_Auditing.DataSource = bllFieldStyle.GetAuditing(bllPowerGroup.GetModelAuditing(modelInfoModel.ModelId, PowerId));
            ObriLin_Auditing.DataTextField = "Name";
            ObriLin_Auditing.DataValueField = "Id";
            ObriLin_Auditing.DataBind();
            ObriLin_Auditing.SelectedValue = bllPowerGroup.GetModelAuditing(modelInfoModel.ModelId, PowerId).ToString();
            //ObriLin_Star 信息星级
            DataTable ObriLin_StarTable = new DataTable();
            // Star rating options come from another dictionary list, bound the same way as the
            // title prefix.
            ObriLin_StarTable = bllDictionary.GetList(102);
            if (ObriLin_StarTable.Rows.Count > 0)
            {
                for (int ObriLin_StarRow = 0; ObriLin_StarRow < ObriLin_StarTable.Rows.Count; ObriLin_StarRow++)
                {
                    ObriLin_Star.Items.Add(new ListItem(ObriLin_StarTable.Rows[ObriLin_StarRow]["Text"].ToString(), ObriLin_StarTable.Rows[ObriLin_StarRow]["Value"].ToString()));
                }
                ObriLin_Star.Items[0].Selected = true;
            }
            ObriLin_StarTable.Dispose();
            ObriLin_StarTable.Clear();
            //下拉框
            ObriLin_fenlei.Attributes.Add("readonly", "");
            ObriLin_fenlei.Attributes.Add("onclick", "WinOpenLhgDialog('选择分类','/common/SelectDictionary.aspx?ControlId=ObriLin_fenlei&SelectType=radio&StartId=2',550,500,'user')");
            // GetShow runs after all defaults are set, so the stored values override them when
            // editing.
            if (Id != 0)
            {
                GetShow();
            }
        }
    }
    /// <summary>
    /// Saves the form. It validates, gathers every field as a string, then inserts or updates
    /// depending on whether Id from the query string is 0.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists must run before any value is gathered so an empty title or a duplicate weiyixing
        // is reported before anything is saved.
        Exists();

        // A new record records "set_Article.aspx" as its insert page; an edit keeps the stored
        // InsertWeb.
        string InsertWeb = "set_Article.aspx";
        if (Id != 0)
        {
            InsertWeb = RowInfo["InsertWeb"].ToString();
        }


        // An edit keeps the stored owner; a new record takes UserId from the ObriLinUser cookie
        // and keeps "0" when that cookie is absent.
        string UserId = "0";
        if (Id != 0)
        {
            try
            {
                int c = int.Parse(RowInfo["UserId"].ToString());
                UserId = c.ToString();
            }
            catch { }
        }
        else
        {
            if (Request.Cookies["ObriLinUser"] != null)
            {
                UserId = Request.Cookies["ObriLinUser"]["UserId"];
            }
        }

        string UserName = "";
        if (Id != 0)
        {
            UserName = RowInfo["UserName"].ToString();
        }
        else
        {
            if (Request.Cookies["ObriLinUser"] != null)
            {
                // The cookie's UserName is DES-decrypted and then URL-decoded.
                UserName = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt(Request.Cookies["ObriLinUser"]["UserName"]));
            }
        }

        string AdminId = "0";
        if (Id != 0)
        {
            try
            {
                int AdminIdInt = int.Parse(RowInfo["AdminId"].ToString());
                AdminId = AdminIdInt.ToString();
            }
            catch { }
        }
        else
        {
            // AdminId is read from the ObriLinAdmin cookie only when an admin login model is
            // found; otherwise it stays "0".
            if (bllAdmin.GetLoginModel() != null)
            {
                AdminId = Request.Cookies["ObriLinAdmin"]["AdminId"];
            }
        }

        string AdminName = "";
        if (Id != 0)
        {
            AdminName = RowInfo["AdminName"].ToString();
        }
        else
        {
            if (Request.Cookies["ObriLinAdmin"] != null)
            {
                AdminName = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"]));
            }
        }

        // The client IP is recorded on insert; an edit keeps the stored Ip.
        string Ip = D.Common.Function.GetIp();
        if (Id != 0)
        {
            Ip = RowInfo["Ip"].ToString();
        }

        // AddDays(0) leaves the time unchanged, so a new record's AddTime is the current local
        // time; an edit keeps the stored value.
        string AddTime = DateTime.Now.AddDays(0).ToString();
        if (Id != 0)
        {
            AddTime = RowInfo["AddTime"].ToString();
        }

        // UpdateTime is set to the current time on every save, insert or edit.
        string UpdateTime = DateTime.Now.ToString();

        string Click = "0";
        if (Id != 0)
        {
            Click = RowInfo["Click"].ToString();
        }

        string IsComment = ObriLin_IsComment.Checked.ToString();

        // When the list has no items, SelectedValue returns an empty string and SelectedItem.Text
        // throws. That leaves TitlePrefix_Id empty and TitlePrefix empty rather than "0".
        string TitlePrefix_Id = "0";
        string TitlePrefix = string.Empty;
        try
        {
            TitlePrefix_Id = ObriLin_TitlePrefix.SelectedValue;
            // The tree glyphs are stripped from the display text, so "┣News" is stored as "News".
            TitlePrefix = ObriLin_TitlePrefix.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }

        // Free-text fields pass through Function.Encode before storage; GetShow applies
        // Function.Decode when loading them back.
        string Title = D.Common.Function.Encode(ObriLin_Title.Text.Trim());

        string Color = D.Common.Function.Encode(ObriLin_Color.Text.Trim());

        string Author = D.Common.Function.Encode(ObriLin_Author.Text.Trim());

        string Source = D.Common.Function.Encode(ObriLin_Source.Text.Trim());

        // Path2ModelPicPath rewrites the image paths in Multiple relative to DownFilePicPath
        // before encoding.
        string Multiple = D.Common.Function.Encode(bllModelPicPath.Path2ModelPicPath(ObriLin_Multiple.Text, DownFilePicPath));

        // The editor page-break marker becomes {D:PAGE}, then img and swf paths are rewritten
        // against DownFilePicPath, then the result is HTML-encoded. GetShow reverses these steps
        // in the opposite order.
        string Content = D.Common.Function.HtmlEncode(
            bllModelPicPath.DownModelPicPath(
            bllModelPicPath.DownModelPicPath(
            ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}")
            , "img", DownFilePicPath)
            , "swf", DownFilePicPath)
            );

        string ImageText = ObriLin_ImageText.Text.Trim();

        string ImageText_small = ObriLin_ImageText_small.Text.Trim();
        // An empty small image falls back to the main image path, so both fields end up equal.
        if (ImageText_small.Length == 0)
        {
            ImageText_small = ImageText;
        }

        string Star_Id = "0";
        string Star = string.Empty;
        try
        {
            Star_Id = ObriLin_Star.SelectedValue;
            Star = ObriLin_Star.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }

        string IsRecommend = ObriLin_IsRecommend.SelectedValue;

        string IsFocus = ObriLin_IsFocus.SelectedValue;

        string IsTop = ObriLin_IsTop.Checked.ToString();

        string IsHeader = ObriLin_IsHeader.Checked.ToString();

        // weiyixing is stored encoded; Exists has already checked the raw trimmed text for
        // duplicates.
        string weiyixing = D.Common.Function.Encode(ObriLin_weiyixing.Text.Trim());

        // Tag is not on this form: an edit keeps the stored value and a new record stores an empty
        // string.
        string Tag = "";
        if (Id != 0)
        {
            Tag = RowInfo["Tag"].ToString();
        }

        // fenlei_Id is taken as typed, with no numeric check, and stored as VarChar.
        string fenlei_Id = "0";
        string fenlei = string.Empty;
        try
        {
            fenlei_Id = ObriLin_fenlei_Id.Text;
        }
        catch { }
        fenlei = ObriLin_fenlei.Text;

        string duotu = ObriLin_duotu.Text.Trim();

        string ObriLin_品名_ = D.Common.Function.Encode(ObriLin_品名.Text.Trim());

        string ObriLin_序列码_ = D.Common.Function.Encode(ObriLin_序列码.Text.Trim());

        // A SelectedValue that is not an integer leaves ceshiziduan_Id at 0 and the text empty.
        int ceshiziduan_Id = 0;
        string ObriLin_ceshiziduan_ = string.Empty;
        try
        {
            ceshiziduan_Id = int.Parse(ObriLin_ceshiziduan.SelectedValue);
            ObriLin_ceshiziduan_ = ObriLin_ceshiziduan.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }

        // The attachment fields are not editable here: a new record gets an empty name and 0
        // clicks, and an edit keeps the stored ones.
        string danfujian = string.Empty;
        int danfujian_click = 0;
        if (Id != 0)
        {
            danfujian = RowInfo["danfujian"].ToString();
            try
            {
                danfujian_click = int.Parse(RowInfo["danfujian_click"].ToString());
            }
            catch { }
        }

        // A new record takes its suoyinhao from Function.GetFileName; an edit keeps the stored
        // value.
        string suoyinhao = D.Common.Function.GetFileName();
        if (Id != 0)
        {
            suoyinhao = RowInfo["suoyinhao"].ToString();
        }

        string Auditing = ObriLin_Auditing.SelectedValue;

        // A new record's ceshishijian is ten years after now; an edit keeps the stored date.
        string ceshishijian = DateTime.Now.AddYears(10).ToString();
        if (Id != 0)
        {
            ceshishijian = RowInfo["ceshishijian"].ToString();
        }

        // A new record's ceshiziduan2 is one month after now; an edit keeps the stored date.
        string ceshiziduan2 = DateTime.Now.AddMonths(1).ToString();
        if (Id != 0)
        {
            ceshiziduan2 = RowInfo["ceshiziduan2"].ToString();
        }

        string duotupian = string.Empty;
        if (Id != 0)
        {
            duotupian = RowInfo["duotupian"].ToString();
        }

        // Class and Class_Id are not on this form; a new record stores "0" and 0.
        string Class = "0";
        int Class_Id = 0;
        if (Id != 0)
        {
            Class = RowInfo["Class"].ToString();
            try
            {
                Class_Id = int.Parse(RowInfo["Class_Id"].ToString());
            }
            catch { }
        }
        // Each row describes one database field: its name, its value as a string, and a type label
        // (VarChar, Integer, Date, Boolean or LongVarChar) that AddInfoModel and UpdateInfoModel
        // receive.
        DataTable table = new DataTable();
        table.Columns.Add(new DataColumn("FieldName", typeof(string)));
        table.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        table.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow row1 = null;
        row1 = table.NewRow();
        row1[0] = "InsertWeb";
        row1[1] = InsertWeb;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "UserId";
        row1[1] = UserId;
        row1[2] = "Integer";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "UserName";
        row1[1] = UserName;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "AdminId";
        row1[1] = AdminId;
        row1[2] = "Integer";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "AdminName";
        row1[1] = AdminName;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Ip";
        row1[1] = Ip;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "AddTime";
        row1[1] = AddTime;
        row1[2] = "Date";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "UpdateTime";
        row1[1] = UpdateTime;
        row1[2] = "Date";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Click";
        row1[1] = Click;
        row1[2] = "Integer";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "IsComment";
        row1[1] = IsComment;
        row1[2] = "Boolean";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "TitlePrefix";
        row1[1] = TitlePrefix;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "TitlePrefix_Id";
        row1[1] = TitlePrefix_Id;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Title";
        row1[1] = Title;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Color";
        row1[1] = Color;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Author";
        row1[1] = Author;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Source";
        row1[1] = Source;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Multiple";
        row1[1] = Multiple;
        row1[2] = "LongVarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Content";
        row1[1] = Content;
        row1[2] = "LongVarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "ImageText";
        row1[1] = ImageText;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "ImageText_small";
        row1[1] = ImageText_small;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Star";
        row1[1] = Star;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Star_Id";
        row1[1] = Star_Id;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "IsRecommend";
        row1[1] = IsRecommend;
        row1[2] = "Boolean";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "IsFocus";
        row1[1] = IsFocus;
        row1[2] = "Boolean";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "IsTop";
        row1[1] = IsTop;
        row1[2] = "Boolean";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "IsHeader";
        row1[1] = IsHeader;
        row1[2] = "Boolean";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "weiyixing";
        row1[1] = weiyixing;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Tag";
        row1[1] = Tag;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "fenlei";
        row1[1] = fenlei;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "fenlei_Id";
        row1[1] = fenlei_Id;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "duotu";
        row1[1] = duotu;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "品名";
        row1[1] = ObriLin_品名_;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "序列码";
        row1[1] = ObriLin_序列码_;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "ceshiziduan";
        row1[1] = ObriLin_ceshiziduan_;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "ceshiziduan_Id";
        // ceshiziduan_Id is an int; the string-typed FieldValue column stores it in its string
        // form.
        row1[1] = ceshiziduan_Id;
        row1[2] = "Integer";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "danfujian";
        row1[1] = danfujian;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "danfujian_click";
        row1[1] = danfujian_click;
        row1[2] = "Integer";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "suoyinhao";
        row1[1] = suoyinhao;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Auditing";
        row1[1] = Auditing;
        row1[2] = "Integer";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "ceshishijian";
        row1[1] = ceshishijian;
        row1[2] = "Date";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "ceshiziduan2";
        row1[1] = ceshiziduan2;
        row1[2] = "Date";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "duotupian";
        row1[1] = duotupian;
        row1[2] = "LongVarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Class";
        row1[1] = Class;
        row1[2] = "VarChar";
        table.Rows.Add(row1);
        row1 = table.NewRow();
        row1[0] = "Class_Id";
        row1[1] = Class_Id;
        row1[2] = "Integer";
        table.Rows.Add(row1);

        // Only edits add an Id row, which UpdateInfoModel uses as the key named by its third
        // argument.
        if (Id != 0)
        {
            row1 = table.NewRow();
            row1[0] = "Id";
            row1[1] = Id;
            row1[2] = "Integer";
            table.Rows.Add(row1);
        }
        //判断添加或者修改
        if (Id == 0)
        {
            //判断积分是否达到最低值，增加发布信息可以加减积分
            bllInfoModel.ExistsIntegralAndPoint("D_U_Article", modelUser.UserId, 1);
            //发布信息
            Id = bllModel.AddInfoModel("D_U_Article", table);
            //发布信息的回馈添加积分
            bllInfoModel.ContributeHortation("D_U_Article", 0, Id);
            // The success message offers the list, an edit link for the new Id, and a blank form
            // for another entry.
            D.Common.Function.UserMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_Article_11.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_Article_11.aspx'>继续添加信息</a></li>");
        }
        else
        {
            bllModel.UpdateInfoModel("D_U_Article", table, "Id");
            // UrlReferrer is URL-encoded inside the edit link so it survives as one query value,
            // and Page_Load decodes it on the next visit.
            D.Common.Function.UserMsg(1, "<li>成功修改信息</li><li><a href='" + UrlReferrer + "'>返回信息列表</a> <a href='info/Set_Article_11.aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_Article_11.aspx'>继续添加信息</a></li>");
        }
    }
    /// <summary>
    /// 检查是否满足条件
    /// </summary>
    private void Exists()
    {
        // Title and weiyixing are checked after trimming, so whitespace-only input counts as
        // empty.
        if (ObriLin_Title.Text.Trim().Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>标题不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (ObriLin_weiyixing.Text.Trim().Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>唯一性不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        //唯一性
        if (bllModel.ExistsField("D_U_Article", "weiyixing", ObriLin_weiyixing.Text.Trim(), ObriLin_weiyixing_Id.Text.Trim()))
        {
            // ExistsField looks up the trimmed weiyixing in D_U_Article together with
            // ObriLin_weiyixing_Id; a match is reported as a duplicate.
            D.Common.Function.UserMsg(0, "<li>唯一性不能重复！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    /// <summary>
    /// 得到信息，显示
    /// </summary>
    private void GetShow()
    {
        //ObriLin_ceshiziduan
        ObriLin_ceshiziduan.SelectedValue = RowInfo["ceshiziduan_Id"].ToString();
        //ObriLin_TitlePrefix
        ObriLin_TitlePrefix.SelectedValue = RowInfo["TitlePrefix_Id"].ToString();
        //ObriLin_Title
        ObriLin_Title.Text = D.Common.Function.Decode(RowInfo["Title"].ToString());
        //ObriLin_Color
        ObriLin_Color.Text = RowInfo["Color"].ToString();
        // The swatch background uses the stored colour string as it is, and the white text colour
        // from the default is not reapplied.
        ObriLin_Color.Attributes.Add("style", "background-color:" + RowInfo["Color"].ToString() + ";width:80px");
        //ObriLin_Author
        ObriLin_Author.Text = D.Common.Function.Decode(RowInfo["Author"].ToString());
        //ObriLin_Source
        ObriLin_Source.Text = D.Common.Function.Decode(RowInfo["Source"].ToString());
        //ObriLin_Multiple
        ObriLin_Multiple.Text = D.Common.Function.Decode(RowInfo["Multiple"].ToString());
        //ObriLin_IsRecommend
        ObriLin_IsRecommend.SelectedValue = RowInfo["IsRecommend"].ToString();
        //ObriLin_IsFocus
        ObriLin_IsFocus.SelectedValue = RowInfo["IsFocus"].ToString();
        //ObriLin_IsHeader
        try
        {
            // bool.Parse accepts "True" or "False" in any case; an empty or other value throws and
            // leaves the checkbox at the default true set in Page_Load.
            ObriLin_IsHeader.Checked = bool.Parse(RowInfo["IsHeader"].ToString());
        }
        catch { }

        //ObriLin_IsTop
        try
        {
            ObriLin_IsTop.Checked = bool.Parse(RowInfo["IsTop"].ToString());
        }
        catch { }
        //ObriLin_IsComment
        try
        {
            // Same rule as IsHeader; after this, Content is loaded by undoing the save steps:
            // {D:PAGE} is matched case-insensitively back to the editor marker, paths are
            // restored, and the HTML is decoded.
            ObriLin_IsComment.Checked = bool.Parse(RowInfo["IsComment"].ToString());
        }
        catch { }
        //ObriLin_Content
        ObriLin_Content.Text = D.Common.Function.HtmlDecode(
            bllModelPicPath.ModelPicPath2Path
            (System.Text.RegularExpressions.Regex.Replace(RowInfo["Content"].ToString(),
            "{D:PAGE}", "_ueditor_page_break_tag_", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
            , DownFilePicPath)
            );

        //ObriLin_ImageText
        ObriLin_ImageText.Text = RowInfo["ImageText"].ToString();
        //ObriLin_ImageText_small
        ObriLin_ImageText_small.Text = RowInfo["ImageText_small"].ToString();
        //ObriLin_ImageText 显示
        if (RowInfo["ImageText"].ToString().Length > 0)
        {
            if (RowInfo["ImageText"].ToString().StartsWith("http://") || RowInfo["ImageText"].ToString().StartsWith("/"))
            {
                ObriLin_ImageText_showpic.ImageUrl = RowInfo["ImageText"].ToString();
            }
            else
            {
                // An UploadFolderToPath containing ":\" is a drive-letter path, so the preview
                // uses UploadFolderToDomain as its base; otherwise it uses the application root.
                if (modelSite.UploadFolderToPath.IndexOf(":\\") != -1)
                {
                    // The URL joins the domain, UploadFolder, the upload path from FilePicPath and
                    // the file name; with "article|2048" the subfolder is "article".
                    ObriLin_ImageText_showpic.ImageUrl = (modelSite.UploadFolderToDomain + "/" + modelSite.UploadFolder + "/" + FilePicPath.Text.Split('|')[0] + "/" + RowInfo["ImageText"].ToString());
                }
                else
                {
                    // Same layout as above with ApplicationRootPath as the base.
                    ObriLin_ImageText_showpic.ImageUrl = (D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + FilePicPath.Text.Split('|')[0] + "/" + RowInfo["ImageText"].ToString());
                }
            }
        }
        //ObriLin_Auditing
        ObriLin_Auditing.SelectedValue = RowInfo["Auditing"].ToString();
        //ObriLin_Star
        ObriLin_Star.SelectedValue = RowInfo["Star_Id"].ToString();
        //ObriLin_weiyixing
        ObriLin_weiyixing.Text = D.Common.Function.Decode(RowInfo["weiyixing"].ToString());
        // Putting the row's Id here sends the edited record's Id to ExistsField on save.
        ObriLin_weiyixing_Id.Text = RowInfo["Id"].ToString();
        //ObriLin_fenlei
        ObriLin_fenlei.Text = RowInfo["fenlei"].ToString();
        // Restores the picked category Id together with its display text.
        ObriLin_fenlei_Id.Text = RowInfo["fenlei_Id"].ToString();
        //ObriLin_duotu
        ObriLin_duotu.Text = RowInfo["duotu"].ToString();
        //ObriLin_duotu 显示
        if (RowInfo["duotu"].ToString().Length > 0)
        {
            // The second preview follows the same three cases as ImageText: an absolute or root
            // path, a drive-letter upload folder, or the application root.
            if (RowInfo["duotu"].ToString().StartsWith("http://") || RowInfo["duotu"].ToString().StartsWith("/"))
            {
                ObriLin_duotu_showpic.ImageUrl = RowInfo["duotu"].ToString();
            }
            else
            {
                if (modelSite.UploadFolderToPath.IndexOf(":\\") != -1)
                {
                    // Built from UploadFolderToDomain, UploadFolder, the upload subfolder and the
                    // stored duotu file name.
                    ObriLin_duotu_showpic.ImageUrl = (modelSite.UploadFolderToDomain + "/" + modelSite.UploadFolder + "/" + FilePicPath.Text.Split('|')[0] + "/" + RowInfo["duotu"].ToString());
                }
                else
                {
                    // Same layout as above with ApplicationRootPath as the base.
                    ObriLin_duotu_showpic.ImageUrl = (D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + FilePicPath.Text.Split('|')[0] + "/" + RowInfo["duotu"].ToString());
                }
            }
        }
        //ObriLin_品名
        ObriLin_品名.Text = D.Common.Function.Decode(RowInfo["品名"].ToString());
        //ObriLin_序列码
        ObriLin_序列码.Text = D.Common.Function.Decode(RowInfo["序列码"].ToString());
    }
}
