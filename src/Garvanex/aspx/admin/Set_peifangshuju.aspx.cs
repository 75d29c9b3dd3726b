/*
 * Runs an admin form that adds or edits one record of the D_U_peifangshuju info model: a NAME, a
 * FILL value, thirty numbered triples of text fields and an INTRO text. On every request,
 * postbacks included, Page_Load checks the login, works out the admin's power id, reads Id and
 * ColId from the query string, loads the model and, when editing, the stored row, and runs the
 * column-level permission checks. Only on the first GET does it run the model-level permission
 * check, set captions and skin URLs, and, for an edit, fill the boxes through GetShow, which
 * decodes each stored value. Button1_Click runs after Page_Load has refilled the shared fields on
 * a postback. It encodes every box, packs the values into a name/value/type table, inserts or
 * updates the row, regenerates the content page and reports the result through AdminMsg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// ASP.NET binds each protected control field to the control with the same ID. Renaming an ObriLin_
/// box therefore also means renaming its control and the column name used for it in Button1_Click
/// and GetShow.
/// </summary>
public class Garvanex_aspx_admin_Set_peifangshuju : System.Web.UI.Page
{
    /// <summary>
    /// Page_Load points this at the current skin's stylesheet, and P_Go at the same skin's image,
    /// on the first GET only.
    /// </summary>
    protected HtmlLink CssName;
    protected HtmlHead Head1;
    /// <summary>
    /// On the first GET this box receives the model's upload path and size joined by a bar. For
    /// example, a path "upload/" and a size 1024 give "upload/|1024".
    /// </summary>
    protected TextBox FilePicPath;
    protected ScriptManager ScriptManager1;
    protected Image P_Go;
    /// <summary>
    /// LitModelName gets a link back to the model's info list. LitSetName gets the insert or edit
    /// caption, chosen by whether Id is 0.
    /// </summary>
    protected Literal LitModelName;
    protected Literal LitSetName;
    /// <summary>
    /// NAME, FILL and INTRO are single boxes. The boxes in between come in triples numbered 1 to
    /// 30.
    /// </summary>
    protected TextBox ObriLin_NAME;
    protected TextBox ObriLin_FILL;
    /// <summary>
    /// Each triple COMPNn, Cnn, COMPSn is stored in the column of the same name without the
    /// ObriLin_ prefix. The declaration order here is also the order of the rows built in
    /// Button1_Click and of the reads in GetShow.
    /// </summary>
    protected TextBox ObriLin_COMPN1;
    protected TextBox ObriLin_Cn1;
    protected TextBox ObriLin_COMPS1;
    protected TextBox ObriLin_COMPN2;
    protected TextBox ObriLin_Cn2;
    protected TextBox ObriLin_COMPS2;
    protected TextBox ObriLin_COMPN3;
    protected TextBox ObriLin_Cn3;
    protected TextBox ObriLin_COMPS3;
    protected TextBox ObriLin_COMPN4;
    protected TextBox ObriLin_Cn4;
    protected TextBox ObriLin_COMPS4;
    protected TextBox ObriLin_COMPN5;
    protected TextBox ObriLin_Cn5;
    protected TextBox ObriLin_COMPS5;
    protected TextBox ObriLin_COMPN6;
    protected TextBox ObriLin_Cn6;
    protected TextBox ObriLin_COMPS6;
    protected TextBox ObriLin_COMPN7;
    protected TextBox ObriLin_Cn7;
    protected TextBox ObriLin_COMPS7;
    protected TextBox ObriLin_COMPN8;
    protected TextBox ObriLin_Cn8;
    protected TextBox ObriLin_COMPS8;
    protected TextBox ObriLin_COMPN9;
    protected TextBox ObriLin_Cn9;
    protected TextBox ObriLin_COMPS9;
    protected TextBox ObriLin_COMPN10;
    protected TextBox ObriLin_Cn10;
    protected TextBox ObriLin_COMPS10;
    protected TextBox ObriLin_COMPN11;
    protected TextBox ObriLin_Cn11;
    protected TextBox ObriLin_COMPS11;
    protected TextBox ObriLin_COMPN12;
    protected TextBox ObriLin_Cn12;
    protected TextBox ObriLin_COMPS12;
    protected TextBox ObriLin_COMPN13;
    protected TextBox ObriLin_Cn13;
    protected TextBox ObriLin_COMPS13;
    protected TextBox ObriLin_COMPN14;
    protected TextBox ObriLin_Cn14;
    protected TextBox ObriLin_COMPS14;
    protected TextBox ObriLin_COMPN15;
    protected TextBox ObriLin_Cn15;
    protected TextBox ObriLin_COMPS15;
    protected TextBox ObriLin_COMPN16;
    protected TextBox ObriLin_Cn16;
    protected TextBox ObriLin_COMPS16;
    protected TextBox ObriLin_COMPN17;
    protected TextBox ObriLin_Cn17;
    protected TextBox ObriLin_COMPS17;
    protected TextBox ObriLin_COMPN18;
    protected TextBox ObriLin_Cn18;
    protected TextBox ObriLin_COMPS18;
    protected TextBox ObriLin_COMPN19;
    protected TextBox ObriLin_Cn19;
    protected TextBox ObriLin_COMPS19;
    protected TextBox ObriLin_COMPN20;
    protected TextBox ObriLin_Cn20;
    protected TextBox ObriLin_COMPS20;
    protected TextBox ObriLin_COMPN21;
    protected TextBox ObriLin_Cn21;
    protected TextBox ObriLin_COMPS21;
    protected TextBox ObriLin_COMPN22;
    protected TextBox ObriLin_Cn22;
    protected TextBox ObriLin_COMPS22;
    protected TextBox ObriLin_COMPN23;
    protected TextBox ObriLin_Cn23;
    protected TextBox ObriLin_COMPS23;
    protected TextBox ObriLin_COMPN24;
    protected TextBox ObriLin_Cn24;
    protected TextBox ObriLin_COMPS24;
    protected TextBox ObriLin_COMPN25;
    protected TextBox ObriLin_Cn25;
    /// <summary>
    /// This box's name breaks the COMPSn pattern, as does the box for the first field of triple 30.
    /// The exact same text is used as the column name in Button1_Click and GetShow, so all three
    /// places must change together.
    /// </summary>
    protected TextBox ObriLin_含量25COMPS25;
    protected TextBox ObriLin_COMPN26;
    protected TextBox ObriLin_Cn26;
    protected TextBox ObriLin_COMPS26;
    protected TextBox ObriLin_COMPN27;
    protected TextBox ObriLin_Cn27;
    protected TextBox ObriLin_COMPS27;
    protected TextBox ObriLin_COMPN28;
    protected TextBox ObriLin_Cn28;
    protected TextBox ObriLin_COMPS28;
    protected TextBox ObriLin_COMPN29;
    protected TextBox ObriLin_Cn29;
    protected TextBox ObriLin_COMPS29;
    protected TextBox ObriLin_原料序号30COMPN30;
    protected TextBox ObriLin_Cn30;
    protected TextBox ObriLin_COMPS30;
    protected TextBox ObriLin_INTRO;
    protected Button Button1;
    protected HtmlForm form1;
    /// <summary>
    /// These business-layer helpers are created fresh with every page instance, so each request,
    /// postbacks included, starts with new ones.
    /// </summary>
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    /// <summary>
    /// Page_Load replaces this with the model loaded for D_U_peifangshuju before any other member
    /// reads ModelId, ModelName, UploadPath or UploadSize.
    /// </summary>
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
    /// <summary>
    /// Page_Load replaces this with the logged-in admin. Its GroupId feeds the column checks and,
    /// unless IsCustomPower is set, PowerId.
    /// </summary>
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
    /// Set only when an edited row passes CheckColumn, or when ColId is given. When both happen,
    /// the ColId column wins because it is assigned second.
    /// </summary>
    D.Model.M_Column modelColumn;
    /// <summary>
    /// Id is 0 for an add and the stored row's id for an edit. It is parsed afresh on every
    /// request, and Button1_Click overwrites it with the new id after an insert.
    /// </summary>
    int Id;
    int ColId;
    string DownFilePicPath = string.Empty;
    /// <summary>
    /// PowerId is the value passed to GetModelPower for model-level insert and edit checks.
    /// </summary>
    int PowerId;
    /// <summary>
    /// UrlReferrer holds either a referrer that passed IsWebUrl or the default info list URL.
    /// Button1_Click uses it for the back link after an edit.
    /// </summary>
    string UrlReferrer = string.Empty;
    /// <summary>
    /// Page_Load loads the stored row for Id on every edit request. Button1_Click reads its
    /// InsertWeb, AddTime and Click so an edit keeps them, and passes it to ExistsIntegralAndPoint.
    /// </summary>
    DataRow RowInfo;
    /// <summary>
    /// Every request passes through these steps in order: login check, power id, query string
    /// parsing, loading the model and row, column checks, then the first-GET-only setup.
    /// Button1_Click depends on the fields set here, because on a postback ASP.NET runs Load before
    /// the click handler.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check comes first; every later step assumes GetLoginModel returns the admin
        // who is logged in.
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        // A custom power replaces the group for model checks only. For example, GroupId 3 with
        // IsCustomPower set and PowerId 7 makes GetModelPower see 7, while getColumnAddData below
        // still receives GroupId 3.
        if (modelAdmin.IsCustomPower)
        {
            PowerId = modelAdmin.PowerId;
        }
        // The decoded referrer is kept only if IsWebUrl accepts it, for example a relative
        // "infolist.aspx?ModelId=12". An absolute URL with another scheme, such as "mailto:x", is
        // set to null so the default list URL is used later.
        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        if (UrlReferrer != null && !IsWebUrl(UrlReferrer))
        {
            UrlReferrer = null;
        }
        //接收传值
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // Text that int.Parse rejects, such as "abc" or a number beyond int range, throws an
            // exception here. The empty catch swallows it and Id stays 0, so the page takes the
            // add path.
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        // ColId is parsed the same way: a value that fails to parse leaves it at 0, which skips
        // the insert column check below.
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }

        #region 编辑
        // The model is loaded on postbacks too, because Button1_Click reads ModelId from it for
        // the power check, the default links and the page generation.
        modelInfoModel = bllInfoModel.GetModel("D_U_peifangshuju");
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        DownFilePicPath = modelInfoModel.UploadPath;
        //编辑
        if (Id != 0)
        {
            // The row is re-read on every edit request, so Button1_Click sees the values as stored
            // before this save.
            RowInfo = bllInfo.GetInfo("D_U_peifangshuju", "Id", Id);
            // When no row matches Id, AdminMsg receives an error text with a back link.
            if (RowInfo==null)
            {
                D.Common.Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            // Without a usable referrer, the back link becomes the model's info list. For example,
            // ModelId 12 gives "infolist.aspx?ModelId=12".
            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }
            //是否有编辑权限
            if (bllCreate.CheckColumn(RowInfo, "Col"))
            {
                // This step runs only when CheckColumn accepts the row's Col data. The row's
                // column is then loaded through Col_Id, and its AdminAddData is checked for "edit"
                // against the admin's GroupId rather than PowerId.
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit"))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        //增加
        if (ColId != 0)
        {
            // The same default back link applies when a column id is given.
            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }
            // When both Id and ColId are given, the Id == 0 test skips the insert check. The
            // column loaded here still replaces any column set by the edit branch above.
            modelColumn = bllColumn.GetModel(ColId);
            //获取栏目绑定的数据,判断是否有录入该栏目的权限
            if (Id == 0 && !bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert"))
            {
                D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        #endregion

        // Postbacks skip this block, so AJAX registration, skin URLs, captions, the model-level
        // power check and the GetShow fill happen only on the first GET.
        if (!Page.IsPostBack)
        {
            //注册AJAX类
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
            // The stylesheet and the button image both come from the folder of the current skin
            // name, for example "../css/skin/<name>/css.css".
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
            if (Id == 0)
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                // The third argument of GetModelPower is 1 for an insert and 2 for an edit, the
                // same values Button1_Click passes.
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                //是否有编辑权限
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "编辑信息";
            }
            // The value is the model's upload path, a bar, then its upload size, as in
            // "upload/|1024".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
            //获取编辑的内容
            if (Id != 0)
            {
                // The boxes are filled only on the first GET. On a postback the user's edits stay
                // in the boxes and are not overwritten by stored values before Button1_Click reads
                // them.
                GetShow();
            }
        }
    }
    /// <summary>
    /// Saves the form. By the time this runs, Page_Load has already set Id, RowInfo, PowerId and
    /// modelInfoModel for this request. The power check is repeated here because the first-GET
    /// check in Page_Load does not run on postback.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        // Id 0 checks insert power (1), and any other Id checks edit power (2). The message text
        // switches between the insert and edit wording to match.
        if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2))
        {
            D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        // A new row records this page's file name as InsertWeb, while an edit keeps whatever the
        // stored row holds.
        string InsertWeb = "set_peifangshuju.aspx";
        if (Id != 0)
        {
            InsertWeb = RowInfo["InsertWeb"].ToString();
        }
        // A new row gets the current time formatted by DateTime.ToString as its AddTime, while an
        // edit keeps the stored AddTime text.
        DateTime _AddTime = DateTime.Now;
        _AddTime = _AddTime.AddDays(0);
        string AddTime = _AddTime.ToString();
        if (Id != 0)
        {
            AddTime = RowInfo["AddTime"].ToString();
        }
        // UpdateTime is set to the current time on both adds and edits.
        _AddTime = DateTime.Now;
        string UpdateTime = _AddTime.ToString();
        // The click count starts at "0" for a new row, and an edit carries the stored count over
        // unchanged.
        string Click = "0";
        if (Id != 0)
        {
            Click = RowInfo["Click"].ToString();
        }
        // Each box is trimmed and passed through Encode before saving. GetShow applies Decode when
        // loading, so the two calls must stay paired for every field.
        string NAME = D.Common.Function.Encode(ObriLin_NAME.Text.Trim());
		string FILL = D.Common.Function.Encode(ObriLin_FILL.Text.Trim());
		string COMPN1 = D.Common.Function.Encode(ObriLin_COMPN1.Text.Trim());
		string Cn1 = D.Common.Function.Encode(ObriLin_Cn1.Text.Trim());
		string COMPS1 = D.Common.Function.Encode(ObriLin_COMPS1.Text.Trim());
		string COMPN2 = D.Common.Function.Encode(ObriLin_COMPN2.Text.Trim());
		string Cn2 = D.Common.Function.Encode(ObriLin_Cn2.Text.Trim());
		string COMPS2 = D.Common.Function.Encode(ObriLin_COMPS2.Text.Trim());
		string COMPN3 = D.Common.Function.Encode(ObriLin_COMPN3.Text.Trim());
		string Cn3 = D.Common.Function.Encode(ObriLin_Cn3.Text.Trim());
		string COMPS3 = D.Common.Function.Encode(ObriLin_COMPS3.Text.Trim());
		string COMPN4 = D.Common.Function.Encode(ObriLin_COMPN4.Text.Trim());
		string Cn4 = D.Common.Function.Encode(ObriLin_Cn4.Text.Trim());
		string COMPS4 = D.Common.Function.Encode(ObriLin_COMPS4.Text.Trim());
		string COMPN5 = D.Common.Function.Encode(ObriLin_COMPN5.Text.Trim());
		string Cn5 = D.Common.Function.Encode(ObriLin_Cn5.Text.Trim());
		string COMPS5 = D.Common.Function.Encode(ObriLin_COMPS5.Text.Trim());
		string COMPN6 = D.Common.Function.Encode(ObriLin_COMPN6.Text.Trim());
		string Cn6 = D.Common.Function.Encode(ObriLin_Cn6.Text.Trim());
		string COMPS6 = D.Common.Function.Encode(ObriLin_COMPS6.Text.Trim());
		string COMPN7 = D.Common.Function.Encode(ObriLin_COMPN7.Text.Trim());
		string Cn7 = D.Common.Function.Encode(ObriLin_Cn7.Text.Trim());
		string COMPS7 = D.Common.Function.Encode(ObriLin_COMPS7.Text.Trim());
		string COMPN8 = D.Common.Function.Encode(ObriLin_COMPN8.Text.Trim());
		string Cn8 = D.Common.Function.Encode(ObriLin_Cn8.Text.Trim());
		string COMPS8 = D.Common.Function.Encode(ObriLin_COMPS8.Text.Trim());
		string COMPN9 = D.Common.Function.Encode(ObriLin_COMPN9.Text.Trim());
		string Cn9 = D.Common.Function.Encode(ObriLin_Cn9.Text.Trim());
		string COMPS9 = D.Common.Function.Encode(ObriLin_COMPS9.Text.Trim());
		string COMPN10 = D.Common.Function.Encode(ObriLin_COMPN10.Text.Trim());
		string Cn10 = D.Common.Function.Encode(ObriLin_Cn10.Text.Trim());
		string COMPS10 = D.Common.Function.Encode(ObriLin_COMPS10.Text.Trim());
		string COMPN11 = D.Common.Function.Encode(ObriLin_COMPN11.Text.Trim());
		string Cn11 = D.Common.Function.Encode(ObriLin_Cn11.Text.Trim());
		string COMPS11 = D.Common.Function.Encode(ObriLin_COMPS11.Text.Trim());
		string COMPN12 = D.Common.Function.Encode(ObriLin_COMPN12.Text.Trim());
		string Cn12 = D.Common.Function.Encode(ObriLin_Cn12.Text.Trim());
		string COMPS12 = D.Common.Function.Encode(ObriLin_COMPS12.Text.Trim());
		string COMPN13 = D.Common.Function.Encode(ObriLin_COMPN13.Text.Trim());
		string Cn13 = D.Common.Function.Encode(ObriLin_Cn13.Text.Trim());
		string COMPS13 = D.Common.Function.Encode(ObriLin_COMPS13.Text.Trim());
		string COMPN14 = D.Common.Function.Encode(ObriLin_COMPN14.Text.Trim());
		string Cn14 = D.Common.Function.Encode(ObriLin_Cn14.Text.Trim());
		string COMPS14 = D.Common.Function.Encode(ObriLin_COMPS14.Text.Trim());
		string COMPN15 = D.Common.Function.Encode(ObriLin_COMPN15.Text.Trim());
		string Cn15 = D.Common.Function.Encode(ObriLin_Cn15.Text.Trim());
		string COMPS15 = D.Common.Function.Encode(ObriLin_COMPS15.Text.Trim());
		string COMPN16 = D.Common.Function.Encode(ObriLin_COMPN16.Text.Trim());
		string Cn16 = D.Common.Function.Encode(ObriLin_Cn16.Text.Trim());
		string COMPS16 = D.Common.Function.Encode(ObriLin_COMPS16.Text.Trim());
		string COMPN17 = D.Common.Function.Encode(ObriLin_COMPN17.Text.Trim());
		string Cn17 = D.Common.Function.Encode(ObriLin_Cn17.Text.Trim());
		string COMPS17 = D.Common.Function.Encode(ObriLin_COMPS17.Text.Trim());
		string COMPN18 = D.Common.Function.Encode(ObriLin_COMPN18.Text.Trim());
		string Cn18 = D.Common.Function.Encode(ObriLin_Cn18.Text.Trim());
		string COMPS18 = D.Common.Function.Encode(ObriLin_COMPS18.Text.Trim());
		string COMPN19 = D.Common.Function.Encode(ObriLin_COMPN19.Text.Trim());
		string Cn19 = D.Common.Function.Encode(ObriLin_Cn19.Text.Trim());
		string COMPS19 = D.Common.Function.Encode(ObriLin_COMPS19.Text.Trim());
		string COMPN20 = D.Common.Function.Encode(ObriLin_COMPN20.Text.Trim());
		string Cn20 = D.Common.Function.Encode(ObriLin_Cn20.Text.Trim());
		string COMPS20 = D.Common.Function.Encode(ObriLin_COMPS20.Text.Trim());
		string COMPN21 = D.Common.Function.Encode(ObriLin_COMPN21.Text.Trim());
		string Cn21 = D.Common.Function.Encode(ObriLin_Cn21.Text.Trim());
		string COMPS21 = D.Common.Function.Encode(ObriLin_COMPS21.Text.Trim());
		string COMPN22 = D.Common.Function.Encode(ObriLin_COMPN22.Text.Trim());
		string Cn22 = D.Common.Function.Encode(ObriLin_Cn22.Text.Trim());
		string COMPS22 = D.Common.Function.Encode(ObriLin_COMPS22.Text.Trim());
		string COMPN23 = D.Common.Function.Encode(ObriLin_COMPN23.Text.Trim());
		string Cn23 = D.Common.Function.Encode(ObriLin_Cn23.Text.Trim());
		string COMPS23 = D.Common.Function.Encode(ObriLin_COMPS23.Text.Trim());
		string COMPN24 = D.Common.Function.Encode(ObriLin_COMPN24.Text.Trim());
		string Cn24 = D.Common.Function.Encode(ObriLin_Cn24.Text.Trim());
		string COMPS24 = D.Common.Function.Encode(ObriLin_COMPS24.Text.Trim());
		string COMPN25 = D.Common.Function.Encode(ObriLin_COMPN25.Text.Trim());
		string Cn25 = D.Common.Function.Encode(ObriLin_Cn25.Text.Trim());
		string 含量25COMPS25 = D.Common.Function.Encode(ObriLin_含量25COMPS25.Text.Trim());
		string COMPN26 = D.Common.Function.Encode(ObriLin_COMPN26.Text.Trim());
		string Cn26 = D.Common.Function.Encode(ObriLin_Cn26.Text.Trim());
		string COMPS26 = D.Common.Function.Encode(ObriLin_COMPS26.Text.Trim());
		string COMPN27 = D.Common.Function.Encode(ObriLin_COMPN27.Text.Trim());
		string Cn27 = D.Common.Function.Encode(ObriLin_Cn27.Text.Trim());
		string COMPS27 = D.Common.Function.Encode(ObriLin_COMPS27.Text.Trim());
		string COMPN28 = D.Common.Function.Encode(ObriLin_COMPN28.Text.Trim());
		string Cn28 = D.Common.Function.Encode(ObriLin_Cn28.Text.Trim());
		string COMPS28 = D.Common.Function.Encode(ObriLin_COMPS28.Text.Trim());
		string COMPN29 = D.Common.Function.Encode(ObriLin_COMPN29.Text.Trim());
		string Cn29 = D.Common.Function.Encode(ObriLin_Cn29.Text.Trim());
		string COMPS29 = D.Common.Function.Encode(ObriLin_COMPS29.Text.Trim());
		string 原料序号30COMPN30 = D.Common.Function.Encode(ObriLin_原料序号30COMPN30.Text.Trim());
		string Cn30 = D.Common.Function.Encode(ObriLin_Cn30.Text.Trim());
		string COMPS30 = D.Common.Function.Encode(ObriLin_COMPS30.Text.Trim());
		string INTRO = D.Common.Function.Encode(ObriLin_INTRO.Text.Trim());
        // Each row of this table describes one column to write: FieldName is the column name,
        // FieldValue is the value as a string, and FieldData is a type tag ("VarChar", "Date" or
        // "Integer"). AddInfoModel and UpdateInfoModel receive the table as a whole.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow dr = null;
        dr = dt.NewRow();
        // The four bookkeeping columns come first, each with its own type tag.
        dr[0] = "InsertWeb";
        dr[1] = InsertWeb;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "AddTime";
        dr[1] = AddTime;
        dr[2] = "Date";
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "UpdateTime";
        dr[1] = UpdateTime;
        dr[2] = "Date";
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Click";
        dr[1] = Click;
        dr[2] = "Integer";
        dt.Rows.Add(dr);
		 // From here on, each text box contributes one VarChar row named after its column, in
		 // declaration order. Adding a field therefore needs a control, an Encode line, a row here
		 // and a GetShow line.
		 dr = dt.NewRow();
        dr[0] = "NAME";
        dr[1] = NAME;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "FILL";
        dr[1] = FILL;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN1";
        dr[1] = COMPN1;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn1";
        dr[1] = Cn1;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS1";
        dr[1] = COMPS1;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN2";
        dr[1] = COMPN2;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn2";
        dr[1] = Cn2;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS2";
        dr[1] = COMPS2;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN3";
        dr[1] = COMPN3;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn3";
        dr[1] = Cn3;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS3";
        dr[1] = COMPS3;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN4";
        dr[1] = COMPN4;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn4";
        dr[1] = Cn4;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS4";
        dr[1] = COMPS4;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN5";
        dr[1] = COMPN5;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn5";
        dr[1] = Cn5;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS5";
        dr[1] = COMPS5;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN6";
        dr[1] = COMPN6;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn6";
        dr[1] = Cn6;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS6";
        dr[1] = COMPS6;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN7";
        dr[1] = COMPN7;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn7";
        dr[1] = Cn7;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS7";
        dr[1] = COMPS7;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN8";
        dr[1] = COMPN8;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn8";
        dr[1] = Cn8;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS8";
        dr[1] = COMPS8;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN9";
        dr[1] = COMPN9;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn9";
        dr[1] = Cn9;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS9";
        dr[1] = COMPS9;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN10";
        dr[1] = COMPN10;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn10";
        dr[1] = Cn10;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS10";
        dr[1] = COMPS10;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN11";
        dr[1] = COMPN11;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn11";
        dr[1] = Cn11;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS11";
        dr[1] = COMPS11;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN12";
        dr[1] = COMPN12;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn12";
        dr[1] = Cn12;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS12";
        dr[1] = COMPS12;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN13";
        dr[1] = COMPN13;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn13";
        dr[1] = Cn13;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS13";
        dr[1] = COMPS13;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN14";
        dr[1] = COMPN14;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn14";
        dr[1] = Cn14;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS14";
        dr[1] = COMPS14;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN15";
        dr[1] = COMPN15;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn15";
        dr[1] = Cn15;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS15";
        dr[1] = COMPS15;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN16";
        dr[1] = COMPN16;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn16";
        dr[1] = Cn16;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS16";
        dr[1] = COMPS16;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN17";
        dr[1] = COMPN17;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn17";
        dr[1] = Cn17;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS17";
        dr[1] = COMPS17;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN18";
        dr[1] = COMPN18;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn18";
        dr[1] = Cn18;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS18";
        dr[1] = COMPS18;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN19";
        dr[1] = COMPN19;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn19";
        dr[1] = Cn19;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS19";
        dr[1] = COMPS19;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN20";
        dr[1] = COMPN20;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn20";
        dr[1] = Cn20;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS20";
        dr[1] = COMPS20;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN21";
        dr[1] = COMPN21;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn21";
        dr[1] = Cn21;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS21";
        dr[1] = COMPS21;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN22";
        dr[1] = COMPN22;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn22";
        dr[1] = Cn22;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS22";
        dr[1] = COMPS22;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN23";
        dr[1] = COMPN23;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn23";
        dr[1] = Cn23;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS23";
        dr[1] = COMPS23;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN24";
        dr[1] = COMPN24;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn24";
        dr[1] = Cn24;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS24";
        dr[1] = COMPS24;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN25";
        dr[1] = COMPN25;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn25";
        dr[1] = Cn25;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 // This row name is the exact column name also read in GetShow, odd pattern included.
		 dr = dt.NewRow();
        dr[0] = "含量25COMPS25";
        dr[1] = 含量25COMPS25;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN26";
        dr[1] = COMPN26;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn26";
        dr[1] = Cn26;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS26";
        dr[1] = COMPS26;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN27";
        dr[1] = COMPN27;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn27";
        dr[1] = Cn27;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS27";
        dr[1] = COMPS27;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN28";
        dr[1] = COMPN28;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn28";
        dr[1] = Cn28;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS28";
        dr[1] = COMPS28;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPN29";
        dr[1] = COMPN29;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn29";
        dr[1] = Cn29;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS29";
        dr[1] = COMPS29;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        // As with triple 25, this row name matches the column name read in GetShow exactly.
        dr[0] = "原料序号30COMPN30";
        dr[1] = 原料序号30COMPN30;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "Cn30";
        dr[1] = Cn30;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "COMPS30";
        dr[1] = COMPS30;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
		 dr = dt.NewRow();
        dr[0] = "INTRO";
        dr[1] = INTRO;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);
        // The Id row is appended only for an edit, where UpdateInfoModel is told that "Id" is the
        // key column. An add sends no Id row.
        if (Id != 0)
        {
            dr = dt.NewRow();
            dr[0] = "Id";
            dr[1] = Id;
            dr[2] = "Integer";
            dt.Rows.Add(dr);
        }
        //添加
        if (Id == 0)
        {
            // AddInfoModel returns the new row's id, which is stored in Id. Create and the edit
            // link below then target the new record. For example, a returned 57 gives the link
            // "info/Set_peifangshuju.aspx?Id=57".
            Id = bllModel.AddInfoModel("D_U_peifangshuju", dt);
            //生成内容页
            bllAutoCreate.Create(modelInfoModel, Id);
            // The success message offers three links: back to the model's list, edit the new
            // record, and add another.
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_peifangshuju.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_peifangshuju.aspx'>继续添加信息</a></li>");
        }
        //修改
        else
        {
            //会员积分
            bllInfoModel.ExistsIntegralAndPoint("D_U_peifangshuju", RowInfo, 2);
            // ExistsIntegralAndPoint runs before the update and receives RowInfo as loaded at the
            // start of this request, so it sees the stored values, not the ones being saved.
            // ContributeHortation and Create run only after the update.
            bllModel.UpdateInfoModel("D_U_peifangshuju", dt, "Id");
            //投稿奖励
            bllInfoModel.ContributeHortation("D_U_peifangshuju", 0, Id);
            //生成内容页
            bllAutoCreate.Create(modelInfoModel, Id);
            // In the back link, the referrer is attribute-encoded. In the edit link it is
            // URL-encoded first, so its own '?' and '=' stay inside the UrlReferrer value instead
            // of splitting the outer query. For example, "infolist.aspx?ModelId=12" travels as one
            // value. On the next load it is decoded and checked by IsWebUrl again.
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='"+HttpUtility.HtmlAttributeEncode(UrlReferrer)+"'>返回信息列表</a> <a href='info/Set_peifangshuju.aspx?Id=" + Id + "&UrlReferrer="+HttpUtility.HtmlAttributeEncode(D.Common.Function.UrlEncode(UrlReferrer))+"'>修改信息</a> <a href='info/Set_peifangshuju.aspx'>继续添加信息</a></li>");
        }
    }
    /// <summary>
    /// 验证
    /// </summary>
    private void Exists()
    {
        
    }
    private static bool IsWebUrl(string url)
    {
        Uri uri;
        // Once the text parses as an absolute URI, only its scheme decides the result, and only
        // http and https pass.
        if (Uri.TryCreate(url, UriKind.Absolute, out uri))
        {
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }
        // When the text is not an absolute URI, it passes if it has no colon, or if a '/', '?' or
        // '#' comes before the first colon, which puts the colon after the start of a path. For
        // example, in "list.aspx?a=b:c" the '?' at index 9 precedes the colon at 13, so it is
        // true. Text with a colon and no such delimiter is false.
        int colon = url.IndexOf(':');
        int delimiter = url.IndexOfAny(new char[] { '/', '?', '#' });
        return colon < 0 || (delimiter >= 0 && delimiter < colon);
    }
    #region 数据信息
    /// <summary>
    ///编辑时，获取信息
    /// </summary>
    private void GetShow()
    {
        // Fills every box from the RowInfo column of the same name, through Decode, pairing with
        // the Encode calls in Button1_Click. It runs only on the first GET of an edit, after
        // Page_Load has loaded RowInfo. A DBNull value becomes an empty string through ToString.
        ObriLin_NAME.Text = D.Common.Function.Decode(RowInfo["NAME"].ToString());
		ObriLin_FILL.Text = D.Common.Function.Decode(RowInfo["FILL"].ToString());
		ObriLin_COMPN1.Text = D.Common.Function.Decode(RowInfo["COMPN1"].ToString());
		ObriLin_Cn1.Text = D.Common.Function.Decode(RowInfo["Cn1"].ToString());
		ObriLin_COMPS1.Text = D.Common.Function.Decode(RowInfo["COMPS1"].ToString());
		ObriLin_COMPN2.Text = D.Common.Function.Decode(RowInfo["COMPN2"].ToString());
		ObriLin_Cn2.Text = D.Common.Function.Decode(RowInfo["Cn2"].ToString());
		ObriLin_COMPS2.Text = D.Common.Function.Decode(RowInfo["COMPS2"].ToString());
		ObriLin_COMPN3.Text = D.Common.Function.Decode(RowInfo["COMPN3"].ToString());
		ObriLin_Cn3.Text = D.Common.Function.Decode(RowInfo["Cn3"].ToString());
		ObriLin_COMPS3.Text = D.Common.Function.Decode(RowInfo["COMPS3"].ToString());
		ObriLin_COMPN4.Text = D.Common.Function.Decode(RowInfo["COMPN4"].ToString());
		ObriLin_Cn4.Text = D.Common.Function.Decode(RowInfo["Cn4"].ToString());
		ObriLin_COMPS4.Text = D.Common.Function.Decode(RowInfo["COMPS4"].ToString());
		ObriLin_COMPN5.Text = D.Common.Function.Decode(RowInfo["COMPN5"].ToString());
		ObriLin_Cn5.Text = D.Common.Function.Decode(RowInfo["Cn5"].ToString());
		ObriLin_COMPS5.Text = D.Common.Function.Decode(RowInfo["COMPS5"].ToString());
		ObriLin_COMPN6.Text = D.Common.Function.Decode(RowInfo["COMPN6"].ToString());
		ObriLin_Cn6.Text = D.Common.Function.Decode(RowInfo["Cn6"].ToString());
		ObriLin_COMPS6.Text = D.Common.Function.Decode(RowInfo["COMPS6"].ToString());
		ObriLin_COMPN7.Text = D.Common.Function.Decode(RowInfo["COMPN7"].ToString());
		ObriLin_Cn7.Text = D.Common.Function.Decode(RowInfo["Cn7"].ToString());
		ObriLin_COMPS7.Text = D.Common.Function.Decode(RowInfo["COMPS7"].ToString());
		ObriLin_COMPN8.Text = D.Common.Function.Decode(RowInfo["COMPN8"].ToString());
		ObriLin_Cn8.Text = D.Common.Function.Decode(RowInfo["Cn8"].ToString());
		ObriLin_COMPS8.Text = D.Common.Function.Decode(RowInfo["COMPS8"].ToString());
		ObriLin_COMPN9.Text = D.Common.Function.Decode(RowInfo["COMPN9"].ToString());
		ObriLin_Cn9.Text = D.Common.Function.Decode(RowInfo["Cn9"].ToString());
		ObriLin_COMPS9.Text = D.Common.Function.Decode(RowInfo["COMPS9"].ToString());
		ObriLin_COMPN10.Text = D.Common.Function.Decode(RowInfo["COMPN10"].ToString());
		ObriLin_Cn10.Text = D.Common.Function.Decode(RowInfo["Cn10"].ToString());
		ObriLin_COMPS10.Text = D.Common.Function.Decode(RowInfo["COMPS10"].ToString());
		ObriLin_COMPN11.Text = D.Common.Function.Decode(RowInfo["COMPN11"].ToString());
		ObriLin_Cn11.Text = D.Common.Function.Decode(RowInfo["Cn11"].ToString());
		ObriLin_COMPS11.Text = D.Common.Function.Decode(RowInfo["COMPS11"].ToString());
		ObriLin_COMPN12.Text = D.Common.Function.Decode(RowInfo["COMPN12"].ToString());
		ObriLin_Cn12.Text = D.Common.Function.Decode(RowInfo["Cn12"].ToString());
		ObriLin_COMPS12.Text = D.Common.Function.Decode(RowInfo["COMPS12"].ToString());
		ObriLin_COMPN13.Text = D.Common.Function.Decode(RowInfo["COMPN13"].ToString());
		ObriLin_Cn13.Text = D.Common.Function.Decode(RowInfo["Cn13"].ToString());
		ObriLin_COMPS13.Text = D.Common.Function.Decode(RowInfo["COMPS13"].ToString());
		ObriLin_COMPN14.Text = D.Common.Function.Decode(RowInfo["COMPN14"].ToString());
		ObriLin_Cn14.Text = D.Common.Function.Decode(RowInfo["Cn14"].ToString());
		ObriLin_COMPS14.Text = D.Common.Function.Decode(RowInfo["COMPS14"].ToString());
		ObriLin_COMPN15.Text = D.Common.Function.Decode(RowInfo["COMPN15"].ToString());
		ObriLin_Cn15.Text = D.Common.Function.Decode(RowInfo["Cn15"].ToString());
		ObriLin_COMPS15.Text = D.Common.Function.Decode(RowInfo["COMPS15"].ToString());
		ObriLin_COMPN16.Text = D.Common.Function.Decode(RowInfo["COMPN16"].ToString());
		ObriLin_Cn16.Text = D.Common.Function.Decode(RowInfo["Cn16"].ToString());
		ObriLin_COMPS16.Text = D.Common.Function.Decode(RowInfo["COMPS16"].ToString());
		ObriLin_COMPN17.Text = D.Common.Function.Decode(RowInfo["COMPN17"].ToString());
		ObriLin_Cn17.Text = D.Common.Function.Decode(RowInfo["Cn17"].ToString());
		ObriLin_COMPS17.Text = D.Common.Function.Decode(RowInfo["COMPS17"].ToString());
		ObriLin_COMPN18.Text = D.Common.Function.Decode(RowInfo["COMPN18"].ToString());
		ObriLin_Cn18.Text = D.Common.Function.Decode(RowInfo["Cn18"].ToString());
		ObriLin_COMPS18.Text = D.Common.Function.Decode(RowInfo["COMPS18"].ToString());
		ObriLin_COMPN19.Text = D.Common.Function.Decode(RowInfo["COMPN19"].ToString());
		ObriLin_Cn19.Text = D.Common.Function.Decode(RowInfo["Cn19"].ToString());
		ObriLin_COMPS19.Text = D.Common.Function.Decode(RowInfo["COMPS19"].ToString());
		ObriLin_COMPN20.Text = D.Common.Function.Decode(RowInfo["COMPN20"].ToString());
		ObriLin_Cn20.Text = D.Common.Function.Decode(RowInfo["Cn20"].ToString());
		ObriLin_COMPS20.Text = D.Common.Function.Decode(RowInfo["COMPS20"].ToString());
		ObriLin_COMPN21.Text = D.Common.Function.Decode(RowInfo["COMPN21"].ToString());
		ObriLin_Cn21.Text = D.Common.Function.Decode(RowInfo["Cn21"].ToString());
		ObriLin_COMPS21.Text = D.Common.Function.Decode(RowInfo["COMPS21"].ToString());
		ObriLin_COMPN22.Text = D.Common.Function.Decode(RowInfo["COMPN22"].ToString());
		ObriLin_Cn22.Text = D.Common.Function.Decode(RowInfo["Cn22"].ToString());
		ObriLin_COMPS22.Text = D.Common.Function.Decode(RowInfo["COMPS22"].ToString());
		ObriLin_COMPN23.Text = D.Common.Function.Decode(RowInfo["COMPN23"].ToString());
		ObriLin_Cn23.Text = D.Common.Function.Decode(RowInfo["Cn23"].ToString());
		ObriLin_COMPS23.Text = D.Common.Function.Decode(RowInfo["COMPS23"].ToString());
		ObriLin_COMPN24.Text = D.Common.Function.Decode(RowInfo["COMPN24"].ToString());
		ObriLin_Cn24.Text = D.Common.Function.Decode(RowInfo["Cn24"].ToString());
		ObriLin_COMPS24.Text = D.Common.Function.Decode(RowInfo["COMPS24"].ToString());
		ObriLin_COMPN25.Text = D.Common.Function.Decode(RowInfo["COMPN25"].ToString());
		ObriLin_Cn25.Text = D.Common.Function.Decode(RowInfo["Cn25"].ToString());
		// The column name here is the exact text used for the matching row in Button1_Click.
		ObriLin_含量25COMPS25.Text = D.Common.Function.Decode(RowInfo["含量25COMPS25"].ToString());
		ObriLin_COMPN26.Text = D.Common.Function.Decode(RowInfo["COMPN26"].ToString());
		ObriLin_Cn26.Text = D.Common.Function.Decode(RowInfo["Cn26"].ToString());
		ObriLin_COMPS26.Text = D.Common.Function.Decode(RowInfo["COMPS26"].ToString());
		ObriLin_COMPN27.Text = D.Common.Function.Decode(RowInfo["COMPN27"].ToString());
		ObriLin_Cn27.Text = D.Common.Function.Decode(RowInfo["Cn27"].ToString());
		ObriLin_COMPS27.Text = D.Common.Function.Decode(RowInfo["COMPS27"].ToString());
		ObriLin_COMPN28.Text = D.Common.Function.Decode(RowInfo["COMPN28"].ToString());
		ObriLin_Cn28.Text = D.Common.Function.Decode(RowInfo["Cn28"].ToString());
		ObriLin_COMPS28.Text = D.Common.Function.Decode(RowInfo["COMPS28"].ToString());
		ObriLin_COMPN29.Text = D.Common.Function.Decode(RowInfo["COMPN29"].ToString());
		ObriLin_Cn29.Text = D.Common.Function.Decode(RowInfo["Cn29"].ToString());
		ObriLin_COMPS29.Text = D.Common.Function.Decode(RowInfo["COMPS29"].ToString());
		// This column name must match both the control ID and the row name used in Button1_Click.
		ObriLin_原料序号30COMPN30.Text = D.Common.Function.Decode(RowInfo["原料序号30COMPN30"].ToString());
		ObriLin_Cn30.Text = D.Common.Function.Decode(RowInfo["Cn30"].ToString());
		ObriLin_COMPS30.Text = D.Common.Function.Decode(RowInfo["COMPS30"].ToString());
		// INTRO is the last field read here, just as it is the last text row added in
		// Button1_Click.
		ObriLin_INTRO.Text = D.Common.Function.Decode(RowInfo["INTRO"].ToString());
    }
    #endregion
}
