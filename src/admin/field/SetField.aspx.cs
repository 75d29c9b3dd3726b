/*
 * Creates or edits one field of a content table from the admin area: its settings are stored as a
 * field record, and on creation the field is also registered through CreateField and shown in the
 * related page templates. Page_Load checks the admin login and reads FieldId and TableName from
 * the query string. It loads the stored field on every request, and on the first request fills the
 * lists and, in edit mode, the controls through GetShow. The save handler runs CheckExists, packs
 * the settings for the selected type into one Content string, then adds or updates the record and
 * regenerates pages picked by the table name's prefix. GetShow reads Content back by position, so
 * the order of pairs written on save and read on display must stay in step.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using D.BLL;
using D.Model;
using D.Garvanex;
using D.Common;

/// <summary>
/// Page class whose state lives in the fields below: FieldId selects add mode (0) or edit mode,
/// TableName picks the table and the template branch, and modelField carries the record between
/// loading and saving.
/// </summary>
public class admin_field_SetField : System.Web.UI.Page
{
    /// <summary>
    /// Server controls matched by ID to the page markup; the prefixes (Text_, Multiple_,
    /// RadioType_, ListBoxType_, ErLinkage_, SanLinkage_, Bit, Pic, Image and so on) group the
    /// inputs that feed the Content string of one field type.
    /// </summary>
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected ScriptManager ScriptManager1;
    protected TextBox Alias;
    protected HtmlInputButton btnPinYin;
    protected TextBox Name;
    protected TextBox Description;
    protected RadioButtonList IsNotNull;
    protected DropDownList DropRegex;
    protected DropDownList dropFieldImage;
    /// <summary>
    /// Field type selector: its SelectedValue, lowercased, chooses the case in the save switch, in
    /// CheckExists and in GetShow, and it is stored as FieldData on the record.
    /// </summary>
    protected RadioButtonList FieldData;
    protected TextBox Text_TextLength;
    protected RadioButtonList Text_IsPassWord;
    protected TextBox Text_DefaultValue;
    protected RadioButtonList Text_Exists;
    protected RadioButtonList Multiple_IsHtml;
    protected DropDownList Multiple_IsEditor;
    protected TextBox Multiple_1_Width;
    protected TextBox Multiple_1_Height;
    protected CheckBox Multiple_1_SavePic;
    protected CheckBox Multiple_1_SaveSwf;
    protected CheckBox Multiple_1_SaveFile;
    protected CheckBox Multiple_1_SaveZip;
    protected CheckBox Multiple_1_SaveMp3;
    protected CheckBox Multiple_1_SaveMp4;
    protected TextBox Multiple_0_Width;
    protected TextBox Multiple_0_Height;
    protected TextBox RadioType_Name;
    protected TextBox RadioType_Id;
    protected TextBox RadioType_Class;
    protected TextBox RadioType_Default;
    protected TextBox RadioType_DefaultText;
    protected RadioButtonList RadioType_Direction;
    protected TextBox RadioType_Columns;
    protected RadioButtonList RadioType_Type;
    protected RadioButtonList ListBoxType_Direction;
    protected TextBox ListBoxType_Columns;
    protected TextBox ListBoxType_SelectName;
    protected TextBox ListBoxType_Id;
    protected TextBox ListBoxType_Class;
    protected RadioButtonList ListBoxType_Type;
    protected RadioButtonList Date_Data;
    protected RadioButtonList Date_GeShi;
    protected TextBox txtDateNumber;
    protected RadioButtonList radDateType;
    protected RadioButtonList radFile;
    protected TextBox txtSoftHtml;
    protected TextBox txtSoftHtml2;
    protected TextBox txtSoftHtml3;
    protected RadioButtonList RadRadomType;
    protected TextBox txtRadomRange;
    protected TextBox txtIndexRule;
    protected TextBox txtIndexNumber;
    protected TextBox ErLinkage_Value;
    protected TextBox ErLinkage_Id;
    protected TextBox ErLinkage_Class;
    protected TextBox ErLinkage_Er_Alias;
    protected TextBox ErLinkage_Er_Name;
    protected TextBox ErLinkage_DefaultText;
    protected CheckBox erShowOneClass;
    protected CheckBox erShowTwoClass;
    protected TextBox SanLinkage_Value;
    protected TextBox SanLinkage_Id;
    protected TextBox SanLinkage_Class;
    protected TextBox SanLinkage_Er_Alias;
    protected TextBox SanLinkage_Er_Name;
    protected TextBox SanLinkage_San_Alias;
    protected TextBox SanLinkage_San_Name;
    protected TextBox SanLinkage_DefaultText;
    protected CheckBox sanShowOneClass;
    protected CheckBox sanShowTwoClass;
    protected CheckBox sanShowThreeClass;
    protected RadioButtonList BitType_Direction;
    protected RadioButtonList Bit_GeShi;
    protected RadioButtonList Bit_Label;
    protected RadioButtonList radBitDefault;
    protected TextBox bitTrueTxt;
    protected TextBox bitFalseTxt;
    protected RadioButtonList RadPicMoShi;
    protected RadioButtonList IsAutoWaterMark;
    /// <summary>
    /// Size option buttons for the main picture, read as PicSet index 1 to 3; only RadPicSet1 to
    /// RadPicSet3 are tested, so any other choice, including RadPicSet0, is saved as 0.
    /// </summary>
    protected RadioButton RadPicSet0;
    protected RadioButton RadPicSet1;
    protected TextBox txtBiLi;
    protected RadioButton RadPicSet2;
    protected TextBox txtPicWidth;
    protected TextBox txtPicHeight;
    protected RadioButton RadPicSet3;
    protected RadioButtonList IsPicEdit;
    protected CheckBox CheckPicAutoSmall;
    protected RadioButton RadPicSet20;
    protected RadioButton RadPicSet21;
    protected TextBox txtBiLi2;
    protected RadioButton RadPicSet22;
    protected TextBox txtPicWidth2;
    protected TextBox txtPicHeight2;
    protected RadioButton RadPicSet23;
    protected RadioButtonList IsAddShowPic;
    protected RadioButtonList RadPicCutMoShi;
    protected RadioButtonList IsPicCutAutoWaterMark;
    protected RadioButton RadPicCutSet1;
    protected TextBox txtPicCutBiLi;
    protected RadioButton RadPicCutSet2;
    protected TextBox txtPicCutWidth;
    protected TextBox txtPicCutHeight;
    protected RadioButton RadPicCutSet3;
    protected RadioButtonList IsPicCutEdit;
    protected TextBox txtPicCutMorePic;
    protected RadioButtonList RadPicCutFangShi;
    protected RadioButtonList IsAddShowPicCut;
    protected RadioButtonList IsImageAutoWaterMark;
    protected RadioButton RadImageSet1;
    protected TextBox txtImageBiLi;
    protected RadioButton RadImageSet2;
    protected TextBox txtImageWidth;
    protected TextBox txtImageHeight;
    protected RadioButton RadImageSet3;
    protected RadioButtonList IsImageEdit;
    protected TextBox txtImageHtml;
    protected TextBox txtImageHtml2;
    protected TextBox txtImageHtml3;
    protected TextBox txtImageHtml4;
    protected TextBox txtPageCode;
    protected TextBox txtPageNum;
    protected TextBox txtIndexNum;
    protected TextBox txtShowPicNum;
    protected TextBox txtLinkTable;
    protected TextBox txtTableTitleText;
    protected TextBox txtTableWindowSize;
    protected TextBox TableType_Default;
    protected RadioButtonList TableType_Direction;
    protected TextBox TableType_Columns;
    protected RadioButtonList TableType_Type;
    protected TextBox QueryString_Name;
    protected RadioButtonList QueryString_DataType;
    protected TextBox Color_DefaultColor;
    protected TextBox Color_Width;
    protected DropDownList DropVoteLimit;
    protected RadioButtonList RadLoading;
    protected RadioButtonList RadDigNum;
    protected HtmlTableRow VoteGroup1;
    protected RadioButtonList IsVoteGroup;
    protected HtmlTableRow VoteGroup2;
    protected TextBox txtVoteGroupName;
    protected HtmlTableRow VoteGroup3;
    protected TextBox txtDig;
    protected TextBox txtDig2;
    protected TextBox txtInt;
    protected TextBox txtMovieHtml;
    protected TextBox txtMovieColumns;
    protected TextBox txtMovieWidth;
    protected TextBox txtMovieHeight;
    protected RadioButtonList RadDecimal;
    protected TextBox Tag_TextLength;
    protected TextBox Tag_FieldName;
    protected TextBox txtFormField;
    protected TextBox txtFormHtml1;
    protected TextBox txtFormHtml2;
    protected RadioButtonList IsFilterWord;
    protected RadioButtonList IsInsideLink;
    protected CheckBox IsList;
    protected CheckBox IsUserList;
    protected RadioButtonList IsListSearch;
    protected RadioButtonList IsOrder;
    protected RadioButtonList IsUserInsert;
    protected RadioButtonList IsExcel;
    /// <summary>
    /// Submit button of the form; the save itself happens in Button1_Click.
    /// </summary>
    protected Button ObriLin_Submit;
    protected Literal LitMsg;
    protected HtmlForm form1;

    /// <summary>
    /// Business objects used by this page; each is created per request along with the page
    /// instance.
    /// </summary>
    B_Admin bllAdmin = new B_Admin();
    B_Field bllField = new B_Field();
    /// <summary>
    /// On edit, Page_Load replaces this with the stored record on every request, so the save
    /// handler updates that record in place and keeps properties it never sets, such as OrderId.
    /// </summary>
    M_Field modelField = new M_Field();
    B_Model bllModel = new B_Model();
    /// <summary>
    /// Taken from the query string; it is empty when the parameter is missing, and then none of the
    /// prefix branches in the save handler match.
    /// </summary>
    string TableName = string.Empty;//表名
    /// <summary>
    /// Typed access to the profile and application objects of the current HttpContext.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    M_InsertWeb modelInsertWeb = new M_InsertWeb();
    CreateAspx CreateAspx = new CreateAspx();
    CreateUserRegAspx CreateUserAspx = new CreateUserRegAspx();
    B_Column bllColumn = new B_Column();
    B_Regex bllRegex = new B_Regex();
    /// <summary>
    /// 0 means a new field; a nonzero value means the stored field with that id is edited. After an
    /// add it holds the new id for the links in the result message.
    /// </summary>
    int FieldId = 0;
    B_UserModel bllUserModel = new B_UserModel();
    M_UserModel modelUserModel = new M_UserModel();
    B_Form bllForm = new B_Form();
    M_Form modelForm = new M_Form();
    CreateFormAspx CreateFormAspx = new CreateFormAspx();
    B_Common bllCommon = new B_Common();
    B_Field_Create bllFieldCreate = new B_Field_Create();
    B_FieldImage bllFieldImage = new B_FieldImage();
    /// <summary>
    /// Runs on every request, postbacks included, so the field record is reloaded before the save
    /// handler uses it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Checked first, before any query string value is read or any record is loaded.
        bllAdmin.CheckIsLogin("Field");
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            // A value that is not an integer (for example FieldId=abc) makes int.Parse throw, the
            // exception is swallowed, and FieldId stays 0, so the request is handled as an add.
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }
        // The try has nothing to catch here; a missing parameter just leaves TableName as the
        // empty string.
        if (!string.IsNullOrEmpty(Request.QueryString["TableName"]))
        {
            try { TableName = Request.QueryString["TableName"]; }
            catch { }
        }
        // Outside the IsPostBack test on purpose, so the save handler sees the stored values on a
        // postback as well.
        if (FieldId != 0)
            modelField = bllField.GetModel(FieldId);
        // Cleared on each request so the script written in edit mode below is emitted only on the
        // first load.
        LitMsg.Text = "";
        if (!Page.IsPostBack)
        {
            // Registers B_CHS2PinYin with AjaxPro so client script on this page can call the
            // methods it exposes.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_CHS2PinYin));
            // Stylesheet path is built from the current skin name, for example
            // ../css/skin/<name>/css.css.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // These four boxes render read-only in the browser, yet the save handler still reads
            // their posted Text; the first part of the radio, listbox, erlink and sanlink Content
            // comes from them.
            RadioType_Name.Attributes.Add("readonly", "");
            ListBoxType_SelectName.Attributes.Add("readonly", "");
            ErLinkage_Value.Attributes.Add("readonly", "");
            SanLinkage_Value.Attributes.Add("readonly", "");
            DataTable dt = new DataTable();
            // Each item's value is a RegexId; the save handler turns it back into an int with
            // int.Parse. The Count test only skips the loop for an empty table.
            dt = bllRegex.GetAll();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    DropRegex.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["RegexId"].ToString()));
            }
            DataTable dtFI = new DataTable();
            // Item values are FieldImage ids, parsed back with int.Parse on save and selected
            // again in GetShow.
            dtFI = bllFieldImage.GetAll();
            for (int i = 0; i < dtFI.Rows.Count; i++)
                dropFieldImage.Items.Add(new ListItem(dtFI.Rows[i]["Name"].ToString(), dtFI.Rows[i]["Id"].ToString()));
            #region 绑定投票限制
            // Must run before GetShow so the stored VoteLimitId can be selected in DropVoteLimit.
            BindVoteLimit();
            #endregion
            // Colors the items at positions 24 and 25 green; the type list must therefore hold at
            // least 26 items, or these lines throw ArgumentOutOfRangeException.
            FieldData.Items[24].Attributes.Add("style", "color:green");
            FieldData.Items[25].Attributes.Add("style", "color:green");

            // Edit mode only: fills the controls from the loaded record and locks what cannot
            // change once the field exists.
            if (FieldId != 0)
            {
                // The pinyin button is hidden because the field name cannot be edited any more.
                btnPinYin.Visible = false;
                GetShow();
                // Name and type are disabled because CreateField is called only on add, so a
                // changed name or type would not reach it.
                Name.Enabled = false;
                FieldData.Enabled = false;
                // Emits a call to the page's client functions SelFieldType and SelMultiple after
                // the controls have been filled.
                LitMsg.Text = "<script>SelFieldType();SelMultiple()</script>";
            }
        }
    }
    /// <summary>
    /// 绑定投票限制
    /// </summary>
    private void BindVoteLimit()
    {
        // Fills DropVoteLimit with one item per vote limit, Name as text and Id as value;
        // CheckExists refuses the value "0" for dig fields.
        DataTable dt = new DataTable();
        dt = bllVoteLimit.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
            DropVoteLimit.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
    }
    /// <summary>
    /// Declared after the method that uses it, which is fine: field initializers run when the page
    /// object is built, before any event.
    /// </summary>
    B_VoteLimit bllVoteLimit = new B_VoteLimit();
    /// <summary>
    /// 保存字段
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validation runs before any value is read, so the checks see the raw posted input.
        CheckExists();
        string Content = string.Empty;
        // Settings shared by all types are copied first; the type-specific Content and DataType
        // follow in the switch.
        modelField.TableName = TableName;
        modelField.Alias = Alias.Text.Trim();
        modelField.Name = Name.Text.Trim();
        modelField.Description = Description.Text;
        // bool.Parse accepts only "True" or "False" (case ignored), so these radio lists need
        // those exact item values; any other value throws.
        modelField.IsNotNull = bool.Parse(IsNotNull.SelectedValue);
        modelField.RegexId = int.Parse(DropRegex.SelectedValue);
        modelField.FieldData = FieldData.SelectedValue;
        modelField.IsList = IsList.Checked;
        modelField.IsUserList = IsUserList.Checked;//用户列表显示
        modelField.IsListSearch = bool.Parse(IsListSearch.SelectedValue);
        // Set on both add and edit, so an edit also moves AddDate to the time of the save.
        modelField.AddDate = DateTime.Now;
        modelField.IsUserInsert = bool.Parse(IsUserInsert.SelectedValue);
        modelField.IsFilterWord = bool.Parse(IsFilterWord.SelectedValue);
        modelField.IsInsideLink = bool.Parse(IsInsideLink.SelectedValue);
        modelField.IsOrder = bool.Parse(IsOrder.SelectedValue);
        modelField.FieldImage = int.Parse(dropFieldImage.SelectedValue);
        modelField.IsExcel = bool.Parse(IsExcel.SelectedValue);
        // Each case sets DataType and builds Content. A type with no case leaves Content empty and
        // keeps whatever DataType modelField already holds. GetShow later splits Content on ','
        // and then '=' and reads the pairs by position.
        switch (FieldData.SelectedValue.ToLower())
        {
            #region 单行文本
            case "text":
                // Example: length 50, not a password, default abc, Exists True gives
                // "TextLength=50,IsPassWord=False,DefaultValue=abc,Exists=True". A comma typed
                // into the default value would add a piece to the split and move Exists to a later
                // position.
                Content = "TextLength=" + Text_TextLength.Text.Trim() + ",IsPassWord=" + Text_IsPassWord.SelectedValue + ",DefaultValue=" + Text_DefaultValue.Text.Trim()
                    + ",Exists=" + Text_Exists.SelectedValue;
                modelField.DataType = "nvarchar";
                break;
            #endregion
            #region 多行文本
            case "multiple":
                // Twelve pairs in a fixed order: IsHtml, IsEditor, the two editor sizes, the two
                // plain text sizes, then SavePic to SaveMp4 at positions 6 to 11, matching the
                // indexes in GetShow.
                Content = "IsHtml=" + Multiple_IsHtml.SelectedValue + ",IsEditor=" + Multiple_IsEditor.SelectedValue + ",MultipleWidth=" + Multiple_1_Width.Text.Trim() +
                    ",MultipleHeight=" + Multiple_1_Height.Text.Trim() + ",TextWidth=" + Multiple_0_Width.Text.Trim() + ",TextHeight=" + Multiple_0_Height.Text.Trim()
                    + ",SavePic=" + Multiple_1_SavePic.Checked;
                modelField.DataType = "ntext";
                // Checked.ToString() gives "True" or "False", the form bool.Parse expects when
                // GetShow reads these flags back.
                Content += ",SaveSwf=" + Multiple_1_SaveSwf.Checked.ToString();
                Content += ",SaveFile=" + Multiple_1_SaveFile.Checked.ToString();
                Content += ",SaveZip=" + Multiple_1_SaveZip.Checked.ToString();
                Content += ",SaveMp3=" + Multiple_1_SaveMp3.Checked.ToString();
                Content += ",SaveMp4=" + Multiple_1_SaveMp4.Checked.ToString();
                break;
            #endregion
            #region 单选按钮
            case "radio":
                modelField.DataType = "nvarchar";
                // The first pair has no fixed key: it is RadioType_Name=RadioType_Id, so a name A
                // with id 5 gives "A=5,DefaultValue=...". GetShow reads the name from the left
                // side of that pair and the id from the right.
                Content = RadioType_Name.Text + "=" + RadioType_Id.Text + ",DefaultValue=" + RadioType_Default.Text + ",Type=" + RadioType_Type.SelectedValue +
                    ",Direction=" + RadioType_Direction.SelectedValue + ",Columns=" + RadioType_Columns.Text + ",Class=" + RadioType_Class.Text.Trim()
                    + ",DefaultText=" + RadioType_DefaultText.Text;
                break;
            #endregion
            #region 多选下拉
            case "listbox":
                modelField.DataType = "ntext";
                // Same first-pair layout as radio but without a default value, so Type, Direction,
                // Columns and Class sit at positions 1 to 4; stored as ntext.
                Content = ListBoxType_SelectName.Text + "=" + ListBoxType_Id.Text + ",Type=" + ListBoxType_Type.SelectedValue +
                    ",Direction=" + ListBoxType_Direction.SelectedValue + ",Columns=" + ListBoxType_Columns.Text + ",Class=" + ListBoxType_Class.Text.Trim();
                break;
            #endregion
            #region 日期时间
            case "date":
                // The SQL type comes straight from the selected Date_Data value, and the same
                // value is saved as Data= so GetShow can select it again.
                modelField.DataType = Date_Data.SelectedValue;
                Content = "Data=" + Date_Data.SelectedValue + ",GeShi=" + Date_GeShi.SelectedValue + ",Number=" + txtDateNumber.Text.Trim() + ",Type=" + radDateType.SelectedValue;
                break;
            #endregion
            #region 文件
            case "file":
                modelField.DataType = "nvarchar";
                // A single pair holding the chosen upload mode.
                Content = "upload=" + radFile.SelectedValue;
                break;
            #endregion
            #region 随机字符
            case "radom":
                // Two pairs, Type and Range, read back at positions 0 and 1.
                Content = "Type=" + RadRadomType.SelectedValue + ",Range=" + txtRadomRange.Text.Trim();
                modelField.DataType = "nvarchar";
                break;
            #endregion
            #region 索引编号
            case "index":
                // Two pairs, Rule and Number; the rule text is stored as entered.
                Content = "Rule=" + txtIndexRule.Text.Trim() + ",Number=" + txtIndexNumber.Text.Trim();
                modelField.DataType = "nvarchar";
                break;
            #endregion
            #region 分类联动二级
            case "erlink":
                modelField.DataType = "nvarchar";
                // The first pair is ErLinkage_Value=ErLinkage_Id, the same layout as radio; the
                // second-level alias and name follow, then Class, DefaultText and the two
                // ShowClass flags at positions 5 and 6.
                Content = ErLinkage_Value.Text.Trim() + "=" + ErLinkage_Id.Text.Trim() + ",Er_Alias=" + ErLinkage_Er_Alias.Text.Trim() +
                    ",Er_Name=" + ErLinkage_Er_Name.Text.Trim() + ",Class=" + ErLinkage_Class.Text.Trim() + ",DefaultText=" + ErLinkage_DefaultText.Text +
                    ",ShowOneClass=" + erShowOneClass.Checked.ToString() + ",ShowTwoClass=" + erShowTwoClass.Checked.ToString();
                break;
            #endregion
            #region 分类联动三级
            case "sanlink":
                modelField.DataType = "nvarchar";
                // Like erlink with a third level added: San_Alias and San_Name at positions 3 and
                // 4, Class at 5, DefaultText at 6, and the three ShowClass flags at 7 to 9.
                Content = SanLinkage_Value.Text.Trim() + "=" + SanLinkage_Id.Text.Trim() + ",Er_Alias=" + SanLinkage_Er_Alias.Text.Trim() +
                    ",Er_Name=" + SanLinkage_Er_Name.Text.Trim() + ",San_Alias=" + SanLinkage_San_Alias.Text.Trim() + ",San_Name=" + SanLinkage_San_Name.Text.Trim() +
                    ",Class=" + SanLinkage_Class.Text.Trim() + ",DefaultText=" + SanLinkage_DefaultText.Text
                    + ",ShowOneClass=" + sanShowOneClass.Checked.ToString() + ",ShowTwoClass=" + sanShowTwoClass.Checked.ToString()
                    + ",ShowThreeClass=" + sanShowThreeClass.Checked.ToString();
                break;
            #endregion
            #region 二进制选项
            case "bit":
                // The only type stored as bit; six pairs, with the true and false labels last.
                modelField.DataType = "bit";
                Content = "Direction=" + BitType_Direction.SelectedValue + ",GeShi=" + Bit_GeShi.SelectedValue + ",Label=" + Bit_Label.SelectedValue + ",DefaultValue=" + radBitDefault.SelectedValue +
                    ",TrueTxt=" + bitTrueTxt.Text.Trim() + ",FalseTxt=" + bitFalseTxt.Text.Trim();
                break;
            #endregion
            #region 表格
            case "table":
                modelField.DataType = "nvarchar";
                // The SQL text is passed through DesEncrypt here and DesDecrypt in GetShow; the
                // remaining pairs are stored as entered.
                Content = "Sql=" + D.Common.Function.DesEncrypt(txtLinkTable.Text.Trim()) + ",DefaultValue=" + TableType_Default.Text + ",Type=" + TableType_Type.SelectedValue +
                    ",Direction=" + TableType_Direction.SelectedValue + ",Columns=" + TableType_Columns.Text + ",DefaultTitle=" + txtTableTitleText.Text.Trim() + ",WindowSize=" + txtTableWindowSize.Text.Trim();
                break;
            #endregion
            #region 图片
            case "pic":
                modelField.DataType = "nvarchar";
                // Turns the checked option button into a number: 1 to 3 for RadPicSet1 to
                // RadPicSet3, otherwise 0. GetShow checks the matching button from this number.
                int SetIndex = 0;
                if (RadPicSet1.Checked)
                    SetIndex = 1;
                else if (RadPicSet2.Checked)
                    SetIndex = 2;
                else if (RadPicSet3.Checked)
                    SetIndex = 3;
                // The same mapping for the small picture options RadPicSet21 to RadPicSet23.
                int SetIndex2 = 0;
                if (RadPicSet21.Checked)
                    SetIndex2 = 1;
                else if (RadPicSet22.Checked)
                    SetIndex2 = 2;
                else if (RadPicSet23.Checked)
                    SetIndex2 = 3;
                // Thirteen pairs; AutoSmall is at position 7 as "True" or "False" and is read back
                // with bool.Parse. Example with option 2 chosen: "...,PicSet=2,BiLi=..." makes
                // GetShow check RadPicSet2.
                Content = "IsAutoWaterMark=" + IsAutoWaterMark.SelectedValue + ",PicSet=" + SetIndex + ",BiLi=" + txtBiLi.Text + ",Width=" + txtPicWidth.Text.Trim() + ",Height="
                    + txtPicHeight.Text.Trim() + ",PicEdit=" + IsPicEdit.SelectedValue + ",MoShi=" + RadPicMoShi.SelectedValue + ",AutoSmall=" + CheckPicAutoSmall.Checked +
                    ",SmallBiLi=" + txtBiLi2.Text + ",SmallWidth=" + txtPicWidth2.Text.Trim() + ",SmallHeight=" + txtPicHeight2.Text.Trim() + ",SmallPicSet=" + SetIndex2 + ",AddShowPic=" + IsAddShowPic.SelectedValue;
                break;
            #endregion
            #region 缩略图
            case "piccut":
                modelField.DataType = "nvarchar";
                // Option number 1 to 3 for the thumbnail size buttons, 0 when none of them is
                // checked.
                int Setcut1 = 0;
                if (RadPicCutSet1.Checked)
                    Setcut1 = 1;
                else if (RadPicCutSet2.Checked)
                    Setcut1 = 2;
                else if (RadPicCutSet3.Checked)
                    Setcut1 = 3;
                // Ten pairs ending with AddShowPic and FangShi; SetSmall holds the
                // txtPicCutMorePic text as entered.
                Content = "IsAutoWaterMark=" + IsPicCutAutoWaterMark.SelectedValue + ",PicSet=" + Setcut1 + ",BiLi=" + txtPicCutBiLi.Text + ",Width=" + txtPicCutWidth.Text.Trim() + ",Height="
                    + txtPicCutHeight.Text.Trim() + ",PicEdit=" + IsPicCutEdit.SelectedValue + ",MoShi=" + RadPicCutMoShi.SelectedValue + ",SetSmall="
                    + txtPicCutMorePic.Text + ",AddShowPic=" + IsAddShowPicCut.SelectedValue + ",FangShi=" + RadPicCutFangShi.SelectedValue;
                break;
            #endregion
            #region 颜色选择器
            case "color":
                modelField.DataType = "nvarchar";
                // Two pairs: the default color and the width of the input.
                Content = "Color=" + Color_DefaultColor.Text + ",Width=" + Color_Width.Text.Trim();
                break;
            #endregion
            #region 网址参数
            case "querystring":
                // As with date, the selected item value is used as the SQL type and is also stored
                // in the DataType pair.
                modelField.DataType = QueryString_DataType.SelectedValue;
                Content = "FieldName=" + QueryString_Name.Text + ",DataType=" + QueryString_DataType.SelectedValue;
                break;
            #endregion
            #region 图集
            case "image":
                modelField.DataType = "ntext";
                // Option number 1 to 3 from RadImageSet1 to RadImageSet3, otherwise 0.
                int SetIndex3 = 0;
                if (RadImageSet1.Checked)
                    SetIndex3 = 1;
                else if (RadImageSet2.Checked)
                    SetIndex3 = 2;
                else if (RadImageSet3.Checked)
                    SetIndex3 = 3;
                // Fourteen pairs; the five HTML texts pass through Function.UrlEncode here and
                // UrlDecode in GetShow. ShowPicNum is written last, at position 13, although
                // GetShow reads it before position 4.
                Content = "Content=" + D.Common.Function.UrlEncode(txtImageHtml.Text) + ",PageCode=" + D.Common.Function.UrlEncode(txtPageCode.Text) + ",PageNum=" + txtPageNum.Text.Trim() + ",IndexNum="
                    + txtIndexNum.Text.Trim() + ",IsImageAutoWaterMark=" + IsImageAutoWaterMark.SelectedValue + ",ImageSet=" + SetIndex3 + ",BiLi="
                    + txtImageBiLi.Text + ",Width=" + txtImageWidth.Text.Trim() + ",Height=" + txtImageHeight.Text.Trim() + ",ImageEdit=" + IsImageEdit.SelectedValue + ",ItemHtml="
                    + D.Common.Function.UrlEncode(txtImageHtml2.Text) + ",ItemHtml3=" + D.Common.Function.UrlEncode(txtImageHtml3.Text) + ",ItemHtml4=" + D.Common.Function.UrlEncode(txtImageHtml4.Text) + ",ShowPicNum=" + txtShowPicNum.Text.Trim();
                break;
            #endregion
            #region 软件模型
            case "soft":
                modelField.DataType = "ntext";
                // Not key=value: the three HTML texts are joined with '♥', and GetShow splits on
                // that same character.
                Content = txtSoftHtml.Text + "♥" + txtSoftHtml2.Text + "♥" + txtSoftHtml3.Text;
                break;
            #endregion
            #region 原大原小投票
            case "dig":
                modelField.DataType = "int";
                // Seven pairs; the two Dig texts are URL-encoded, and the others are ids or
                // selections. IsVoteGroup is "1" when a group is used, which CheckExists tests.
                Content = "VoteLimitId=" + DropVoteLimit.SelectedValue + ",Dig=" + D.Common.Function.UrlEncode(txtDig.Text) + ",Dig2=" + D.Common.Function.UrlEncode(txtDig2.Text)
                    + ",Loading=" + RadLoading.SelectedValue + ",DigNum=" + RadDigNum.SelectedValue + ",IsVoteGroup=" + IsVoteGroup.SelectedValue + ",VoteGroupName=" + txtVoteGroupName.Text.Trim();
                break;
            #endregion
            #region 插入数字
            case "int":
                modelField.DataType = "int";
                // One pair that holds the length text for the int field.
                Content = "TextLength=" + txtInt.Text.Trim();
                break;
            #endregion
            #region 插入视频
            case "movie":
                modelField.DataType = "ntext";
                // Uses '$' as separator: three key=value parts and then the encoded HTML with no
                // key, for example "Columns=3$Width=400$Height=300$<encoded html>".
                Content = "Columns=" + txtMovieColumns.Text + "$Width=" + txtMovieWidth.Text.Trim() + "$Height=" + txtMovieHeight.Text.Trim() + "$" + D.Common.Function.UrlEncode(txtMovieHtml.Text);
                break;
            #endregion
            // Both types store an empty Content; GetShow has no case for them, so editing shows
            // only the common settings.
            case "pdf2swf":
                Content = "";
                modelField.DataType = "nvarchar";
                break;
            #region 插入小数
            case "decimal":
                // Content is empty for decimal as well; only the SQL type is set.
                Content = "";
                modelField.DataType = "decimal";
                break;
            #endregion
            #region 标签
            case "tag":
                // Two pairs, the length text and the linked field name.
                Content = "TextLength=" + Tag_TextLength.Text.Trim() + ",FieldName=" + Tag_FieldName.Text;
                modelField.DataType = "nvarchar";
                break;
            #endregion
            #region 表单
            case "form":
                // The field list uses Function.Encode and the two HTML texts use UrlEncode.
                // GetShow reads the third pair by position and takes only the part after '=', so
                // the key text there does not affect reading it back.
                Content = "Field=" + D.Common.Function.Encode(txtFormField.Text.Trim()) + ",Html1=" + D.Common.Function.UrlEncode(txtFormHtml1.Text.Trim()) + ",H   tml2=" + D.Common.Function.UrlEncode(txtFormHtml2.Text.Trim());
                modelField.DataType = "ntext";
                break;
            #endregion
        }
        // Whatever the switch built (possibly empty) becomes the stored Content.
        modelField.Content = Content;

        // Only a new field is passed to CreateField, with the table, name, type and Content,
        // before its record is added.
        if (FieldId == 0)
            bllFieldCreate.CreateField(TableName, modelField.Name, FieldData.SelectedValue, Content);
        int SystemId = 0;
        // IndexOf tests whether the lowercased name contains a prefix anywhere, not only at the
        // start. "d_u_news" matches "d_u_", while "d_user_x" does not, since it has 's' after
        // "d_u", so user tables are handled by their own branch.
        if (TableName.ToLower().IndexOf("d_u_") != -1 || TableName.ToLower().IndexOf("d_shop_") != -1 || TableName.ToLower().IndexOf("d_music_")
            != -1 || TableName.ToLower().IndexOf("d_flow_") != -1 || TableName.ToLower().IndexOf("d_movie_") != -1)
            SystemId = bllInsertWeb.GetSystemWebId(TableName);
        if (FieldId == 0)
        {
            //增加字段到显示代码
            StringBuilder strHtml = new StringBuilder();
            // Template row for the new field, with the alias as label and a placeholder made from
            // the name: Alias "Price", Name "Price" gives "Price：" and "{D_F_Price}".
            strHtml.AppendLine("<tr>");
            strHtml.AppendLine("<td class=\"bqleft\">" + Alias.Text.Trim() + "：</td>");
            strHtml.AppendLine("<td class=\"bqright\">{D_F_" + Name.Text.Trim() + "}</td>");
            strHtml.AppendLine("</tr>");
            // The new field goes after the current last one: a highest OrderId of 7 gives 8.
            int Rows = bllField.GetMaxOrderId(TableName) + 1;
            modelField.OrderId = Rows;
            // Add returns the new field id, which replaces 0 so the result links point at the new
            // field.
            FieldId = bllField.Add(modelField);
            // System tables: the row is appended to the stored Html of the matching record, saved,
            // and its page is rebuilt with CreateAspx.Start(SystemId, 0).
            if (TableName.ToLower().IndexOf("d_u_") != -1 || TableName.ToLower().IndexOf("d_shop_") != -1 || TableName.ToLower().IndexOf("d_music_")
                != -1 || TableName.ToLower().IndexOf("d_flow_") != -1 || TableName.ToLower().IndexOf("d_movie_") != -1)
            {
                modelInsertWeb = bllInsertWeb.GetModel(SystemId);
                string html = modelInsertWeb.Html;
                modelInsertWeb.Html = html + strHtml.ToString();
                bllInsertWeb.Update(modelInsertWeb);
                CreateAspx.Start(SystemId, 0);
            }
            else if (TableName.ToLower().IndexOf("d_user_") != -1)
            {
                // User model tables: only models with IsHtml false get the row. The same text is
                // saved through both update calls, then the two pages (1 and 2) are regenerated.
                modelUserModel = bllUserModel.GetModel(TableName);
                if (!modelUserModel.IsHtml)
                {
                    string html = modelUserModel.Html;
                    html = html + strHtml.ToString();
                    bllUserModel.UpdateHtml(html, modelUserModel.ModelId);
                    bllUserModel.UpdateUserHtml(html, modelUserModel.ModelId);
                    CreateUserAspx.Start(modelUserModel.ModelId, 1);
                    CreateUserAspx.Start(modelUserModel.ModelId, 2);
                }
            }
            else if (TableName.ToLower().IndexOf("d_f_") != -1)
            {
                // Form tables: each template whose auto flag is set gets the row appended to its
                // own stored text. html is reloaded from that template each time, so rows never
                // carry over from one template to the next.
                modelForm = bllForm.GetModel(TableName);
                string html = string.Empty;
                // The admin template is rebuilt with CreateFormAspx.Start(FormId, 1) and the user
                // template with Start(FormId, 2).
                if (modelForm.IsAutoAdminHtml)
                {
                    html = modelForm.AdminHtml;
                    html = html + strHtml.ToString();
                    bllForm.UpdateAdminHtml(html, modelForm.FormId);
                    CreateFormAspx.Start(modelForm.FormId, 1);
                }
                if (modelForm.IsAutoUserHtml)
                {
                    html = modelForm.UserHtml;
                    html = html + strHtml.ToString();
                    bllForm.UpdateUserHtml(html, modelForm.FormId);
                    CreateFormAspx.Start(modelForm.FormId, 2);
                }
                // The third template is updated but no page is generated from it here.
                if (modelForm.IsAutoHtmlHtml)
                {
                    html = modelForm.HtmlHtml;
                    html = html + strHtml.ToString();
                    bllForm.UpdateHtmlHtml(html, modelForm.FormId);
                }
            }
            // Result message with links back to the list, to edit the new field, and to add
            // another one; TableName is URL-encoded for the query string.
            int ParentID = 1;
            string tableParam = HttpUtility.UrlEncode(TableName);
            Function.AdminMsg(ParentID, "<li>成功添加字段</li><li><a href='field/fieldlist.aspx?TableName=" + tableParam + "'>返回字段列表</a>  <a href='field/setfield.aspx?TableName=" + tableParam + "&FieldId=" + FieldId + "'>修改字段</a> <a href='field/setfield.aspx?TableName=" + tableParam + "'>继续添加字段</a></li>");
        }
        else
        {
            // Edit path: the loaded record keeps its id and order and is saved with the new
            // settings. No row is added to any template, so the label written when the field was
            // created stays as it was.
            modelField.FieldId = FieldId;
            bllField.Update(modelField);
            // Of the five system prefixes checked above, only "d_u_" leads to page regeneration on
            // edit.
            if (TableName.ToLower().IndexOf("d_u_") != -1)
                CreateAspx.Start(SystemId, 0);//生成动态页面
            else if (TableName.ToLower().IndexOf("d_user_") != -1)
            {
                modelUserModel = bllUserModel.GetModel(TableName);
                if (!modelUserModel.IsHtml)
                {
                    modelUserModel = bllUserModel.GetModel(TableName);
                    CreateUserAspx.Start(modelUserModel.ModelId, 1);
                    CreateUserAspx.Start(modelUserModel.ModelId, 2);
                }
            }
            else if (TableName.ToLower().IndexOf("d_f_") != -1)
            {
                // Form tables: only the admin and user pages are regenerated, each when its auto
                // flag is set.
                modelForm = bllForm.GetModel(TableName);
                if (modelForm.IsAutoAdminHtml)
                    CreateFormAspx.Start(modelForm.FormId, 1);
                if (modelForm.IsAutoUserHtml)
                    CreateFormAspx.Start(modelForm.FormId, 2);
            }
            // Same three links as after an add, with FieldId now holding the edited field's id.
            int ParentID = 1;
            string tableParam = HttpUtility.UrlEncode(TableName);
            Function.AdminMsg(ParentID, "<li>成功修改字段</li><li><a href='field/fieldlist.aspx?TableName=" + tableParam + "'>返回字段列表</a>  <a href='field/setfield.aspx?TableName=" + tableParam + "&FieldId=" + FieldId + "'>修改字段</a> <a href='field/setfield.aspx?TableName=" + tableParam + "'>继续添加字段</a></li>");
        }
    }
    /// <summary>
    /// 验证输入信息是否填写完整
    /// </summary>
    private void CheckExists()
    {
        // Each failed check reports the problem and a back link through Function.AdminMsg with
        // parent id 0. Checks that apply to every type come first, then the add-only name checks,
        // then the checks for each type.
        if (Alias.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请填写字段别名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (Name.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请填写字段名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Name checks apply only on add, because the name cannot be changed in edit mode.
        if (FieldId == 0)
        {
            // The name must pass CheckLetterAndNumber, must not be a protected name according to
            // ExistsSpecial, and must not already be a column of the table.
            if (!Function.CheckLetterAndNumber(Name.Text.Trim()))
                Function.AdminMsg(0, "<li>输入字段错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (bllField.ExistsSpecial(Name.Text.Trim()))
                Function.AdminMsg(0, "<li>该字段名为保护字段，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (bllModel.Exists(TableName, Name.Text.Trim()))
                Function.AdminMsg(0, "<li>该字段名称已经存在,请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // Type-specific checks use the same lowercased type value as the save switch.
        switch (FieldData.SelectedValue.ToLower())
        {
            case "radio":
            case "listbox":
                if (FieldId == 0)
                {
                    // On add, the companion name must be free too: Name "Area" also checks
                    // "Area_Id".
                    if (bllModel.Exists(TableName, Name.Text.Trim() + "_Id"))
                        Function.AdminMsg(0, "<li>【" + Name.Text.Trim() + "_Id】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                if (FieldData.SelectedValue.ToLower() == "radio")
                {
                    if (RadioType_Name.Text.Trim().Length == 0)
                        Function.AdminMsg(0, "<li>请选择一个栏目作为单选选项</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                else
                {
                    if (ListBoxType_SelectName.Text.Trim().Length == 0)
                        Function.AdminMsg(0, "<li>请选择一个栏目作为多选选项</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
            case "erlink":
                if (FieldId == 0)
                {
                    if (bllModel.Exists(TableName, Name.Text.Trim() + "_Id"))
                        Function.AdminMsg(0, "<li>【" + Name.Text.Trim() + "_Id】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    // erlink also reserves the second-level name and its _Id form, so "Area" with
                    // second level "City" checks Area_Id, City and City_Id.
                    if (bllModel.Exists(TableName, ErLinkage_Er_Name.Text))
                        Function.AdminMsg(0, "<li>二级分类字段名【" + ErLinkage_Er_Name.Text + "】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    if (bllModel.Exists(TableName, ErLinkage_Er_Name.Text + "_Id"))
                        Function.AdminMsg(0, "<li>二级分类字段名【" + ErLinkage_Er_Name.Text + "_Id】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                // Required fields for erlink are checked in both modes: the parent column
                // selection, the second-level alias and name, and the format of that name.
                if (ErLinkage_Value.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请选择所属栏目</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (ErLinkage_Er_Alias.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入二级分类别名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (ErLinkage_Er_Name.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入二级分类字段名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckLetterAndNumber(ErLinkage_Er_Name.Text.Trim()))
                    Function.AdminMsg(0, "<li>二级分类字段名错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "sanlink":
                // sanlink reserves five names on add: Name_Id plus the second- and third-level
                // names, each with and without _Id.
                if (FieldId == 0)
                {
                    if (bllModel.Exists(TableName, Name.Text.Trim() + "_Id"))
                        Function.AdminMsg(0, "<li>【" + Name.Text.Trim() + "_Id】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

                    if (bllModel.Exists(TableName, SanLinkage_Er_Name.Text.Trim()))
                        Function.AdminMsg(0, "<li>【" + SanLinkage_Er_Name.Text.Trim() + "】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    if (bllModel.Exists(TableName, SanLinkage_Er_Name.Text.Trim() + "_Id"))
                        Function.AdminMsg(0, "<li>【" + SanLinkage_Er_Name.Text.Trim() + "_Id】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    if (bllModel.Exists(TableName, SanLinkage_San_Name.Text.Trim()))
                        Function.AdminMsg(0, "<li>【" + SanLinkage_San_Name.Text.Trim() + "】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    if (bllModel.Exists(TableName, SanLinkage_San_Name.Text.Trim() + "_Id"))
                        Function.AdminMsg(0, "<li>【" + SanLinkage_San_Name.Text.Trim() + "_Id】已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                if (SanLinkage_Value.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请选择所属栏目</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (SanLinkage_Er_Alias.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入二级分类别名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (SanLinkage_Er_Name.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入二级分类字段名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckLetterAndNumber(SanLinkage_Er_Name.Text.Trim()))
                    Function.AdminMsg(0, "<li>二级分类字段名错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (SanLinkage_San_Alias.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入三级分类别名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (SanLinkage_San_Name.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入三级分类字段名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckLetterAndNumber(SanLinkage_San_Name.Text.Trim()))
                    Function.AdminMsg(0, "<li>三级分类字段名错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "dig":
                // "0" is the value that means no vote limit has been chosen.
                if (DropVoteLimit.SelectedValue == "0")
                    Function.AdminMsg(0, "<li>请选择投票限制方案</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='other/SetVoteLimit.aspx'>创建新的投票限制方案</a></li>");
                // A group name is needed only when IsVoteGroup is "1"; it is then checked as
                // required and for its format.
                if (IsVoteGroup.SelectedValue == "1")
                {
                    if (txtVoteGroupName.Text.Trim().Length == 0)
                        Function.AdminMsg(0, "<li>您选择了加入投票组，请输入投票组名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    if (!Function.CheckLetterAndNumber(txtVoteGroupName.Text.Trim()))
                        Function.AdminMsg(0, "<li>投票组名称输入错误，由字母、数字、下划线组成</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
            case "image":
                // The per-image HTML is required, and the page size and start index must pass
                // CheckNumber.
                if (txtImageHtml.Text.Length == 0)
                    Function.AdminMsg(0, "<li>请输入每张图片显示效果</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckNumber(txtPageNum.Text.Trim()))
                    Function.AdminMsg(0, "<li>每页显示图片数必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                // A page size below zero is refused.
                if (int.Parse(txtPageNum.Text.Trim()) < 0)
                    Function.AdminMsg(0, "<li>每页显示图片数不能够为负数</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!Function.CheckNumber(txtIndexNum.Text.Trim()))
                    Function.AdminMsg(0, "<li>索引开始数必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "soft":
                // Only the first of the three soft HTML texts is required.
                if (txtSoftHtml.Text.Length == 0)
                    Function.AdminMsg(0, "<li>请输入每个软件显示效果</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "querystring":
                // querystring needs the parameter name, which is saved as FieldName.
                if (QueryString_Name.Text.Trim().Length == 0)
                    Function.AdminMsg(0, "<li>请输入参数名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
        }
    }
    /// <summary>
    /// 编辑显示
    /// </summary>
    private void GetShow()
    {
        // Every read sits in one outer try; any failure, such as a missing pair or a value absent
        // from a list, goes to the catch at the end. Inner try blocks let records with fewer pairs
        // load anyway, with the remaining controls keeping their markup defaults.
        try
        {
            Alias.Text = modelField.Alias;
            Name.Text = modelField.Name;
            Description.Text = modelField.Description;
            // bool.ToString writes "True" or "False", so the items of these radio lists must carry
            // exactly those values to be selected.
            IsNotNull.SelectedValue = modelField.IsNotNull.ToString();
            DropRegex.SelectedValue = modelField.RegexId.ToString();
            // Setting SelectedValue to a value a list does not contain throws
            // ArgumentOutOfRangeException, which ends in the outer catch.
            FieldData.SelectedValue = modelField.FieldData;
            string fieldType = modelField.FieldData.ToLower();
            switch (fieldType)
            {
                case "text":
                    // Split(',') then Split('=')[1] reads each value by position:
                    // "TextLength=50,IsPassWord=False,..." gives "50" at position 0 and "False" at
                    // position 1.
                    Text_TextLength.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    Text_IsPassWord.SelectedValue = modelField.Content.Split(',')[1].Split('=')[1];
                    Text_DefaultValue.Text = modelField.Content.Split(',')[2].Split('=')[1];
                    // Records with only three pairs throw IndexOutOfRangeException here; it is
                    // swallowed, and Text_Exists keeps its default.
                    try
                    {
                        Text_Exists.SelectedValue = modelField.Content.Split(',')[3].Split('=')[1];
                    }
                    catch { }
                    break;
                case "index":
                    txtIndexRule.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    txtIndexNumber.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    break;
                case "tag":
                    Tag_TextLength.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    Tag_FieldName.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    break;
                case "multiple":
                    // The first seven pairs are required; the five later Save flags are each read
                    // on their own so that older, shorter Content still loads.
                    Multiple_IsHtml.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                    Multiple_IsEditor.SelectedValue = modelField.Content.Split(',')[1].Split('=')[1];
                    Multiple_1_Width.Text = modelField.Content.Split(',')[2].Split('=')[1];
                    Multiple_1_Height.Text = modelField.Content.Split(',')[3].Split('=')[1];
                    Multiple_0_Width.Text = modelField.Content.Split(',')[4].Split('=')[1];
                    Multiple_0_Height.Text = modelField.Content.Split(',')[5].Split('=')[1];
                    Multiple_1_SavePic.Checked = bool.Parse(modelField.Content.Split(',')[6].Split('=')[1]);
                    // Each flag has its own try, so one missing or unreadable flag does not stop
                    // the ones after it.
                    try
                    {
                        Multiple_1_SaveSwf.Checked = bool.Parse(modelField.Content.Split(',')[7].Split('=')[1]);
                    }
                    catch { }
                    try
                    {
                        Multiple_1_SaveFile.Checked = bool.Parse(modelField.Content.Split(',')[8].Split('=')[1]);
                    }
                    catch { }
                    try
                    {
                        Multiple_1_SaveZip.Checked = bool.Parse(modelField.Content.Split(',')[9].Split('=')[1]);
                    }
                    catch { }
                    try
                    {
                        Multiple_1_SaveMp3.Checked = bool.Parse(modelField.Content.Split(',')[10].Split('=')[1]);
                    }
                    catch { }
                    try
                    {
                        Multiple_1_SaveMp4.Checked = bool.Parse(modelField.Content.Split(',')[11].Split('=')[1]);
                    }
                    catch { }
                    break;
                case "radio":
                    // For radio, the left side of the first pair is the column name and the right
                    // side is its id.
                    RadioType_Name.Text = modelField.Content.Split(',')[0].Split('=')[0];
                    RadioType_Id.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    RadioType_Default.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    RadioType_Type.SelectedValue = modelField.Content.Split(',')[2].Split('=')[1];
                    RadioType_Direction.SelectedValue = modelField.Content.Split(',')[3].Split('=')[1];
                    RadioType_Columns.Text = modelField.Content.Split(',')[4].Split('=')[1];
                    RadioType_Class.Text = modelField.Content.Split(',')[5].Split('=')[1];
                    // When the seventh pair is missing, the default text falls back to 请选择.
                    try
                    {
                        RadioType_DefaultText.Text = modelField.Content.Split(',')[6].Split('=')[1];
                    }
                    catch
                    {
                        RadioType_DefaultText.Text = "请选择";
                    }
                    break;
                case "listbox":
                    ListBoxType_SelectName.Text = modelField.Content.Split(',')[0].Split('=')[0];
                    ListBoxType_Id.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    ListBoxType_Type.SelectedValue = modelField.Content.Split(',')[1].Split('=')[1];
                    ListBoxType_Direction.SelectedValue = modelField.Content.Split(',')[2].Split('=')[1];
                    ListBoxType_Columns.Text = modelField.Content.Split(',')[3].Split('=')[1];
                    ListBoxType_Class.Text = modelField.Content.Split(',')[4].Split('=')[1];
                    break;
                case "date":
                    Date_Data.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                    // The SQL type of a date field is fixed once created, so its selector is
                    // disabled after the stored value is selected.
                    Date_Data.Enabled = false;
                    Date_GeShi.SelectedValue = modelField.Content.Split(',')[1].Split('=')[1];
                    try
                    {
                        txtDateNumber.Text = modelField.Content.Split(',')[2].Split('=')[1];
                        radDateType.SelectedValue = modelField.Content.Split(',')[3].Split('=')[1];
                    }
                    catch { }
                    break;
                case "bit":
                    BitType_Direction.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                    Bit_GeShi.SelectedValue = modelField.Content.Split(',')[1].Split('=')[1];
                    Bit_Label.SelectedValue = modelField.Content.Split(',')[2].Split('=')[1];
                    try
                    {
                        radBitDefault.SelectedValue = modelField.Content.Split(',')[3].Split('=')[1];
                    }
                    catch { }
                    try
                    {
                        bitTrueTxt.Text = modelField.Content.Split(',')[4].Split('=')[1];
                    }
                    catch { }
                    try
                    {
                        bitFalseTxt.Text = modelField.Content.Split(',')[5].Split('=')[1];
                    }
                    catch { }
                    break;
                case "color":
                    Color_DefaultColor.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    // The color box is also painted with the stored color, for example
                    // background-color:#ff0000.
                    Color_DefaultColor.Attributes.Add("style", "background-color:" + modelField.Content.Split(',')[0].Split('=')[1]);
                    Color_Width.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    break;
                case "erlink":
                    ErLinkage_Value.Text = modelField.Content.Split(',')[0].Split('=')[0];
                    ErLinkage_Id.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    ErLinkage_Er_Alias.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    ErLinkage_Er_Name.Text = modelField.Content.Split(',')[2].Split('=')[1];
                    ErLinkage_Class.Text = modelField.Content.Split(',')[3].Split('=')[1];
                    // The second-level column name is locked like the main name. DefaultText and
                    // the two flags are read together, and the flags count as set only when their
                    // text is "true", case ignored.
                    ErLinkage_Er_Name.Enabled = false;
                    try
                    {
                        ErLinkage_DefaultText.Text = modelField.Content.Split(',')[4].Split('=')[1];
                        if (modelField.Content.Split(',')[5].Split('=')[1].ToLower() == "true")
                            erShowOneClass.Checked = true;
                        if (modelField.Content.Split(',')[6].Split('=')[1].ToLower() == "true")
                            erShowTwoClass.Checked = true;
                    }
                    catch { ErLinkage_DefaultText.Text = "请选择"; }
                    break;
                case "sanlink":
                    SanLinkage_Value.Text = modelField.Content.Split(',')[0].Split('=')[0];
                    SanLinkage_Id.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    SanLinkage_Er_Alias.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    SanLinkage_Er_Name.Text = modelField.Content.Split(',')[2].Split('=')[1];
                    SanLinkage_Er_Name.Enabled = false;
                    SanLinkage_San_Alias.Text = modelField.Content.Split(',')[3].Split('=')[1];
                    SanLinkage_San_Name.Text = modelField.Content.Split(',')[4].Split('=')[1];
                    SanLinkage_San_Name.Enabled = false;
                    SanLinkage_Class.Text = modelField.Content.Split(',')[5].Split('=')[1];
                    try
                    {
                        SanLinkage_DefaultText.Text = modelField.Content.Split(',')[6].Split('=')[1];
                        if (modelField.Content.Split(',')[7].Split('=')[1].ToLower() == "true")
                            sanShowOneClass.Checked = true;
                        if (modelField.Content.Split(',')[8].Split('=')[1].ToLower() == "true")
                            sanShowTwoClass.Checked = true;
                        if (modelField.Content.Split(',')[9].Split('=')[1].ToLower() == "true")
                            sanShowThreeClass.Checked = true;

                    }
                    catch { SanLinkage_DefaultText.Text = "请选择"; }
                    break;
                case "dig":
                    // All seven dig pairs are read with no inner try, so a shorter Content sends
                    // control to the outer catch.
                    DropVoteLimit.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                    txtDig.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[1].Split('=')[1]);
                    txtDig2.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[2].Split('=')[1]);
                    RadLoading.SelectedValue = modelField.Content.Split(',')[3].Split('=')[1];
                    RadDigNum.SelectedValue = modelField.Content.Split(',')[4].Split('=')[1];
                    IsVoteGroup.SelectedValue = modelField.Content.Split(',')[5].Split('=')[1];
                    txtVoteGroupName.Text = modelField.Content.Split(',')[6].Split('=')[1];
                    break;
                case "int":
                    txtInt.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    break;
                case "radom":
                    try
                    {
                        // Both radom values share one try; a record missing either one leaves the
                        // controls as they were.
                        RadRadomType.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                        txtRadomRange.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    }
                    catch { }
                    break;
                case "querystring":
                    QueryString_Name.Text = modelField.Content.Split(',')[0].Split('=')[1];
                    QueryString_DataType.SelectedValue = modelField.Content.Split(',')[1].Split('=')[1];
                    break;
                case "image":
                    // The per-image HTML is required at position 0; everything after it shares one
                    // try, so the first missing pair stops all the reads that follow.
                    txtImageHtml.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[0].Split('=')[1]);
                    try
                    {
                        txtPageCode.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[1].Split('=')[1]);
                        txtPageNum.Text = modelField.Content.Split(',')[2].Split('=')[1];
                        txtIndexNum.Text = modelField.Content.Split(',')[3].Split('=')[1];
                        // ShowPicNum is written as the last pair, at position 13, so it is read
                        // from there.
                        txtShowPicNum.Text = modelField.Content.Split(',')[13].Split('=')[1];
                        IsImageAutoWaterMark.SelectedValue = modelField.Content.Split(',')[4].Split('=')[1];
                        switch (modelField.Content.Split(',')[5].Split('=')[1])
                        {
                            case "1":
                                RadImageSet1.Checked = true;
                                break;
                            case "2":
                                RadImageSet2.Checked = true;
                                break;
                            case "3":
                                RadImageSet3.Checked = true;
                                break;
                        }
                        txtImageBiLi.Text = modelField.Content.Split(',')[6].Split('=')[1];
                        txtImageWidth.Text = modelField.Content.Split(',')[7].Split('=')[1];
                        txtImageHeight.Text = modelField.Content.Split(',')[8].Split('=')[1];
                        IsImageEdit.SelectedValue = modelField.Content.Split(',')[9].Split('=')[1];
                        txtImageHtml2.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[10].Split('=')[1]);
                        txtImageHtml3.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[11].Split('=')[1]);
                        txtImageHtml4.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[12].Split('=')[1]);
                    }
                    catch { }
                    break;
                case "file":
                    try
                    {
                        radFile.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                    }
                    catch { }
                    break;
                case "soft":
                    // Content without '♥' holds a single text, which all goes into the first box.
                    if (modelField.Content.IndexOf("♥") != -1)
                    {
                        txtSoftHtml.Text = modelField.Content.Split('♥')[0];
                        txtSoftHtml2.Text = modelField.Content.Split('♥')[1];
                        txtSoftHtml3.Text = modelField.Content.Split('♥')[2];
                    }
                    else
                    {
                        txtSoftHtml.Text = modelField.Content;
                    }
                    break;
                case "table":
                    // The first value is decrypted with DesDecrypt, the inverse of the DesEncrypt
                    // applied on save.
                    txtLinkTable.Text = D.Common.Function.DesDecrypt(modelField.Content.Split(',')[0].Split('=')[1]);
                    TableType_Default.Text = modelField.Content.Split(',')[1].Split('=')[1];
                    TableType_Type.SelectedValue = modelField.Content.Split(',')[2].Split('=')[1];
                    TableType_Direction.SelectedValue = modelField.Content.Split(',')[3].Split('=')[1];
                    TableType_Columns.Text = modelField.Content.Split(',')[4].Split('=')[1];
                    try
                    {
                        txtTableTitleText.Text = modelField.Content.Split(',')[5].Split('=')[1];
                        txtTableWindowSize.Text = modelField.Content.Split(',')[6].Split('=')[1];
                    }
                    catch { }
                    break;
                case "movie":
                    // The fourth '$' segment is the URL-encoded HTML with no key; the other three
                    // are key=value.
                    txtMovieHtml.Text = D.Common.Function.UrlDecode(modelField.Content.Split('$')[3]);
                    txtMovieColumns.Text = modelField.Content.Split('$')[0].Split('=')[1];
                    txtMovieWidth.Text = modelField.Content.Split('$')[1].Split('=')[1];
                    txtMovieHeight.Text = modelField.Content.Split('$')[2].Split('=')[1];
                    break;
                case "pic":
                    try
                    {
                        IsAutoWaterMark.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                        switch (modelField.Content.Split(',')[1].Split('=')[1])
                        {
                            case "1":
                                RadPicSet1.Checked = true;
                                break;
                            case "2":
                                RadPicSet2.Checked = true;
                                break;
                            case "3":
                                RadPicSet3.Checked = true;
                                break;
                        }
                        txtBiLi.Text = modelField.Content.Split(',')[2].Split('=')[1];
                        txtPicWidth.Text = modelField.Content.Split(',')[3].Split('=')[1];
                        txtPicHeight.Text = modelField.Content.Split(',')[4].Split('=')[1];
                        IsPicEdit.SelectedValue = modelField.Content.Split(',')[5].Split('=')[1];
                        RadPicMoShi.SelectedValue = modelField.Content.Split(',')[6].Split('=')[1];
                        // Cleared before the small-picture switch, so only the stored option ends
                        // up checked.
                        RadPicSet23.Checked = false;
                        // Expects "True" or "False" at position 7, as written from
                        // CheckPicAutoSmall.Checked on save.
                        CheckPicAutoSmall.Checked = bool.Parse(modelField.Content.Split(',')[7].Split('=')[1]);
                        txtBiLi2.Text = modelField.Content.Split(',')[8].Split('=')[1];
                        txtPicWidth2.Text = modelField.Content.Split(',')[9].Split('=')[1];
                        txtPicHeight2.Text = modelField.Content.Split(',')[10].Split('=')[1];
                        switch (modelField.Content.Split(',')[11].Split('=')[1])
                        {
                            case "1":
                                RadPicSet21.Checked = true;
                                break;
                            case "2":
                                RadPicSet22.Checked = true;
                                break;
                            case "3":
                                RadPicSet23.Checked = true;
                                break;
                        }
                        IsAddShowPic.SelectedValue = modelField.Content.Split(',')[12].Split('=')[1];
                    }
                    catch { }
                    break;
                case "piccut":
                    try
                    {
                        IsPicCutAutoWaterMark.SelectedValue = modelField.Content.Split(',')[0].Split('=')[1];
                        switch (modelField.Content.Split(',')[1].Split('=')[1])
                        {
                            case "1":
                                RadPicCutSet1.Checked = true;
                                break;
                            case "2":
                                RadPicCutSet2.Checked = true;
                                break;
                            case "3":
                                RadPicCutSet3.Checked = true;
                                break;
                        }
                        txtPicCutBiLi.Text = modelField.Content.Split(',')[2].Split('=')[1];
                        txtPicCutWidth.Text = modelField.Content.Split(',')[3].Split('=')[1];
                        txtPicCutHeight.Text = modelField.Content.Split(',')[4].Split('=')[1];
                        IsPicCutEdit.SelectedValue = modelField.Content.Split(',')[5].Split('=')[1];
                        RadPicCutMoShi.SelectedValue = modelField.Content.Split(',')[6].Split('=')[1];
                        txtPicCutMorePic.Text = modelField.Content.Split(',')[7].Split('=')[1];
                        IsAddShowPicCut.SelectedValue = modelField.Content.Split(',')[8].Split('=')[1];
                        RadPicCutFangShi.SelectedValue = modelField.Content.Split(',')[9].Split('=')[1];
                    }
                    catch { }
                    break;
                case "form":
                    // Each value is decoded with the inverse of what the save applied: Decode for
                    // the field list, UrlDecode for the two HTML texts.
                    txtFormField.Text = D.Common.Function.Decode(modelField.Content.Split(',')[0].Split('=')[1]);
                    txtFormHtml1.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[1].Split('=')[1]);
                    txtFormHtml2.Text = D.Common.Function.UrlDecode(modelField.Content.Split(',')[2].Split('=')[1]);
                    break;

            }
            // The shared settings are restored after the switch, so an exception thrown inside the
            // switch also skips them.
            IsList.Checked = modelField.IsList;
            IsUserList.Checked = modelField.IsUserList;
            IsListSearch.SelectedValue = modelField.IsListSearch.ToString();
            IsUserInsert.SelectedValue = modelField.IsUserInsert.ToString();
            IsFilterWord.SelectedValue = modelField.IsFilterWord.ToString();
            IsInsideLink.SelectedValue = modelField.IsInsideLink.ToString();
            IsOrder.SelectedValue = modelField.IsOrder.ToString();
            dropFieldImage.SelectedValue = modelField.FieldImage.ToString();
            IsExcel.SelectedValue = modelField.IsExcel.ToString();
        }
        catch (Exception ex)
        {
            // The exception message is HTML-encoded before it is shown, and the back link carries
            // the URL-encoded table name.
            D.Common.Function.AdminMsg(0, "<li>" + HttpUtility.HtmlEncode(ex.Message) + "</li><li><a href='field/FieldList.aspx?TableName=" + HttpUtility.UrlEncode(TableName) + "'>返回字段列表</a></li>");
        }
    }
}
