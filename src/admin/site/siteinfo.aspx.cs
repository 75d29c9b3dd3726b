/*
 * Admin page that loads the site-wide settings record, shows it in one large form and writes the
 * edited form back. Every request first runs the login check and loads modelSite through bllSite.
 * On the first GET, Page_Load fills the list controls (font families, file postfixes, user models)
 * and then ShowInfo copies the model and three API values from a separate XML config into the
 * controls. On postback, btnSubmit_Click runs Exists, copies the controls back into the modelSite
 * that Page_Load loaded, saves it with SetSite, writes the API values to the XML file and clears
 * the verification-code caches. Several settings are stored as pipe-joined True/False lists, and
 * the watermark position is a remapped number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using D.Common;
using D.Model;
using D.BLL;


/// <summary>
/// The page is marked as requiring session state, so session data is available to the handlers and
/// to the calls they make. The protected fields below are the form's controls, matched to the
/// markup by their IDs; the private fields are per-request helpers, because a new page instance is
/// built for each request.
/// </summary>
public class admin_site_SiteInfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.WebControls.TextBox txtSiteName;
    protected System.Web.UI.WebControls.TextBox txtDomain;
    protected System.Web.UI.WebControls.TextBox txtLogoURL;
    protected System.Web.UI.WebControls.TextBox txtBannerURL;
    protected System.Web.UI.WebControls.TextBox txtCopyRight;
    protected System.Web.UI.WebControls.RadioButtonList ServerThread;
    protected System.Web.UI.WebControls.CheckBox IsHtml;
    protected System.Web.UI.WebControls.CheckBox IsURLRewriting;
    protected System.Web.UI.WebControls.RadioButtonList CreatePath;
    protected System.Web.UI.WebControls.TextBox txtHomeTemplate;
    protected System.Web.UI.WebControls.RadioButtonList IsOpenMobile;
    protected System.Web.UI.WebControls.TextBox txtMobileHomeTemplate;
    protected System.Web.UI.WebControls.RadioButtonList radIsOpenWeiXin;
    protected System.Web.UI.WebControls.TextBox txtWeiXinTemplate;
    protected System.Web.UI.WebControls.RadioButtonList HomePostfix;
    protected System.Web.UI.WebControls.TextBox txtHomeKeyWords;
    protected System.Web.UI.WebControls.TextBox txtHomeDescription;
    protected System.Web.UI.WebControls.CheckBox IsOpenCertCode;
    protected System.Web.UI.WebControls.RadioButtonList RadAdminIpLimit;
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.WebControls.TextBox txtColumnDir;
    protected System.Web.UI.WebControls.RadioButtonList RadioEditor;
    protected System.Web.UI.WebControls.RadioButtonList radImagePath;
    protected System.Web.UI.WebControls.TextBox txtImageDomain;
    protected System.Web.UI.WebControls.TextBox txtInfoCreateNum;
    protected System.Web.UI.WebControls.TextBox txtExpandTable;
    protected System.Web.UI.WebControls.TextBox txtSearchTime;
    protected System.Web.UI.WebControls.TextBox txtPageSize;
    protected System.Web.UI.WebControls.TextBox txtUploadPic;
    protected System.Web.UI.WebControls.TextBox txtUploadVideo;
    protected System.Web.UI.WebControls.TextBox txtUploadAudio;
    protected System.Web.UI.WebControls.TextBox txtUploadSoft;
    protected System.Web.UI.WebControls.TextBox txtUploadOther;
    protected System.Web.UI.WebControls.RadioButtonList UploadAutoName;
    protected System.Web.UI.WebControls.CheckBox DelInfoImage;
    protected System.Web.UI.WebControls.CheckBox DelInfoHtml;
    protected System.Web.UI.WebControls.CheckBox PageClickModel;
    protected System.Web.UI.WebControls.CheckBox PageClickColumn;
    protected System.Web.UI.WebControls.CheckBox PageClickSinglePage;
    protected System.Web.UI.WebControls.CheckBox PageClickSpecial;
    protected System.Web.UI.WebControls.CheckBox MetaIndex;
    protected System.Web.UI.WebControls.CheckBox MetaModel;
    protected System.Web.UI.WebControls.CheckBox MetaColumn;
    protected System.Web.UI.WebControls.CheckBox MetaSinglePage;
    protected System.Web.UI.WebControls.CheckBox MetaSpecial;
    protected System.Web.UI.WebControls.CheckBox CommonIndex;
    protected System.Web.UI.WebControls.CheckBox CommonModel;
    protected System.Web.UI.WebControls.CheckBox CommonColumn;
    protected System.Web.UI.WebControls.CheckBox CommonInfo;
    protected System.Web.UI.WebControls.CheckBox CommonSinglePage;
    protected System.Web.UI.WebControls.CheckBox CommonSpecial;
    protected System.Web.UI.WebControls.CheckBox XmlhttpIndex;
    protected System.Web.UI.WebControls.CheckBox XmlhttpModel;
    protected System.Web.UI.WebControls.CheckBox XmlhttpColumn;
    protected System.Web.UI.WebControls.CheckBox XmlhttpInfo;
    protected System.Web.UI.WebControls.CheckBox XmlhttpSinglePage;
    protected System.Web.UI.WebControls.CheckBox XmlhttpSpecial;
    protected System.Web.UI.WebControls.TextBox txtSingleInfo;
    protected System.Web.UI.WebControls.TextBox txtEmailServerAddress;
    protected System.Web.UI.WebControls.TextBox txtServerUserName;
    protected System.Web.UI.WebControls.TextBox txtServerUserPass;
    protected System.Web.UI.WebControls.TextBox txtEmailServerPort;
    protected System.Web.UI.WebControls.TextBox txtEmailSubject;
    protected System.Web.UI.WebControls.TextBox txtEmailTemplate;
    protected System.Web.UI.WebControls.CheckBox SaveEmailAddress;
    protected System.Web.UI.WebControls.RadioButtonList EditorWaterMark;
    protected System.Web.UI.WebControls.RadioButtonList WaterMarkType;
    protected System.Web.UI.WebControls.TextBox txtWaterMarkStr;
    protected System.Web.UI.WebControls.TextBox txtWaterMarkFontSize;
    protected System.Web.UI.WebControls.DropDownList ddlWaterMarkFontName;
    protected System.Web.UI.WebControls.TextBox txtWaterMarkFontColor;
    protected System.Web.UI.WebControls.RadioButtonList WaterMarkIsBold;
    protected System.Web.UI.WebControls.TextBox txtWaterMarkPath;
    protected System.Web.UI.WebControls.TextBox txtWaterMarkLight;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos1;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos2;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos3;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos4;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos5;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos6;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos7;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos8;
    protected System.Web.UI.WebControls.RadioButton RadioWaterMarkPos9;
    protected System.Web.UI.WebControls.TextBox txtAdminFolder;
    protected System.Web.UI.WebControls.TextBox txtUploadFolder;
    protected System.Web.UI.WebControls.TextBox txtUploadFolderToPath;
    protected System.Web.UI.WebControls.TextBox txtUploadFolderToDomain;
    protected System.Web.UI.WebControls.TextBox txtTemplateFolder;
    protected System.Web.UI.WebControls.TextBox txtHtmlFolder;
    protected System.Web.UI.WebControls.TextBox txtTagFolder;
    protected System.Web.UI.WebControls.TextBox txtSpecialFolder;
    protected System.Web.UI.WebControls.TextBox txtVerCode;
    protected System.Web.UI.WebControls.TextBox txtVerCodeLength;
    protected System.Web.UI.WebControls.TextBox txtVerCodeFontSize;
    protected System.Web.UI.WebControls.RadioButtonList RadioBbsReg;
    protected System.Web.UI.WebControls.RadioButtonList RadBbsType;
    protected System.Web.UI.WebControls.DropDownList DropWebModel;
    protected System.Web.UI.WebControls.TextBox txtdzUrl;
    protected System.Web.UI.WebControls.TextBox txtdzapikey;
    protected System.Web.UI.WebControls.TextBox txtdzSecret;
    protected System.Web.UI.WebControls.DropDownList dropQQUserModel;
    protected System.Web.UI.WebControls.TextBox txtQQAppId;
    protected System.Web.UI.WebControls.TextBox txtQQKey;
    protected System.Web.UI.WebControls.DropDownList dropSinaUserModel;
    protected System.Web.UI.WebControls.TextBox txtSinaAppKey;
    protected System.Web.UI.WebControls.TextBox txtSinaAppSercet;
    protected System.Web.UI.WebControls.DropDownList dropTaoBaoUserModel;
    protected System.Web.UI.WebControls.TextBox txtTaoBaoAppKey;
    protected System.Web.UI.WebControls.TextBox txtTaoBaoAppSercet;
    protected System.Web.UI.WebControls.DropDownList dropRenRenUserModel;
    protected System.Web.UI.WebControls.TextBox txtRenRenAppKey;
    protected System.Web.UI.WebControls.TextBox txtRenRenAppSercet;
    protected System.Web.UI.WebControls.DropDownList dropDouBanUserModel;
    protected System.Web.UI.WebControls.TextBox txtDouBanAppKey;
    protected System.Web.UI.WebControls.TextBox txtDouBanAppSercet;
    protected System.Web.UI.WebControls.DropDownList dropTQQUserModel;
    protected System.Web.UI.WebControls.TextBox txtTQQAppKey;
    protected System.Web.UI.WebControls.TextBox txtTQQAppSercet;
    protected System.Web.UI.WebControls.RadioButtonList radHttpModule;
    protected System.Web.UI.WebControls.RadioButtonList radHttpModulePageLog;
    protected System.Web.UI.WebControls.TextBox txtHttpModuleExt;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Used only in Page_Load, where CheckIsLogin runs with the key "SiteInfo" before any settings
    /// are read or written.
    /// </summary>
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    
    /// <summary>
    /// Reads the settings record in Page_Load through GetModel and saves it in btnSubmit_Click
    /// through SetSite.
    /// </summary>
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    
    /// <summary>
    /// The instance created here is replaced in Page_Load on every request by the record from
    /// bllSite.GetModel, so ShowInfo and btnSubmit_Click both work on stored data and not on this
    /// empty default. On save, any property the form does not set keeps its loaded value, because
    /// the click handler runs after Page_Load on the same object.
    /// </summary>
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    
    /// <summary>
    /// Used only after a save, to clear the three verification-code caches.
    /// </summary>
    private D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    
    /// <summary>
    /// Supplies the user model table whose rows fill DropWebModel and the six login-provider
    /// drop-downs.
    /// </summary>
    private D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    
    /// <summary>
    /// Opens the API config file as part of building the page, so it is opened for every request,
    /// including postbacks that only save. The path is BaseDirectory + Param.ConfDir +
    /// "\api_discuz.config". ShowInfo and btnSubmit_Click each dispose it after use, which is safe
    /// because a request calls only one of them on this instance.
    /// </summary>
    private D.Common.XmlControl bllxml = new D.Common.XmlControl(AppDomain.CurrentDomain.BaseDirectory + D.Common.Param.ConfDir + "\\api_discuz.config");
    
    /// <summary>
    /// Runs on every request, and its order matters: the login check comes first, then the settings
    /// record loads, and only then do the first-load bindings and ShowInfo run. On a postback only
    /// the first two steps run, and the control values posted by the browser are left for
    /// btnSubmit_Click.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        this.bllAdmin.CheckIsLogin("SiteInfo");
        // This is loaded even on postbacks, because btnSubmit_Click changes this loaded object and
        // saves it whole rather than building a new record.
        modelSite = bllSite.GetModel();        //取得站点配置Model
        // List items and initial values are set only on the first GET. On a postback, reassigning
        // them would overwrite what the user just typed, and the list items come back from view
        // state.
        if (!Page.IsPostBack) {
            // Builds the skin stylesheet path from the current CSS name. A name of "default" would
            // give "../css/skin/default/css.css".
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Sets the HTML readonly attribute, so the colour box can't be typed into in the
            // browser; ShowInfo also paints its background with the stored colour.
            this.txtWaterMarkFontColor.Attributes.Add("readonly", "");
            // The font list and postfix list are filled before ShowInfo, because ShowInfo picks
            // the stored value out of their items.
            this.BindFontFamily();
            this.FilePostfixBind();
            // Each row of the user model table becomes a ListItem with ModelName as text and
            // ModelId as value. The same item list is added to all seven drop-downs, so the stored
            // model ids can be selected in each of them. If the table has no rows the lists stay
            // empty, and the later int.Parse of their SelectedValue gets an empty string on save.
            DataTable dt = bllUserModel.GetAll();
            for (int i = 0; i < dt.Rows.Count; i++) {
                this.DropWebModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
                this.dropQQUserModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
                this.dropSinaUserModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
                this.dropTaoBaoUserModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
                this.dropRenRenUserModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
                this.dropDouBanUserModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
                this.dropTQQUserModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
            }
            // Shows the application root with a trailing slash. A root of "/cms" would display as
            // "/cms/".
            this.Literal1.Text = Param.ApplicationRootPath + "/";
            // Runs last, after every list control has its items.
            this.ShowInfo();
        }
    }

    /// <summary>
    /// 加载文件后缀名
    /// </summary>
    private void FilePostfixBind() {
        // FilePostfix is a '|'-separated list in the settings record. A value of
        // ".html|.htm|.shtml" yields three radio items, each with the same text and value.
        // HomePostfix's stored selection is then matched against these items.
        string strArr = modelSite.FilePostfix;
        // An empty FilePostfix still yields one item with an empty value, because Split returns a
        // single empty element.
        foreach (string i in strArr.Split("|".ToCharArray())) {
            this.HomePostfix.Items.Add(new ListItem(i.ToString(), i.ToString()));
        }
    }
    
    /// <summary>
    /// Lists every font family installed on the server, using GetName(0) (the language-neutral
    /// name) as both text and value. The saved WaterMarkFontName is therefore a family name as the
    /// server reports it, and ShowInfo can only select it if that family is still installed.
    /// </summary>
    private void BindFontFamily() {
        foreach (FontFamily family in System.Drawing.FontFamily.Families){
            this.ddlWaterMarkFontName.Items.Add(new ListItem(family.GetName(0), family.GetName(0)));
        }
    }
    
    
    /// <summary>
    /// Validation through Exists runs first, then every control is copied onto modelSite, the
    /// record is saved, the XML API values are saved, and the caches are cleared. The bool.Parse
    /// calls on radio lists expect item values of "True" or "False", and the int.Parse calls expect
    /// digit strings. An unselected list gives an empty SelectedValue, which these parses reject
    /// with a FormatException.
    /// </summary>
    protected void btnSubmit_Click(object sender, System.EventArgs e) {
        this.Exists();
        //网站设置
        this.modelSite.IsOpenMobile = bool.Parse(this.IsOpenMobile.SelectedValue);
        this.modelSite.SiteName = this.txtSiteName.Text;
        this.modelSite.Domain = this.txtDomain.Text;
        this.modelSite.LogoURL = this.txtLogoURL.Text;
        this.modelSite.BannerURL = this.txtBannerURL.Text;
        this.modelSite.CopyRight = this.txtCopyRight.Text;
        this.modelSite.IsHtml = this.IsHtml.Checked;
        // CreatePath, WaterMarkType, AdminIpLimit, ServerThread and ImagePath come from radio list
        // values, so the numbers that can be saved are the item values defined in the markup.
        this.modelSite.CreatePath = int.Parse(CreatePath.SelectedValue);
        this.modelSite.HomeKeyWords = this.txtHomeKeyWords.Text;
        this.modelSite.HomeDescription = this.txtHomeDescription.Text;
        this.modelSite.HomeTemplate = this.txtHomeTemplate.Text;
        // The chosen postfix must be one of the items FilePostfixBind built from FilePostfix.
        this.modelSite.HomePostfix = this.HomePostfix.SelectedValue;
        this.modelSite.IsOpenCertCode = this.IsOpenCertCode.Checked;
        this.modelSite.EmailServerAddress = this.txtEmailServerAddress.Text;
        this.modelSite.EmailServerUserName = this.txtServerUserName.Text;
        // Exists checks the port, watermark font size, watermark light, verification-code numbers
        // and ExpandTable with CheckNumber before these int.Parse calls. A value that int.Parse
        // cannot read, such as one beyond Int32 range, throws here.
        this.modelSite.EmailServerPort = int.Parse(this.txtEmailServerPort.Text.Trim());
        // The password box is never filled by ShowInfo, so it arrives blank unless the admin types
        // a new password. When blank, the stored value from GetModel is kept. When filled, the
        // trimmed text is saved in its DesEncrypt form and not as plain text.
        if (this.txtServerUserPass.Text.Trim().Length != 0) this.modelSite.EmailServerUserPass = D.Common.Function.DesEncrypt(this.txtServerUserPass.Text.Trim());
        this.modelSite.WaterMarkType = int.Parse(this.WaterMarkType.SelectedValue);
        this.modelSite.WaterMarkStr = this.txtWaterMarkStr.Text;
        this.modelSite.WaterMarkFontSize = int.Parse(this.txtWaterMarkFontSize.Text);
        this.modelSite.WaterMarkFontName = this.ddlWaterMarkFontName.SelectedValue;
        this.modelSite.WaterMarkFontColor = this.txtWaterMarkFontColor.Text;
        this.modelSite.WaterMarkIsBold = bool.Parse(this.WaterMarkIsBold.SelectedValue);
        this.modelSite.WaterMarkPath = this.txtWaterMarkPath.Text;
        this.modelSite.WaterMarkLight = int.Parse(this.txtWaterMarkLight.Text);
        // Translates the checked radio button into the stored position code. Buttons 1, 3, 7 and 9
        // store 1, 2, 3 and 4, and buttons 2, 4, 5, 6 and 8 store 5, 6, 7, 8 and 9. For example,
        // RadioWaterMarkPos7 stores 3. If no button is checked, the default of 1 is saved.
        // ShowInfo's switch applies the exact inverse, so both tables must change together.
        int Pos = 1;
        if (this.RadioWaterMarkPos1.Checked) {Pos =1;}
        else if (this.RadioWaterMarkPos2.Checked) {Pos =5;}
        else if (this.RadioWaterMarkPos3.Checked) {Pos =2;}
        else if (this.RadioWaterMarkPos4.Checked) {Pos =6;}
        else if (this.RadioWaterMarkPos5.Checked) {Pos =7;}
        else if (this.RadioWaterMarkPos6.Checked) {Pos =8;}
        else if (this.RadioWaterMarkPos7.Checked) {Pos =3;}
        else if (this.RadioWaterMarkPos8.Checked) {Pos =9;}
        else if (this.RadioWaterMarkPos9.Checked) {Pos =4;}
        this.modelSite.WaterMarkPos = Pos;
        // InfoCreateNum, SearchTime and PageSize are checked by Exists for empty and numeric text
        // before being parsed here.
        this.modelSite.InfoCreateNum = int.Parse(this.txtInfoCreateNum.Text.Trim());
        this.modelSite.SearchTime = int.Parse(this.txtSearchTime.Text.Trim());
        this.modelSite.PageSize = int.Parse(this.txtPageSize.Text.Trim());
        this.modelSite.UpLoadPic = this.txtUploadPic.Text.Trim();
        this.modelSite.UpLoadVideo = this.txtUploadVideo.Text.Trim();
        this.modelSite.UpLoadAudio = this.txtUploadAudio.Text.Trim();
        this.modelSite.UpLoadSoft = this.txtUploadSoft.Text.Trim();
        this.modelSite.UpLoadOther = this.txtUploadOther.Text.Trim();
        this.modelSite.ColumnDir = this.txtColumnDir.Text.Trim();
        this.modelSite.EmailSubject = this.txtEmailSubject.Text;
        this.modelSite.EmailTemplate = this.txtEmailTemplate.Text;
        this.modelSite.SaveEmailAddress = this.SaveEmailAddress.Checked;
        this.modelSite.IsURLRewriting = this.IsURLRewriting.Checked;
        this.modelSite.AdminFolder = this.txtAdminFolder.Text.Trim();
        this.modelSite.UploadFolder = this.txtUploadFolder.Text.Trim();
        this.modelSite.TemplateFolder = this.txtTemplateFolder.Text.Trim();
        this.modelSite.HtmlFolder = this.txtHtmlFolder.Text.Trim();
        this.modelSite.TagFolder = this.txtTagFolder.Text.Trim();
        this.modelSite.SpecialFolder = this.txtSpecialFolder.Text.Trim();
        // UploadAutoName, IsBbsLogin, EditorWaterMark, IsOpenMobile, IsOpenWeiXin and the
        // HttpModule flags use bool.Parse, so their list items carry "True"/"False" values.
        // ShowInfo selects them by bool.ToString(), which produces exactly those strings.
        this.modelSite.UploadAutoName = bool.Parse(this.UploadAutoName.SelectedValue);
        this.modelSite.AdminIpLimit = int.Parse(RadAdminIpLimit.SelectedValue);
        this.modelSite.VerCode = this.txtVerCode.Text.Trim();
        this.modelSite.VerCodeLength = int.Parse(this.txtVerCodeLength.Text.Trim());
        this.modelSite.VerCodeFontSize = int.Parse(this.txtVerCodeFontSize.Text.Trim());
        this.modelSite.DelInfoImage = this.DelInfoImage.Checked;
        this.modelSite.DelInfoHtml = this.DelInfoHtml.Checked;
        // Four check boxes are joined in a fixed order (Model, Column, SinglePage, Special), each
        // as "True" or "False". All checked except Column gives "True|False|True|True". ShowInfo
        // splits this string and reads positions 0 to 3 in the same order, so the order here and
        // there must match.
        this.modelSite.PageClick = PageClickModel.Checked.ToString() + "|" + PageClickColumn.Checked.ToString() + "|" + PageClickSinglePage.Checked.ToString() + "|" + PageClickSpecial.Checked.ToString();
        this.modelSite.IsBbsLogin = bool.Parse(RadioBbsReg.SelectedValue);
        this.modelSite.BbsType = this.RadBbsType.SelectedValue;
        // BbsRegDefaultModle and the six provider models store the ModelId value of the selected
        // row from bllUserModel.GetAll.
        this.modelSite.BbsRegDefaultModle = int.Parse(DropWebModel.SelectedValue);
        this.modelSite.ExpandTable = int.Parse(this.txtExpandTable.Text.Trim());
        this.modelSite.EditorWaterMark = bool.Parse(EditorWaterMark.SelectedValue);
        this.modelSite.ServerThread = int.Parse(ServerThread.SelectedValue);
        this.modelSite.QQLoginUserModel = int.Parse(this.dropQQUserModel.SelectedValue);
        this.modelSite.QQLoginAppId = this.txtQQAppId.Text.Trim();
        this.modelSite.QQLoginKey = this.txtQQKey.Text.Trim();
        this.modelSite.SinaLoginUserModel = int.Parse(this.dropSinaUserModel.SelectedValue);
        this.modelSite.SinaLoginAppKey = this.txtSinaAppKey.Text.Trim();
        this.modelSite.SinaLoginAppSercet = this.txtSinaAppSercet.Text.Trim();
        this.modelSite.TaoBaoLoginUserModel = int.Parse(this.dropTaoBaoUserModel.SelectedValue);
        this.modelSite.TaoBaoLoginAppKey = this.txtTaoBaoAppKey.Text.Trim();
        this.modelSite.TaoBaoLoginAppSecret = this.txtTaoBaoAppSercet.Text.Trim();
        this.modelSite.RenRenLoginUserModel = int.Parse(this.dropRenRenUserModel.SelectedValue);
        this.modelSite.RenRenLoginAppKey = this.txtRenRenAppKey.Text.Trim();
        this.modelSite.RenRenLoginAppSecret = this.txtRenRenAppSercet.Text.Trim();
        this.modelSite.DouBanLoginUserModel = int.Parse(this.dropDouBanUserModel.SelectedValue);
        this.modelSite.DouBanLoginAppKey = this.txtDouBanAppKey.Text.Trim();
        this.modelSite.DouBanLoginAppSecret = this.txtDouBanAppSercet.Text.Trim();
        this.modelSite.TQQLoginUserModel  = int.Parse(this.dropTQQUserModel.SelectedValue);
        this.modelSite.TQQLoginAppKey  = this.txtTQQAppKey.Text.Trim();
        this.modelSite.TQQLoginAppSecret = this.txtTQQAppSercet.Text.Trim();
        this.modelSite.MobileHomeTemplate = this.txtMobileHomeTemplate.Text.Trim();
        this.modelSite.UploadFolderToPath = txtUploadFolderToPath.Text.Trim();
        this.modelSite.UploadFolderToDomain = txtUploadFolderToDomain.Text.Trim();
        // HtmlFolderToPath has no control on this page and is reset to an empty string on every
        // save, whatever value was loaded.
        this.modelSite.HtmlFolderToPath = string.Empty;
        // Five flags in the order Index, Model, Column, SinglePage, Special. ShowInfo reads
        // indexes 0 to 4 in that order.
        this.modelSite.PageMeta = MetaIndex.Checked.ToString() + "|" + MetaModel.Checked.ToString() + "|" + MetaColumn.Checked.ToString() + "|" + MetaSinglePage.Checked.ToString() + "|" + MetaSpecial.Checked.ToString() ;
        // Six flags in the order Index, Model, Column, Info, SinglePage, Special, for both
        // PageCommonJs and PageXmlhttpJs. ShowInfo reads indexes 0 to 5 of each.
        this.modelSite.PageCommonJs = CommonIndex.Checked.ToString() + "|" + CommonModel.Checked.ToString() + "|" + CommonColumn.Checked.ToString() + "|" + CommonInfo.Checked.ToString() + "|" + CommonSinglePage.Checked.ToString() + "|" + CommonSpecial.Checked.ToString();
        this.modelSite.PageXmlhttpJs = XmlhttpIndex.Checked.ToString() + "|" + XmlhttpModel.Checked.ToString() + "|" + XmlhttpColumn.Checked.ToString() + "|" + XmlhttpInfo.Checked.ToString() + "|" + XmlhttpSinglePage.Checked.ToString() + "|" + XmlhttpSpecial.Checked.ToString();
        this.modelSite.Editor = this.RadioEditor.SelectedValue;
        this.modelSite.ImagePath = int.Parse(radImagePath.SelectedValue);
        this.modelSite.ImageDomain = this.txtImageDomain.Text.Trim();
        this.modelSite.SingleInfoTitle = this.txtSingleInfo.Text;
        this.modelSite.IsOpenWeiXin = bool.Parse(radIsOpenWeiXin.SelectedValue);
        this.modelSite.WeiXinTemplate = txtWeiXinTemplate.Text.Trim();
        this.modelSite.HttpModule = bool.Parse(radHttpModule.SelectedValue);
        this.modelSite.HttpModulePageLog = bool.Parse(radHttpModulePageLog.SelectedValue);
        this.modelSite.HttpModuleExt = txtHttpModuleExt.Text.Trim();

        //更新
        bllSite.SetSite(this.modelSite);
        //API参数
        bllxml.Update("Api/ApiKey",txtdzapikey.Text.Trim());
        bllxml.Update("Api/Secret",txtdzSecret.Text.Trim());
        bllxml.Update("Api/Url",txtdzUrl.Text.Trim());
        // Save writes the updated document to disk. It must come before Dispose, because the
        // helper is released right after.
        bllxml.Save();
        bllxml.Dispose();
        //清除验证码缓存
        bllCommon.ClearVerCodeCache();
        //清除验证码位数缓存
        bllCommon.ClearVerCodeLengthCache();
        //清除验证码字体大小缓存
        bllCommon.ClearVerCodeFontSizeCache();
        // Passes flag 1 with a success message and a link back to this page; Exists uses flag 0
        // with its error messages.
        D.Common.Function.AdminMsg(1, "<li>成功设置全站参数</li><li><a href='site/siteinfo.aspx'>返回参数设置页面</a></li>");
    }
    
    #region 展示信息
    /// <summary>
    /// Copies every stored setting into its control for the first GET. Drop-downs and radio lists
    /// are selected by value, so their items must already be bound. If GetModel returned null, the
    /// whole block is skipped and the form stays empty, including the three API boxes.
    /// </summary>
    private void ShowInfo() {
        if (this.modelSite != null) {
            //网站设置
            this.IsOpenMobile.SelectedValue = modelSite.IsOpenMobile.ToString();
            this.txtSiteName.Text = modelSite.SiteName;
            this.txtDomain.Text = modelSite.Domain;
            this.txtLogoURL.Text = modelSite.LogoURL;
            this.txtBannerURL.Text = modelSite.BannerURL;
            this.txtCopyRight.Text = modelSite.CopyRight;
            this.IsHtml.Checked = modelSite.IsHtml;
            CreatePath.SelectedValue = modelSite.CreatePath.ToString();
            this.txtHomeKeyWords.Text = modelSite.HomeKeyWords;
            this.txtHomeDescription.Text = modelSite.HomeDescription;
            this.txtHomeTemplate.Text = modelSite.HomeTemplate;
            // Selects the saved postfix among the items FilePostfixBind built from FilePostfix.
            this.HomePostfix.SelectedValue = modelSite.HomePostfix;
            this.IsOpenCertCode.Checked = modelSite.IsOpenCertCode;
            this.txtEmailServerAddress.Text = modelSite.EmailServerAddress;
            this.txtServerUserName.Text = modelSite.EmailServerUserName;
            this.WaterMarkType.SelectedValue = modelSite.WaterMarkType.ToString();
            this.txtWaterMarkStr.Text = modelSite.WaterMarkStr;
            this.txtWaterMarkFontSize.Text = modelSite.WaterMarkFontSize.ToString();
            // The saved font may not be among the server's installed families. The try/catch
            // discards any exception from this assignment, so the page still renders with the
            // list's default selection.
            try {
                this.ddlWaterMarkFontName.SelectedValue = modelSite.WaterMarkFontName;
            }
            catch  {}
            this.txtWaterMarkFontColor.Text = modelSite.WaterMarkFontColor;
            // The stored colour string also becomes the box's inline background, so a value of
            // "#FF0000" renders as style "background-color:#FF0000".
            this.txtWaterMarkFontColor.Attributes.Add("style","background-color:" + modelSite.WaterMarkFontColor);
            this.WaterMarkIsBold.SelectedValue = modelSite.WaterMarkIsBold.ToString();
            this.txtWaterMarkPath.Text = modelSite.WaterMarkPath;
            this.txtWaterMarkLight.Text = modelSite.WaterMarkLight.ToString();
            // Inverse of the mapping in btnSubmit_Click: stored codes 1 to 4 check buttons 1, 3, 7
            // and 9, and codes 5 to 9 check buttons 2, 4, 5, 6 and 8. A code of 3 checks
            // RadioWaterMarkPos7. A code outside 1 to 9 matches no case, so no position button is
            // checked here.
            switch (modelSite.WaterMarkPos) {
                case 1:
                    RadioWaterMarkPos1.Checked = true;
                    break;
                case 2:
                    RadioWaterMarkPos3.Checked = true;
                    break;
                case 3:
                    RadioWaterMarkPos7.Checked = true;
                    break;
                case 4:
                    RadioWaterMarkPos9.Checked = true;
                    break;
                case 5:
                    RadioWaterMarkPos2.Checked = true;
                    break;
                case 6:
                    RadioWaterMarkPos4.Checked = true;
                    break;
                case 7:
                    RadioWaterMarkPos5.Checked = true;
                    break;
                case 8:
                    RadioWaterMarkPos6.Checked = true;
                    break;
                case 9:
                    RadioWaterMarkPos8.Checked = true;
                    break;
            }
            this.txtInfoCreateNum.Text = modelSite.InfoCreateNum.ToString();
            this.txtSearchTime.Text = modelSite.SearchTime.ToString();
            this.txtPageSize.Text = modelSite.PageSize.ToString();
            this.txtUploadPic.Text = modelSite.UpLoadPic;
            this.txtUploadVideo.Text = modelSite.UpLoadVideo;
            this.txtUploadAudio.Text = modelSite.UpLoadAudio;
            this.txtUploadSoft.Text = modelSite.UpLoadSoft;
            this.txtUploadOther.Text = modelSite.UpLoadOther;
            this.txtColumnDir.Text = modelSite.ColumnDir;
            this.txtEmailSubject.Text = modelSite.EmailSubject;
            this.txtEmailTemplate.Text = modelSite.EmailTemplate;
            this.txtEmailServerPort.Text = modelSite.EmailServerPort.ToString();
            this.SaveEmailAddress.Checked = modelSite.SaveEmailAddress;
            this.IsURLRewriting.Checked = modelSite.IsURLRewriting;
            this.txtAdminFolder.Text = modelSite.AdminFolder;
            this.txtUploadFolder.Text = modelSite.UploadFolder;
            this.txtTemplateFolder.Text = modelSite.TemplateFolder;
            this.txtHtmlFolder.Text = modelSite.HtmlFolder;
            this.txtTagFolder.Text = modelSite.TagFolder;
            this.txtSpecialFolder.Text = modelSite.SpecialFolder;
            // Boolean properties select radio items through ToString(), which gives "True" or
            // "False", matching the values bool.Parse reads back on save.
            this.UploadAutoName.SelectedValue = modelSite.UploadAutoName.ToString();
            this.txtVerCode.Text = modelSite.VerCode;
            this.txtVerCodeLength.Text = modelSite.VerCodeLength.ToString();
            this.txtVerCodeFontSize.Text = modelSite.VerCodeFontSize.ToString();
            this.DelInfoImage.Checked = modelSite.DelInfoImage;
            RadAdminIpLimit.SelectedValue = modelSite.AdminIpLimit.ToString();
            this.DelInfoHtml.Checked = modelSite.DelInfoHtml;
            // Splits the four PageClick flags written by btnSubmit_Click. Each part must be text
            // Boolean.Parse accepts ("True"/"False", in any letter case). A string with fewer than
            // four parts throws IndexOutOfRangeException. The braces after the Split only group
            // the four assignments.
            string[] sArray = modelSite.PageClick.Split("|".ToCharArray()); {
                this.PageClickModel.Checked = Boolean.Parse(sArray[0]);
                this.PageClickColumn.Checked = Boolean.Parse(sArray[1]);
                this.PageClickSinglePage.Checked = Boolean.Parse(sArray[2]);
                this.PageClickSpecial.Checked = Boolean.Parse(sArray[3]);
            }
            RadioBbsReg.SelectedValue = modelSite.IsBbsLogin.ToString();
            RadBbsType.SelectedValue = modelSite.BbsType;
            // Selects the stored ModelId among the rows Page_Load added from bllUserModel.
            DropWebModel.SelectedValue = modelSite.BbsRegDefaultModle.ToString();
            this.txtExpandTable.Text = modelSite.ExpandTable.ToString();
            EditorWaterMark.SelectedValue = modelSite.EditorWaterMark.ToString();
            ServerThread.SelectedValue = modelSite.ServerThread.ToString();
            // Each provider drop-down is selected by its stored ModelId, from the same row list
            // used for DropWebModel.
            this.dropQQUserModel.SelectedValue = modelSite.QQLoginUserModel.ToString();
            this.txtQQAppId.Text = modelSite.QQLoginAppId;
            this.txtQQKey.Text = modelSite.QQLoginKey;
            this.dropSinaUserModel.SelectedValue = modelSite.SinaLoginUserModel.ToString();
            this.txtSinaAppKey.Text = modelSite.SinaLoginAppKey;
            this.txtSinaAppSercet.Text = modelSite.SinaLoginAppSercet;
            this.dropTaoBaoUserModel.SelectedValue = modelSite.TaoBaoLoginUserModel.ToString();
            this.txtTaoBaoAppKey.Text = modelSite.TaoBaoLoginAppKey;
            this.txtTaoBaoAppSercet.Text = modelSite.TaoBaoLoginAppSecret;
            this.dropRenRenUserModel.SelectedValue = modelSite.RenRenLoginUserModel.ToString();
            this.txtRenRenAppKey.Text = modelSite.RenRenLoginAppKey;
            this.txtRenRenAppSercet.Text = modelSite.RenRenLoginAppSecret;
            this.dropDouBanUserModel.SelectedValue = modelSite.DouBanLoginUserModel.ToString();
            this.txtDouBanAppKey.Text = modelSite.DouBanLoginAppKey;
            this.txtDouBanAppSercet.Text = modelSite.DouBanLoginAppSecret;
            this.dropTQQUserModel.SelectedValue = modelSite.TQQLoginUserModel.ToString();
            this.txtTQQAppKey.Text = modelSite.TQQLoginAppKey;
            this.txtTQQAppSercet.Text = modelSite.TQQLoginAppSecret;
            this.txtMobileHomeTemplate.Text = modelSite.MobileHomeTemplate;
            this.txtUploadFolderToPath.Text = modelSite.UploadFolderToPath;
            this.txtUploadFolderToDomain.Text = modelSite.UploadFolderToDomain;
            this.radImagePath.SelectedValue = modelSite.ImagePath.ToString();
            this.txtImageDomain.Text = modelSite.ImageDomain;
            this.txtSingleInfo.Text = modelSite.SingleInfoTitle;
            this.radIsOpenWeiXin.SelectedValue = modelSite.IsOpenWeiXin.ToString();
            this.txtWeiXinTemplate.Text = modelSite.WeiXinTemplate;
            this.radHttpModule.SelectedValue = modelSite.HttpModule.ToString();
            this.radHttpModulePageLog.SelectedValue = modelSite.HttpModulePageLog.ToString();
            this.txtHttpModuleExt.Text = modelSite.HttpModuleExt;
            // Reads the five PageMeta flags in the order they were joined on save. Fewer than five
            // parts throws IndexOutOfRangeException.
            string[] sArray3 = modelSite.PageMeta.Split("|".ToCharArray()); {
                MetaIndex.Checked = Boolean.Parse(sArray3[0]);
                MetaModel.Checked = Boolean.Parse(sArray3[1]);
                MetaColumn.Checked = Boolean.Parse(sArray3[2]);
                MetaSinglePage.Checked = Boolean.Parse(sArray3[3]);
                MetaSpecial.Checked = Boolean.Parse(sArray3[4]);
            }
            // PageCommonJs and PageXmlhttpJs each need six parts, read in the order Index, Model,
            // Column, Info, SinglePage, Special.
            string[] sArray4 = modelSite.PageCommonJs.Split("|".ToCharArray()); {
                CommonIndex.Checked = Boolean.Parse(sArray4[0]);
                CommonModel.Checked = Boolean.Parse(sArray4[1]);
                CommonColumn.Checked = Boolean.Parse(sArray4[2]);
                CommonInfo.Checked = Boolean.Parse(sArray4[3]);
                CommonSinglePage.Checked = Boolean.Parse(sArray4[4]);
                CommonSpecial.Checked = Boolean.Parse(sArray4[5]);
            }
            string[] sArray5 = modelSite.PageXmlhttpJs.Split("|".ToCharArray()); {
                XmlhttpIndex.Checked = Boolean.Parse(sArray5[0]);
                XmlhttpModel.Checked = Boolean.Parse(sArray5[1]);
                XmlhttpColumn.Checked = Boolean.Parse(sArray5[2]);
                XmlhttpInfo.Checked = Boolean.Parse(sArray5[3]);
                XmlhttpSinglePage.Checked = Boolean.Parse(sArray5[4]);
                XmlhttpSpecial.Checked = Boolean.Parse(sArray5[5]);
            }
            RadioEditor.SelectedValue = modelSite.Editor;
            // The API values are read from the XML config, not from the site record. The helper is
            // disposed right after, which is fine because a first-load request does not use it
            // again.
            txtdzapikey.Text = bllxml.GetText("Api/ApiKey");
            txtdzSecret.Text = bllxml.GetText("Api/Secret");
            txtdzUrl.Text = bllxml.GetText("Api/Url");
            bllxml.Dispose();
        }
    }
    #endregion

    #region 判断通道
    /// <summary>
    /// Checks the posted text before btnSubmit_Click parses and saves it. Each check is separate
    /// and calls AdminMsg with flag 0 and an error message with a back link. The checks run in this
    /// fixed order, so the first failing field gives the first message.
    /// </summary>
    private void Exists() {
        // Site name, domain, home template and column directory are required. They are tested
        // after trimming, so a box with only spaces counts as empty.
        if (this.txtSiteName.Text.Trim().Length == 0) { D.Common.Function.AdminMsg(0, "<li>站点名称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtDomain.Text.Trim().Length == 0) { D.Common.Function.AdminMsg(0, "<li>站点域名不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtHomeTemplate.Text.Trim().Length == 0) { D.Common.Function.AdminMsg(0, "<li>首页模板不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtColumnDir.Text.Trim().Length == 0) { D.Common.Function.AdminMsg(0, "<li>栏目目录不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        // InfoCreateNum, SearchTime and PageSize get both an empty test and a CheckNumber test,
        // and these are the fields btnSubmit_Click later int.Parses after trimming.
        if (this.txtInfoCreateNum.Text.Trim().Length == 0) { D.Common.Function.AdminMsg(0, "<li>内容生成设置不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtInfoCreateNum.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>内容生成设置必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtSearchTime.Text.Trim().Length == 0) { D.Common.Function.AdminMsg(0, "<li>搜索时间间隔不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtSearchTime.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>搜索时间间隔必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtPageSize.Text.Trim().Length == 0) { D.Common.Function.AdminMsg(0, "<li>搜索结果页每页显示不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtPageSize.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>搜索结果页每页显示必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        // The admin folder may not contain "/" anywhere, so "manage" passes and "sys/manage" is
        // rejected.
        if (this.txtAdminFolder.Text.IndexOf("/") != -1) { D.Common.Function.AdminMsg(0, "<li>后台管理目录中不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        // The upload, template, HTML, tag and special folders may contain inner slashes but no
        // leading or trailing one. "upload/files" passes, while "/upload" and "upload/" are
        // rejected.
        if (this.txtUploadFolder.Text.StartsWith("/") || this.txtUploadFolder.Text.EndsWith("/")) { D.Common.Function.AdminMsg(0, "<li>上传文件目录前后不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtTemplateFolder.Text.StartsWith("/") || this.txtTemplateFolder.Text.EndsWith("/")) { D.Common.Function.AdminMsg(0, "<li>模板文件目录前后不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtHtmlFolder.Text.StartsWith("/") || this.txtHtmlFolder.Text.EndsWith("/")) { D.Common.Function.AdminMsg(0, "<li>生成文件目录前后不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtTagFolder.Text.StartsWith("/") || this.txtTagFolder.Text.EndsWith("/")) { D.Common.Function.AdminMsg(0, "<li>上关键词目录前后不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (this.txtSpecialFolder.Text.StartsWith("/") || this.txtSpecialFolder.Text.EndsWith("/")) { D.Common.Function.AdminMsg(0, "<li>专题文件目录前后不能包含“/”</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        // These five fields and ExpandTable get only the CheckNumber test, with no separate empty
        // test. Each is later passed to int.Parse in btnSubmit_Click.
        if (!D.Common.Function.CheckNumber(this.txtVerCodeLength.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>验证码位数必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtVerCodeFontSize.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>验证码字体大小必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtEmailServerPort.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>邮件服务器端口必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtWaterMarkFontSize.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>水印字体大小必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtWaterMarkLight.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>水印透明度必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!D.Common.Function.CheckNumber(this.txtExpandTable.Text.Trim())) { D.Common.Function.AdminMsg(0, "<li>扩展表设置必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
    }
    #endregion
}
