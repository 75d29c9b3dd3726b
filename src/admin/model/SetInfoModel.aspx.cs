/*
 * Provides the admin page for creating or editing a content model: the model's settings, the
 * database table behind it and the system fields of that table. On first load, Page_Load fills the
 * page's lists from site and user-group data. For an existing model it then calls GetShow to copy
 * the stored model back into the controls. On submit, btnSubmit_Click checks the input with
 * CheckValidate and packs the controls into one M_InfoModel, including several delimited strings
 * that GetShow later parses. It saves the model, adds or drops columns and field records so the
 * table matches the ticked fields, and for a new model registers its default entry form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.Common;
using D.BLL;
using D.Garvanex;
using D.Model;
using System.IO;
/// <summary>
/// Page class; it implements IRequiresSessionState so the request has read-write session state
/// during Page_Load and the submit handler.
/// </summary>
public class admin_model_SetInfoModel : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected RadioButtonList RadModelType;
    protected TextBox txtModelName;
    protected HtmlInputButton btnPinYin;
    protected TextBox txtModelEnName;
    protected TextBox txtModelUnit;
    protected TextBox txtTabelName_1;
    protected TextBox txtTableName;
    protected TextBox txtKeyWords;
    protected TextBox txtModelDesc;
    protected RadioButtonList RadAddInfo;
    protected TextBox Column_Name;
    protected TextBox Column_Id;
    protected TextBox Column_Class;
    protected HtmlTableRow SelectColumn;
    protected TextBox txtUploadPath;
    protected TextBox txtUploadSize;
    protected TextBox txtClick;
    protected TextBox txtOrderId;
    protected CheckBoxList FieldData;
    protected HtmlTableRow Info_Model;
    protected CheckBoxList MuscicFieldData;
    protected HtmlTableRow Music_Model;
    protected CheckBoxList ShopFieldData;
    protected HtmlTableRow Shop_Model;
    protected CheckBoxList FlowFieldData;
    protected HtmlTableRow Flow_Model;
    protected CheckBoxList MovieFieldData;
    protected HtmlTableRow Movie_Model;
    protected TextBox txtHomeTemplate;
    protected TextBox txtColumnTemplate;
    protected TextBox txtInfoTemplate;
    protected TextBox txtMobileHomeTemplate;
    protected TextBox txtMobileColumnTemplate;
    protected TextBox txtMobileInfoTemplate;
    protected TextBox txtWeiXinHomeTemplate;
    protected TextBox txtWeiXinColumnTemplate;
    protected TextBox txtWeiXinInfoTemplate;
    protected TextBox txtMovieTemplate;
    protected TextBox txtCommentTemplate;
    protected RadioButtonList IsCreate;
    protected RadioButtonList IsCreateHtml;
    protected DropDownList InfoSaveDir;
    protected TextBox txtDiyInfoSaveDir;
    protected DropDownList FileUsingType;
    protected RadioButtonList ModelExpandName;
    protected RadioButtonList InfoExpandName;
    protected TextBox FirstPageText;
    protected TextBox PrevPageText;
    protected TextBox NextPageText;
    protected TextBox LastPageText;
    protected TextBox txtCssName;
    protected TextBox txtOrder;
    protected Repeater RepUserGroup;
    protected Literal LitPoint1;
    protected Literal LitPoint2;
    protected Repeater RepUserGroupPoint;
    protected Repeater RepInsertNum;
    protected RadioButtonList RadioIpLimit;
    protected RadioButton ReadInfo1;
    protected RadioButton ReadInfo2;
    protected RadioButton DownFile1;
    protected RadioButton DownFile2;
    protected RadioButtonList RadAuditing;
    protected Literal LitPoint3;
    protected TextBox txtConsumePoint;
    protected Literal LitPoint4;
    protected RadioButton RefrainCharge1;
    protected RadioButton RefrainCharge2;
    protected TextBox txtRefrainChargeHour;
    protected RadioButton RefrainCharge3;
    protected TextBox txtRefrainChargeNum;
    protected RadioButton RefrainCharge4;
    protected RadioButton RefrainCharge5;
    protected RadioButton RefrainCharge6;
    protected TextBox txtPointProportion;
    protected Literal LitPoint5;
    protected Literal LitPoint6;
    protected TextBox txtFileConsumePoint;
    protected Literal LitPoint7;
    protected RadioButton FileRefrainCharge1;
    protected RadioButton FileRefrainCharge2;
    protected TextBox txtFileRefrainChargeHour;
    protected RadioButton FileRefrainCharge3;
    protected TextBox txtFileRefrainChargeNum;
    protected RadioButton FileRefrainCharge4;
    protected RadioButton FileRefrainCharge5;
    protected RadioButton FileRefrainCharge6;
    protected TextBox txtFilePointProportion;
    protected Literal LitPoint8;
    protected RadioButtonList IsBackManuscript;
    protected RadioButtonList IsAcceptManuscript;
    protected CheckBoxList ManuscriptNoticeType;
    protected DataList DataList1;
    protected TextBox txtBackManuscriptContent;
    protected DataList DataList2;
    protected TextBox txtAcceptManuscriptContent;
    protected Button ObriLin_Submit;
    protected HtmlForm form1;

    /// <summary>
    /// Business-layer helpers are created once per request; they hold no data shared across
    /// requests.
    /// </summary>
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    /// <summary>
    /// Shared by GetShow, which fills it from storage on first load, and btnSubmit_Click, which
    /// fills it from the form on postback.
    /// </summary>
    M_InfoModel modelInfoModel = new M_InfoModel();

    B_Model bllModel = new B_Model();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Field bllField = new B_Field();
    /// <summary>
    /// One M_Field instance is reused for every field record that btnSubmit_Click adds, so each Add
    /// call sees the values set most recently on it.
    /// </summary>
    M_Field modelField = new M_Field();

    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    /// <summary>
    /// Filled only when a new model is created; otherwise it is replaced by the record loaded for
    /// the model's existing system entry form.
    /// </summary>
    M_InsertWeb modelInsertWeb = new M_InsertWeb();

    B_Style bllStyle = new B_Style();
    /// <summary>
    /// Called with the entry form's id after each save to build that form's page.
    /// </summary>
    CreateAspx CreateAspx = new CreateAspx();

    B_UserGroup bllUserGroup = new B_UserGroup();

    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();


    M_Column modelColumn = new M_Column();
    B_Column bllColumn = new B_Column();

    /// <summary>
    /// Id of the model being edited, taken from the query string; 0 means the page is creating a
    /// new model.
    /// </summary>
    int ModelId = 0;

    /// <summary>
    /// Typed access to the request's profile object, cast to the default profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    /// <summary>
    /// Returns the HttpApplication instance that is handling the current request.
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Runs on every request: it checks the login, loads site and site-user settings and reads
    /// ModelId. Controls are filled only on the first GET, so values posted back are not
    /// overwritten before btnSubmit_Click reads them.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The login check is given the "Model" section name before anything else runs.
        bllAdmin.CheckIsLogin("Model");
        modelSiteUser = bllSiteUser.GetModel();
        modelSite = bllSite.GetModel();
        // A ModelId that is not a valid integer is swallowed by the empty catch, so ModelId stays
        // 0 and the page acts as if it were creating a model.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            { }
        }
        // Everything below runs only on the first load. On postback the controls keep their posted
        // values and the repeater rows come back from view state.
        if (!Page.IsPostBack)
        {

            // Registers B_CHS2PinYin with AjaxPro so client script can call it; btnPinYin is the
            // button hidden for existing models.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_CHS2PinYin));

            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // All LitPoint labels take the site's point name or point unit, so the page shows the
            // site's own wording for points.
            LitPoint1.Text = LitPoint2.Text = modelSiteUser.PointName;
            LitPoint3.Text = modelSiteUser.PointName;
            LitPoint4.Text = modelSiteUser.PointUnit;
            LitPoint5.Text = modelSiteUser.PointName;
            LitPoint6.Text = modelSiteUser.PointName;
            LitPoint7.Text = modelSiteUser.PointUnit;
            LitPoint8.Text = modelSiteUser.PointName;

            // Adds a shop-model field whose text begins with the site's point name and whose value
            // is RealPoint; it is added before GetShow so that an existing RealPoint field can be
            // ticked.
            ListItem li5 = new ListItem("所需" + modelSiteUser.PointName, "RealPoint");
            ShopFieldData.Items.Add(li5);

            // When the configured data layer path is "d.accdal", the model types at indexes 1 to 4
            // are disabled, so only the first type can be chosen.
            if (Param.Path.ToLower() == "d.accdal")
            {
                RadModelType.Items[1].Enabled = false;
                RadModelType.Items[2].Enabled = false;
                RadModelType.Items[3].Enabled = false;
                RadModelType.Items[4].Enabled = false;
            }

            // Both generation radio lists start from the site's IsHtml flag as a "True"/"False"
            // string; GetShow later replaces them for an existing model.
            IsCreateHtml.SelectedValue = modelSite.IsHtml.ToString();
            IsCreate.SelectedValue = modelSite.IsHtml.ToString();
            // Both binds must run before GetShow, because GetShow reads group ids from the bound
            // repeater rows and selects values in the extension lists.
            FilePostfixBind();
            UserGroupBind();

            // Column_Name is read-only in the browser, so the column name is set elsewhere on the
            // page along with Column_Id.
            Column_Name.Attributes.Add("readonly", "");
            // Only an existing model is loaded back; the pinyin button is hidden because its name
            // and table name cannot be changed after creation.
            if (ModelId != 0)
            {
                btnPinYin.Visible = false;
                GetShow();

            }
        }
    }

    /// <summary>
    /// Builds the extension choices from the site's '|'-separated FilePostfix. For example
    /// "aspx|html" gives two items in each list, and the first item ("aspx") starts selected. It
    /// also binds both user-group repeaters to one GetAll table, so their rows are in the same
    /// group order.
    /// </summary>
    private void FilePostfixBind()
    {
        string FilePostfix = modelSite.FilePostfix;
        string[] strArray = FilePostfix.Split('|');
        for (int i = 0; i < strArray.Length; i++)
        {
            ModelExpandName.Items.Add(new ListItem(strArray[i].ToString(), strArray[i].ToString()));
            InfoExpandName.Items.Add(new ListItem(strArray[i].ToString(), strArray[i].ToString()));
        }
        // Split always returns at least one element, so Items[0] exists whenever FilePostfix is
        // not null.
        ModelExpandName.Items[0].Selected = true;
        InfoExpandName.Items[0].Selected = true;

        DataTable dt = new DataTable();
        dt = bllUserGroup.GetAll();
        RepUserGroup.DataSource = dt;
        RepUserGroup.DataBind();
        RepUserGroupPoint.DataSource = dt;
        RepUserGroupPoint.DataBind();

    }

    /// <summary>
    /// Binds the per-group insert-limit repeater to the same user-group list; each row carries
    /// txtUserGroupId, txtInsertNum and txtTips.
    /// </summary>
    private void UserGroupBind()
    {
        DataTable dt = bllUserGroup.GetAll();
        RepInsertNum.DataSource = dt;
        RepInsertNum.DataBind();

    }

    /// <summary>
    /// Runs on submit. It validates the form, builds the table name and M_InfoModel, adds or
    /// updates the model record, then updates the table's columns and field records to match the
    /// ticked checkboxes. For a new model it finally creates the system entry form and builds its
    /// page.
    /// </summary>
    protected void btnSubmit_Click(object sender, System.EventArgs e)
    {
        // CheckValidate reports each problem through Function.AdminMsg; no return value is checked
        // here.
        CheckValidate();
        #region
        string Pre = string.Empty;
        // Chooses the table prefix from the model type. For example, type "3" with table text
        // "Goods" gives "D_Shop_Goods". A value not listed leaves the prefix empty.
        switch (RadModelType.SelectedValue)
        {
            case "1":
                Pre = "D_U_";
                break;
            case "2":
                Pre = "D_Music_";
                break;
            case "3":
                Pre = "D_Shop_";
                break;
            case "4":
                Pre = "D_Flow_";
                break;
            case "5":
                Pre = "D_Movie_";
                break;
        }
        string TableName = Pre + txtTableName.Text.Trim();

        // A duplicate table name is checked only when creating; an existing model keeps its table
        // name, whose box is disabled in GetShow.
        if (ModelId == 0 && bllModel.Exists(TableName))
            Function.AdminMsg(0, "<li>该表名已经存在，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");


        modelInfoModel.ModelName = txtModelName.Text.Trim();
        modelInfoModel.ModelEnName = txtModelEnName.Text.Trim();
        modelInfoModel.ModelUnit = txtModelUnit.Text.Trim();
        modelInfoModel.TableName = TableName;
        modelInfoModel.KeyWords = txtKeyWords.Text.Trim();
        // The description is stored encoded and GetShow decodes it with Function.Decode.
        modelInfoModel.ModelDesc = Function.Encode(txtModelDesc.Text.Trim());
        modelInfoModel.UploadPath = txtUploadPath.Text.Trim();
        // int.Parse throws on text that is not an integer; CheckValidate tests this box with
        // CheckNumber first.
        modelInfoModel.UploadSize = int.Parse(txtUploadSize.Text.Trim());
        modelInfoModel.HomeTemplate = txtHomeTemplate.Text;
        modelInfoModel.ColumnTemplate = txtColumnTemplate.Text;
        modelInfoModel.InfoTemplate = txtInfoTemplate.Text;
        modelInfoModel.CommentTemplate = txtCommentTemplate.Text;
        modelInfoModel.IsCreate = bool.Parse(IsCreate.SelectedValue);
        modelInfoModel.IsCreateHtml = bool.Parse(IsCreateHtml.SelectedValue);
        modelInfoModel.InfoSaveDir = int.Parse(InfoSaveDir.SelectedValue);
        modelInfoModel.FileUsingType = int.Parse(FileUsingType.SelectedValue);
        modelInfoModel.ModelExpandName = ModelExpandName.SelectedValue;
        modelInfoModel.InfoExpandName = InfoExpandName.SelectedValue;
        modelInfoModel.AddTime = System.DateTime.Now;
        modelInfoModel.ModelType = 1;
        modelInfoModel.UpdateTime = System.DateTime.Now;
        modelInfoModel.ModelType = int.Parse(RadModelType.SelectedValue);
        modelInfoModel.Click = int.Parse(txtClick.Text.Trim());
        modelInfoModel.MovieTemplate = txtMovieTemplate.Text;
        modelInfoModel.MobileHomeTemplate = txtMobileHomeTemplate.Text;
        modelInfoModel.MobileColumnTemplate = txtMobileColumnTemplate.Text;
        modelInfoModel.MobileInfoTemplate = txtMobileInfoTemplate.Text;
        modelInfoModel.WeiXinHomeTemplate = txtWeiXinHomeTemplate.Text;
        modelInfoModel.WeiXinColumnTemplate = txtWeiXinColumnTemplate.Text;
        modelInfoModel.WeiXinInfoTemplate = txtWeiXinInfoTemplate.Text;
        modelInfoModel.OrderId = int.Parse(txtOrderId.Text.Trim());

        // Pager texts and CSS name are joined with '|' in a fixed order. For example
        // "首页|上一页|下一页|尾页|viciao" is split back by position 0 to 4 in GetShow.
        string url = FirstPageText.Text.Trim() + "|" + PrevPageText.Text.Trim() + "|" + NextPageText.Text.Trim() + "|" + LastPageText.Text.Trim() + "|" + txtCssName.Text.Trim();
        modelInfoModel.InfoPager = url;

        //访问权限---采集权限
        StringBuilder StrChage = new StringBuilder();
        if (ReadInfo1.Checked)
            StrChage.Append("ReadInfo=1");
        else
            StrChage.Append("ReadInfo=2");

        if (DownFile1.Checked)
            StrChage.Append(",DownFile=1");
        else
            StrChage.Append(",DownFile=2");

        StrChage.Append(",Auditing=" + RadAuditing.SelectedValue);
        //会员积分与点券
        StringBuilder StrUserGroup = new StringBuilder();
        // Each group row adds "groupId_value>". Groups 1 and 2 with values 5 and 10 give
        // "1_5>2_10>", and the trailing '>' is then removed to give "1_5>2_10".
        for (int i = 0; i < RepUserGroup.Items.Count; i++)
        {
            StrUserGroup.Append(((TextBox)RepUserGroup.Items[i].FindControl("txtUserGroupId")).Text + "_" + ((TextBox)RepUserGroup.Items[i].FindControl("txtIntegral")).Text + ">");
        }
        // If there are no groups, the string stays empty and "Integral=" is stored with no value.
        if (StrUserGroup.ToString().EndsWith(">")) StrUserGroup.Remove(StrUserGroup.Length - 1, 1);
        StrChage.Append(",Integral=" + StrUserGroup.ToString());

        StringBuilder Str = new StringBuilder();
        // Builds the per-group point values in the same "groupId_value" format joined by '>';
        // GetShow reads them with GetHuoDeJiangLi.
        for (int i = 0; i < RepUserGroupPoint.Items.Count; i++)
        {
            Str.Append(((TextBox)RepUserGroupPoint.Items[i].FindControl("txtUserGroupId")).Text + "_" + ((TextBox)RepUserGroupPoint.Items[i].FindControl("txtPoint")).Text + ">");
        }
        if (Str.ToString().EndsWith(">")) Str.Remove(Str.Length - 1, 1);

        StrChage.Append(",Point=" + Str.ToString());
        StrChage.Append(",ConsumePoint=" + txtConsumePoint.Text.Trim());
        StrChage.Append(",FileConsumePoint=" + txtFileConsumePoint.Text.Trim());
        // The first checked radio decides the stored number 1 to 6; if none is checked, 0 is
        // stored, and GetShow then leaves all six unchecked.
        if (RefrainCharge1.Checked)
            StrChage.Append(",RefrainCharge=1");
        else if (RefrainCharge2.Checked)
            StrChage.Append(",RefrainCharge=2");
        else if (RefrainCharge3.Checked)
            StrChage.Append(",RefrainCharge=3");
        else if (RefrainCharge4.Checked)
            StrChage.Append(",RefrainCharge=4");
        else if (RefrainCharge5.Checked)
            StrChage.Append(",RefrainCharge=5");
        else if (RefrainCharge6.Checked)
            StrChage.Append(",RefrainCharge=6");
        else
            StrChage.Append(",RefrainCharge=0");
        // Hour, count and proportion are stored as raw trimmed text; they are not checked here.
        StrChage.Append(",RefrainChargeHour=" + txtRefrainChargeHour.Text.Trim());
        StrChage.Append(",RefrainChargeNum=" + txtRefrainChargeNum.Text.Trim());
        StrChage.Append(",PointProportion=" + txtPointProportion.Text.Trim());

        // Same numbering as RefrainCharge, for the file-download settings.
        if (FileRefrainCharge1.Checked)
            StrChage.Append(",FileRefrainCharge=1");
        else if (FileRefrainCharge2.Checked)
            StrChage.Append(",FileRefrainCharge=2");
        else if (FileRefrainCharge3.Checked)
            StrChage.Append(",FileRefrainCharge=3");
        else if (FileRefrainCharge4.Checked)
            StrChage.Append(",FileRefrainCharge=4");
        else if (FileRefrainCharge5.Checked)
            StrChage.Append(",FileRefrainCharge=5");
        else if (FileRefrainCharge6.Checked)
            StrChage.Append(",FileRefrainCharge=6");
        else
            StrChage.Append(",FileRefrainCharge=0");
        StrChage.Append(",FileRefrainChargeHour=" + txtFileRefrainChargeHour.Text.Trim());
        StrChage.Append(",FileRefrainChargeNum=" + txtFileRefrainChargeNum.Text.Trim());
        StrChage.Append(",FilePointProportion=" + txtFilePointProportion.Text.Trim());
        StrChage.Append(",IPLimit=" + RadioIpLimit.SelectedValue);
        //保存模型的排序
        StrChage.Append(",Order=" + Function.UrlEncode(txtOrder.Text.Trim()));

        // The custom save directory is URL-encoded as well and decoded again when GetShow fills
        // txtDiyInfoSaveDir.
        StrChage.Append(",DiyInfoSaveDir=" + Function.UrlEncode(txtDiyInfoSaveDir.Text));
        modelInfoModel.Charge = StrChage.ToString();
        //稿件设置
        StringBuilder StrManuscript = new StringBuilder();
        StrManuscript.Append("IsBackManuscript=" + IsBackManuscript.SelectedValue);
        StrManuscript.Append(",IsAcceptManuscript=" + IsAcceptManuscript.SelectedValue);
        StrManuscript.Append(",ManuscriptNoticeType=");
        for (int i = 0; i < ManuscriptNoticeType.Items.Count; i++)
            if (ManuscriptNoticeType.Items[i].Selected)
                StrManuscript.Append("1|");
            else
                StrManuscript.Append("0|");
        modelInfoModel.Manuscript = StrManuscript.ToString();
        // Both notice texts are HTML-encoded for storage and HTML-decoded in GetShow.
        modelInfoModel.BackManuscript = Function.HtmlEncode(txtBackManuscriptContent.Text);
        modelInfoModel.AcceptManuscript = Function.HtmlEncode(txtAcceptManuscriptContent.Text);

        //选择栏目
        if (RadAddInfo.SelectedValue == "1")
            modelInfoModel.ColId = 0;
        else
            modelInfoModel.ColId = int.Parse(Column_Id.Text);

        // Each insert-limit row adds "groupId=count=tips," with the tips HTML-encoded, and the
        // last comma is removed. For example, groups 1 and 2 give "1=5=text,2=0=". With no rows
        // the value is empty.
        if (RepInsertNum.Items.Count > 0)
        {
            StringBuilder StrInsertNum;
            StrInsertNum = new StringBuilder();
            for (int i = 0; i < RepInsertNum.Items.Count; i++)
            {
                StrInsertNum.Append(((TextBox)RepInsertNum.Items[i].FindControl("txtUserGroupId")).Text + "="
                + ((TextBox)RepInsertNum.Items[i].FindControl("txtInsertNum")).Text + "=" + Function.HtmlEncode(((TextBox)RepInsertNum.Items[i].FindControl("txtTips")).Text) + ",");
            }
            if (StrInsertNum.ToString().EndsWith(",")) StrInsertNum.Remove(StrInsertNum.Length - 1, 1);
            modelInfoModel.InsertNum = StrInsertNum.ToString();
        }
        else
            modelInfoModel.InsertNum = string.Empty;

        // Add returns the new model id used in the success link; an edit keeps ModelId.
        // SetRightMenuJs is given the table name only when a model is created.
        int InfoModelId = 0;
        if (ModelId == 0)
        {
            InfoModelId = bllInfoModel.Add(modelInfoModel);
            bllStyle.SetRightMenuJs(TableName);
        }
        else
        {
            modelInfoModel.ModelId = ModelId;
            bllInfoModel.Update(modelInfoModel);
        }
        // The field list is read once, before any column changes below, and every later RowFilter
        // works on this same snapshot.
        DataView dv = new DataView(bllField.GetList(TableName));
        int OrderId = 0;
        string SQL;
        // Doubling ']' lets the table name sit inside the bracketed identifiers of the CREATE
        // INDEX statements below.
        string SafeTableName = TableName.Replace("]", "]]");
        // Defaults shared by every field record added below; each branch then sets its own Alias,
        // Name, data type, input type and Content.
        modelField.TableName = TableName;
        modelField.Description = "";
        modelField.RegexId = 0;
        modelField.IsList = false;
        modelField.IsListSearch = false;
        modelField.AddDate = System.DateTime.Now;
        modelField.IsUserInsert = false;
        // Choice "2" binds entries to a chosen column. The first time, it creates Col and Col_Id
        // columns, indexes Col_Id and adds the Col field record. Later saves only rewrite that
        // record's Content with the current column.
        if (RadAddInfo.SelectedValue == "2")
        {
            dv.RowFilter = "Name='Col'";
            if (dv.Count == 0)
            {
                // New fields take the next order number: if the highest order id is 12, this one
                // gets 13.
                OrderId = bllField.GetMaxOrderId(TableName) + 1;
                bllModel.CreateTableField(TableName, "Col", "nvarchar");
                bllModel.CreateTableField(TableName, "Col_Id", "int");

                SQL = "CREATE INDEX [IX_" + SafeTableName + "_Col_Id] ON [dbo].[" + SafeTableName + "]([Col_Id]) ON [PRIMARY]";
                bllModel.ExistsSql(SQL);

                modelField.Alias = "选择栏目";
                modelField.Name = "Col";
                modelField.DataType = "nvarchar";
                modelField.OrderId = OrderId;
                modelField.FieldData = "Radio";
                modelField.FieldImage = 0;
                // Content begins with "name=id". For example a column named News with id 7 gives
                // "News=7,DefaultValue=0,Type=3,Direction=Horizontal,Columns=1,Class=1".
                modelField.Content = Column_Name.Text + "=" + Column_Id.Text + ",DefaultValue=0,Type=3,Direction=Horizontal,Columns=1,Class=1";
                bllField.Add(modelField);
            }
            else
            {
                M_Field FieldModel = new M_Field();
                // Updates the existing Col record found by the filter, using its FieldId from the
                // first matching row.
                FieldModel = bllField.GetModel(int.Parse(dv[0]["FieldId"].ToString()));
                FieldModel.Content = Column_Name.Text + "=" + Column_Id.Text + ",DefaultValue=0,Type=3,Direction=Horizontal,Columns=1,Class=1";
                bllField.Update(FieldModel);
            }
        }

        // Picks the checkbox list that belongs to the model type; a type outside 1 to 5 falls back
        // to FieldData.
        CheckBoxList Cbx = FieldData;
        switch (RadModelType.SelectedValue)
        {
            case "1":
                Cbx = FieldData;
                break;
            case "2":
                Cbx = MuscicFieldData;
                break;
            case "3":
                Cbx = ShopFieldData;
                break;
            case "4":
                Cbx = FlowFieldData;
                break;
            case "5":
                Cbx = MovieFieldData;
                break;
        }
        // Makes the table match the ticks. A field that exists but is unticked is removed; a field
        // that is missing but ticked is created; any other field is left as it is.
        for (int i = 0; i < Cbx.Items.Count; i++)
        {

            // The checkbox value is placed between single quotes in the filter expression, so it
            // is matched exactly against the Name column.
            dv.RowFilter = "Name='" + Cbx.Items[i].Value + "'";

            if (dv.Count > 0)
            {

                // Removal first drops any companion column or index that belongs to the field, so
                // that the main column can then be dropped.
                if (!Cbx.Items[i].Selected)
                {
                    #region
                    switch (Cbx.Items[i].Value.ToLower())
                    {
                        case "readpower":
                            bllField.DeleteField(TableName, "ReadUserGroup");//删除访问权限字段
                            break;
                        case "downpower":
                            bllField.DeleteField(TableName, "DownUserGroup");//删除下载权限字段
                            break;
                        case "userid":
                        case "adminid":
                        case "addtime":
                        case "updatetime":
                        case "click":
                        case "dayclick":
                        case "weekclick":
                        case "monthclick":
                        case "quarterclick":
                        case "lastclicktime":
                        case "auditing":
                            // Index removal errors are ignored, so a missing index does not stop
                            // the column from being dropped below.
                            try
                            {
                                bllField.DeleteFieldIndex(TableName, Cbx.Items[i].Value);
                            }
                            catch { }
                            break;
                        case "domain":
                            bllField.DeleteField(TableName, "Domain_Id");
                            break;
                        case "specifications":
                            bllField.DeleteField(TableName, "Specifications_Id");
                            break;
                    }
                    // The steps run in order: drop the column, update the stored entry-form HTML
                    // for that field with ReplaceInsertHtml, then delete the field record.
                    bllField.DeleteField(TableName, Cbx.Items[i].Value);
                    bllField.ReplaceInsertHtml(TableName, Cbx.Items[i].Value);
                    bllField.Delete(TableName, Cbx.Items[i].Value);
               
                    #endregion
                }
               
            }
            else if (Cbx.Items[i].Selected)
            {
                // Alias comes from the checkbox text and Name from its value; Description is
                // cleared because the Tag case sets one.
                modelField.Alias = Cbx.Items[i].Text;
                modelField.Name = Cbx.Items[i].Value;
                modelField.Description = "";
                OrderId = bllField.GetMaxOrderId(TableName) + 1;
                #region
                // Maps each system field to its SQL column type, its input type (FieldData) and
                // its Content settings string. Some fields also create companion columns next to
                // the main one.
                switch (Cbx.Items[i].Value)
                {
                    case "AdminId"://管理员编号
                    case "UserId"://会员编号
                    case "Click"://点击次数
                    case "DayClick":
                    case "WeekClick":
                    case "MonthClick":
                    case "QuarterClick":
                        // Counters and ids are int columns shown as 100px text boxes defaulting to
                        // 0.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=100px,IsPassWord=text,DefaultValue=0";
                        modelField.IsNotNull = false;
                        break;
                    case "AdminName"://管理员名称
                    case "UserName"://会员名
                    case "Ip":
                    case "IpAddress":
                    case "IpNetwork":
                    case "ExpandName":
                    case "InsertWeb":
                    case "MusicUser"://歌手名称
                    case "MusicName"://歌曲名称
                    case "ExpandTable":
                    case "UserInsertWeb":
                    case "NickName":
                    case "FileUsing":
                        // Name-like and text values are nvarchar columns shown as 300px text boxes
                        // with an empty default.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=300px,IsPassWord=text,DefaultValue=";
                        modelField.IsNotNull = false;
                        break;
                    case "InfoFileName"://生成相关

                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Text";
                        // Only this field is marked IsNotNull, and its Content carries Exists=1 in
                        // addition to the usual text settings.
                        modelField.Content = "TextLength=300px,IsPassWord=text,DefaultValue=,Exists=1";
                        modelField.IsNotNull = true;
                        break;
                    case "Tag"://相关操作
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Tag";
                        modelField.Content = "TextLength=200px,FieldName=Title";
                        modelField.Description = "多个关键字请用空格隔开";
                        modelField.IsNotNull = false;
                        break;
                    case "Template"://显示模板
                    case "MobileTemplate"://模板相关
                    case "WeiXinTemplate"://模板相关
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=200px,IsPassWord=text,DefaultValue=";
                        modelField.IsNotNull = false;
                        break;
                    case "AddTime"://添加时间
                    case "UpdateTime":
                    case "LastClickTime":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "datetime");
                        modelField.DataType = "datetime";
                        modelField.FieldData = "Date";
                        // Date fields use the Date input with format yyyy-MM-dd HH:mm:ss.
                        modelField.Content = "Data=datetime,GeShi=yyyy-MM-dd HH:mm:ss";
                        modelField.IsNotNull = false;
                        break;
                    case "IsComment"://禁止评论
                    case "IsCreate"://禁止生成
                    case "IsDelete"://禁止删除
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "bit");
                        modelField.DataType = "bit";
                        modelField.FieldData = "Bit";
                        modelField.Content = "Direction=Horizontal,GeShi=checkbox,Label=0";
                        modelField.IsNotNull = false;
                        break;
                    case "IsOutUrl"://外部链接
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "bit");
                        modelField.DataType = "bit";
                        modelField.FieldData = "Bit";
                        modelField.Content = "Direction=Horizontal,GeShi=checkbox,Label=0";
                        modelField.IsNotNull = false;
                        break;
                    case "OutUrl"://外部链接
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=300px,IsPassWord=text,DefaultValue=http://";
                        modelField.IsNotNull = false;
                        break;
                    case "MusicUrl"://音乐地址
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "File";
                        modelField.Content = "";
                        modelField.IsNotNull = false;
                        // A music URL also gets an int companion column named with the "_Click"
                        // suffix, such as MusicUrl_Click.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value + "_Click", "int");
                        break;
                    case "txtSong"://文本歌词
                    case "lrcSong":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "ntext");
                        modelField.DataType = "ntext";
                        modelField.FieldData = "Multiple";
                        modelField.Content = "IsHtml=0,IsEditor=1,MultipleWidth=715px,MultipleHeight=400px,TextWidth=500px,TextHeight=150px,SavePic=False,SaveSwf=False";
                        modelField.IsNotNull = false;
                        break;
                    case "Auditing"://审核状态
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "System";
                        modelField.Content = string.Empty;
                        modelField.IsNotNull = false;
                        break;
                    case "ReadPower"://访问权限
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "System";
                        modelField.Content = string.Empty;
                        modelField.IsNotNull = false;
                        // The read-permission flag gets an nvarchar ReadUserGroup column; when the
                        // field is unticked, the removal switch above drops that column too.
                        bllModel.CreateTableField(TableName, "ReadUserGroup", "nvarchar");
                        break;
                    case "DownPower"://下载权限
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "System";
                        modelField.Content = string.Empty;
                        modelField.IsNotNull = false;
                        // Same pairing for downloads: DownUserGroup is created here and dropped
                        // with DownPower.
                        bllModel.CreateTableField(TableName, "DownUserGroup", "nvarchar");
                        break;
                    case "ConsumePoint"://消耗积分
                    case "FileConsumePoint":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "System";
                        modelField.Content = string.Empty;
                        modelField.IsNotNull = false;
                        break;
                    case "RefrainCharge"://免费时间
                    case "FileRefrainCharge":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "System";
                        modelField.Content = string.Empty;
                        modelField.IsNotNull = false;
                        break;
                    case "PointProportion"://积分比例
                    case "FilePointProportion":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "System";
                        modelField.Content = string.Empty;
                        modelField.IsNotNull = false;
                        break;
                    case "Name"://商品相关
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=300px,IsPassWord=text,DefaultValue=";
                        modelField.IsNotNull = false;
                        break;
                    case "Unit":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=100px,IsPassWord=text,DefaultValue=";
                        modelField.IsNotNull = false;
                        break;
                    case "Weight":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=100px,IsPassWord=text,DefaultValue=";
                        modelField.IsNotNull = false;
                        break;
                    case "Picture":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        // Pictures get a second nvarchar column with the "_Small" suffix next to
                        // the main one.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value + "_Small", "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "Pic";
                        modelField.Content = "";
                        modelField.IsNotNull = false;
                        break;
                    case "Kucun":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value ?? "", "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "Int";
                        modelField.Content = "TextLength=100px";
                        modelField.IsNotNull = false;
                        break;
                    case "Specifications":
                        // The type string "nvarchar400" is passed to CreateTableField exactly as
                        // written for the Specifications_Id companion, which is dropped when
                        // Specifications is unticked.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value + "_Id", "nvarchar400");
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "ntext");
                        modelField.DataType = "ntext";
                        modelField.FieldData = "System";
                        modelField.Content = string.Empty;
                        modelField.IsNotNull = false;
                        break;
                    case "MarketPrice":
                    case "RetailPrice":
                    case "RealIntegral":
                    case "RealPoint":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "decimal");
                        modelField.DataType = "decimal";
                        modelField.FieldData = "Text";
                        modelField.Content = "TextLength=100px,IsPassWord=text,DefaultValue=0";
                        modelField.IsNotNull = false;
                        break;
                    case "RealPrice":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "System";
                        modelField.Content = "";
                        modelField.IsNotNull = false;
                        break;
                    case "Special":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "System";
                        modelField.Content = "";
                        modelField.IsNotNull = false;
                        // Special also gets an nvarchar "_Id" companion column.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value + "_Id", "nvarchar");
                        break;
                    case "Domain":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "System";
                        modelField.Content = "";
                        modelField.IsNotNull = false;
                        // Domain gets an int Domain_Id companion column, which is indexed below
                        // and dropped when Domain is unticked.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value + "_Id", "int");
                        break;
                    case "IPLimit":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "int");
                        modelField.DataType = "int";
                        modelField.FieldData = "System";
                        modelField.Content = "";
                        modelField.IsNotNull = false;
                        break;
                    case "BaiDuMap":
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value, "nvarchar");
                        modelField.DataType = "nvarchar";
                        modelField.FieldData = "System";
                        modelField.Content = "";
                        modelField.IsNotNull = false;
                        // BaiDuMap gets a second nvarchar column with the "_y" suffix.
                        bllModel.CreateTableField(TableName, Cbx.Items[i].Value + "_y", "nvarchar");
                        break;
                    default:
                        break;
                }
                #endregion
                // OrderId and FieldImage are set last, so every new field record gets them
                // whatever branch it took.
                modelField.OrderId = OrderId;
                modelField.FieldImage = 0;
                bllField.Add(modelField);
                // After the record is added, the ids, times, counters, Auditing and IPLimit get an
                // index, matched without regard to case. For example Click on D_U_News gives
                // CREATE INDEX [IX_D_U_News_Click] ON [dbo].[D_U_News]([Click]) ON [PRIMARY].
                switch (Cbx.Items[i].Value.ToLower())
                {
                    case "userid":
                    case "adminid":
                    case "addtime":
                    case "updatetime":
                    case "click":
                    case "dayclick":
                    case "weekclick":
                    case "monthclick":
                    case "quarterclick":
                    case "auditing":
                    case "iplimit":
                        SQL = "CREATE INDEX [IX_" + SafeTableName + "_" + Cbx.Items[i].Value + "] ON [dbo].[" + SafeTableName + "]([" + Cbx.Items[i].Value + "]) ON [PRIMARY]";
                        bllModel.ExistsSql(SQL);
                        break;
                    case "domain":
                        // For Domain the index goes on the Domain_Id companion column, not on
                        // Domain itself.
                        SQL = "CREATE INDEX [IX_" + SafeTableName + "_" + Cbx.Items[i].Value + "_Id] ON [dbo].[" + SafeTableName + "]([" + Cbx.Items[i].Value + "_Id]) ON [PRIMARY]";
                        bllModel.ExistsSql(SQL);
                        break;
                }

            }
        }
        //新增模型的时候需要添加项目
        int InsertId = 0;
        // A new model gets one default system entry form pointing at the shared admin form
        // template and bound to this table and model name.
        if (ModelId == 0)
        {
            modelInsertWeb.IsDefault = true;
            modelInsertWeb.IsUse = 1;
            modelInsertWeb.IsEnabled = true;
            modelInsertWeb.AddTime = System.DateTime.Now;
            modelInsertWeb.UpdateTime = System.DateTime.Now;
            modelInsertWeb.Template = "/系统模板/管理员后台模型_表单通用录入界面.html";
            modelInsertWeb.Name = "添加信息";
            modelInsertWeb.Alias = "添加信息(系统)";
            modelInsertWeb.TableName = TableName;
            modelInsertWeb.ModelName = txtModelName.Text.Trim();
            modelInsertWeb.IsSystem = true;
            modelInsertWeb.IsGuest = false;
            StringBuilder StrHtml = new StringBuilder();
            #region
            // Form rows use {D_F_fieldname} placeholders. Music and shop models get fixed rows for
            // their own fields. Other types get a Col row only when column binding ("2") is
            // chosen, and otherwise empty HTML.
            switch (RadModelType.SelectedValue)
            {
                case "2":
                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">歌曲名称：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_MusicName}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">歌手名称：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_MusicUser}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">歌曲地址：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_MusicUrl}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">文本歌词：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_txtSong}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">LRC歌词：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_lrcSong}</td>");
                    StrHtml.AppendLine("</tr>");
                    modelInsertWeb.Html = StrHtml.ToString();
                    break;
                case "3":
                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">商品名称：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_Name}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">商品单位：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_Unit}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">商品重量：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_Weight}Kg</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">商品图片：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_Picture}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">市场参考价：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_MarketPrice}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">当前零售价：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_RetailPrice}</td>");
                    StrHtml.AppendLine("</tr>");

                    StrHtml.AppendLine("<tr>");
                    StrHtml.AppendLine("<td class=\"bqleft\">会员零售价：</td>");
                    StrHtml.AppendLine("<td class=\"bqright\">{D_F_RealPrice}</td>");
                    StrHtml.AppendLine("</tr>");
                    modelInsertWeb.Html = StrHtml.ToString();
                    break;
                default:
                    if (RadAddInfo.SelectedValue == "2")
                    {
                        StrHtml.AppendLine("<tr>");
                        StrHtml.AppendLine("<td class=\"bqleft\">选择栏目：</td>");
                        StrHtml.AppendLine("<td class=\"bqright\">{D_F_Col}</td>");
                        StrHtml.AppendLine("</tr>");
                        modelInsertWeb.Html = StrHtml.ToString();
                    }
                    else
                        modelInsertWeb.Html = string.Empty;
                    break;
            }
            #endregion
            // The new entry form's id returned by Add is passed to CreateAspx.Start to build its
            // page.
            InsertId = bllInsertWeb.Add(modelInsertWeb);

            CreateAspx.Start(InsertId, 0);

            // The success message links back to the list, to this page with the new model id, and
            // to the field page for the table.
            Function.AdminMsg(1, "<li>成功添加内容模型</li><li><a href='model/InfoModelList.aspx'>返回内容模型列表</a> <a href='model/SetInfoModel.aspx?ModelId=" + InfoModelId + "'>修改内容模型</a> <a href='field/setfield.aspx?TableName=" + TableName + "'>添加模型字段</a></li>");
        }
        else
        {

            // When editing, the existing system form is looked up by table name.
            InsertId = bllInsertWeb.GetSystemWebId(TableName);
            // dv still holds the field list read before this request's changes, so a count of 0
            // with choice "2" means the Col field was only just created above. In that case a Col
            // row is put in front of the form's existing HTML.
            dv.RowFilter = "Name='Col'";
            if (dv.Count == 0 && RadAddInfo.SelectedValue == "2")
            {
                StringBuilder strHtml = new StringBuilder();
                strHtml.AppendLine("<tr>");
                strHtml.AppendLine("<td class=\"bqleft\">选择栏目：</td>");
                strHtml.AppendLine("<td class=\"bqright\">{D_F_Col}</td>");
                strHtml.AppendLine("</tr>");
                modelInsertWeb = bllInsertWeb.GetModel(InsertId);
                strHtml.AppendLine(modelInsertWeb.Html);
                modelInsertWeb.Html = strHtml.ToString();
                bllInsertWeb.Update(modelInsertWeb);
            }
            // The form page is rebuilt on every edit, whether or not its HTML changed.
            CreateAspx.Start(InsertId, 0);
            Function.AdminMsg(1, "<li>成功修改内容模型</li><li><a href='model/InfoModelList.aspx'>返回内容模型列表</a> <a href='model/SetInfoModel.aspx?ModelId=" + ModelId + "'>重新修改内容模型</a> <a href='field/setfield.aspx?TableName=" + TableName + "'>添加模型字段</a></li>");
        }
        #endregion
    }

    /// <summary>
    /// Checks the required text boxes, whether the English name is new (only when creating), that
    /// the upload path is letters and digits, that size and click count are numbers, and that the
    /// home and content templates are chosen. Each failure calls AdminMsg with 0 and a back link.
    /// </summary>
    private void CheckValidate()
    {
        if (txtModelName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入模型名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtModelEnName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入模型英文名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (ModelId == 0 && bllInfoModel.Exists(txtModelEnName.Text.Trim()))
            Function.AdminMsg(0, "<li>该模型英文名称已经存在，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtModelUnit.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入模型单位</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtTableName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入模型表名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtUploadPath.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>上传文件存放目录不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The upload path check runs on the untrimmed text, while the empty check above trims it.
        if (!Function.CheckLetterAndNumber(txtUploadPath.Text))
            Function.AdminMsg(0, "<li>上传文件目录只能够是英文或者数字组成</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtUploadSize.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入文件上传大小</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!Function.CheckNumber(txtUploadSize.Text))
            Function.AdminMsg(0, "<li>上传文件大小只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        // The click count has no separate empty check; whether empty text passes depends on
        // CheckNumber.
        if (!Function.CheckNumber(txtClick.Text.Trim()))
            Function.AdminMsg(0, "<li>访问次数只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtHomeTemplate.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请选择模型首页模板</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (txtInfoTemplate.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请选择内容页模板</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
    }

    /// <summary>
    /// Copies a stored model into the controls; it is called only on first load when ModelId is not
    /// 0. The cache is cleared first so GetModel reads current data. The English name, table name
    /// and model type are disabled because the table already exists.
    /// </summary>
    private void GetShow()
    {
        bllInfoModel.ClearCache();
        txtModelEnName.Enabled = false;
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        txtModelName.Text = modelInfoModel.ModelName;
        txtModelName.Text = modelInfoModel.ModelName;
        txtModelEnName.Text = modelInfoModel.ModelEnName;
        txtModelUnit.Text = modelInfoModel.ModelUnit;
        txtTableName.Enabled = false;
        // Shows the prefix on its own and removes it from the name. For example "D_Shop_Goods"
        // shows "D_Shop_" and "Goods". Replace removes every occurrence of the prefix, not just
        // the leading one.
        switch (modelInfoModel.ModelType)
        {
            case 1:
                txtTabelName_1.Text = "D_U_";
                txtTableName.Text = (modelInfoModel.TableName).Replace("D_U_", "");

                break;
            case 2:
                txtTabelName_1.Text = "D_Music_";
                txtTableName.Text = modelInfoModel.TableName.Replace("D_Music_", "");
                break;
            case 3:
                txtTabelName_1.Text = "D_Shop_";
                txtTableName.Text = modelInfoModel.TableName.Replace("D_Shop_", "");

                break;
            case 4:
                txtTabelName_1.Text = "D_Flow_";
                txtTableName.Text = modelInfoModel.TableName.Replace("D_Flow_", "");

                break;
            case 5:
                txtTabelName_1.Text = "D_Movie_";
                txtTableName.Text = modelInfoModel.TableName.Replace("D_Movie_", "");

                break;
        }

        txtKeyWords.Text = modelInfoModel.KeyWords;
        txtModelDesc.Text = Function.Decode(modelInfoModel.ModelDesc);
        txtUploadPath.Text = modelInfoModel.UploadPath;
        txtUploadSize.Text = modelInfoModel.UploadSize.ToString();
        txtHomeTemplate.Text = modelInfoModel.HomeTemplate;
        txtColumnTemplate.Text = modelInfoModel.ColumnTemplate;
        txtInfoTemplate.Text = modelInfoModel.InfoTemplate;
        txtCommentTemplate.Text = modelInfoModel.CommentTemplate;
        IsCreate.SelectedValue = modelInfoModel.IsCreate.ToString();
        IsCreateHtml.SelectedValue = modelInfoModel.IsCreateHtml.ToString();
        // Selecting a value that is not among the list items makes ASP.NET throw, so stored values
        // must match the items.
        InfoSaveDir.SelectedValue = modelInfoModel.InfoSaveDir.ToString();
        FileUsingType.SelectedValue = modelInfoModel.FileUsingType.ToString();
        ModelExpandName.SelectedValue = modelInfoModel.ModelExpandName.ToString();
        InfoExpandName.SelectedValue = modelInfoModel.InfoExpandName.ToString();



        // Ticks each checkbox whose value already exists as a field name in the model's table and
        // unticks the rest, so the submit loop sees the same starting state.
        DataView dv = new DataView(bllField.GetList(modelInfoModel.TableName));
        CheckBoxList Cbx = FieldData;
        switch (modelInfoModel.ModelType)
        {
            case 1:
                Cbx = FieldData;
                break;
            case 2:
                Cbx = MuscicFieldData;
                break;
            case 3:
                Cbx = ShopFieldData;
                break;
            case 4:
                Cbx = FlowFieldData;
                break;
            case 5:
                Cbx = MovieFieldData;
                break;
        }
        for (int i = 0; i < Cbx.Items.Count; i++)
        {
            dv.RowFilter = "Name='" + Cbx.Items[i].Value + "'";
            if (dv.Count > 0)
                Cbx.Items[i].Selected = true;
            else
                Cbx.Items[i].Selected = false;
        }
        // Fills the insert-limit rows by group id from the InsertNum string; the tips are
        // HTML-decoded after GetInsertNumTips returns them.
        if (RepInsertNum.Items.Count > 0)
        {
            for (int i = 0; i < RepInsertNum.Items.Count; i++)
            {
                ((TextBox)RepInsertNum.Items[i].FindControl("txtInsertNum")).Text = bllInfoModel.GetInsertNum(modelInfoModel.InsertNum, int.Parse(((TextBox)RepInsertNum.Items[i].FindControl("txtUserGroupId")).Text)).ToString();
                ((TextBox)RepInsertNum.Items[i].FindControl("txtTips")).Text = Function.HtmlDecode(bllInfoModel.GetInsertNumTips(modelInfoModel.InsertNum, int.Parse(((TextBox)RepInsertNum.Items[i].FindControl("txtUserGroupId")).Text)));
            }
        }

        // The type is shown but locked. Only the info, music and shop rows are switched here;
        // types 4 and 5 leave the rows' markup styles as they are.
        RadModelType.SelectedValue = modelInfoModel.ModelType.ToString();
        RadModelType.Enabled = false;
        switch (modelInfoModel.ModelType)
        {
            case 1:
                Info_Model.Style.Value = "";
                Music_Model.Style.Value = "display:none";
                Shop_Model.Style.Value = "display:none";
                break;
            case 2:
                Info_Model.Style.Value = "display:none";
                Music_Model.Style.Value = "";
                Shop_Model.Style.Value = "display:none";
                break;
            case 3:
                Info_Model.Style.Value = "display:none";
                Music_Model.Style.Value = "display:none";
                Shop_Model.Style.Value = "";
                break;
        }

        string Charge = modelInfoModel.Charge;
        // Anything other than "1" for ReadInfo or DownFile selects the second radio, which matches
        // how the submit stores 1 or 2.
        if (bllInfoModel.GetSplitInfo("ReadInfo", 0, Charge) == "1")
            ReadInfo1.Checked = true;
        else
            ReadInfo2.Checked = true;

        if (bllInfoModel.GetSplitInfo("DownFile", 0, Charge) == "1")
            DownFile1.Checked = true;
        else
            DownFile2.Checked = true;

        RadAuditing.SelectedValue = bllInfoModel.GetSplitInfo("Auditing", 0, Charge);

        // Each group's value is looked up by the id in the row's txtUserGroupId box; int.Parse
        // throws if that box does not hold an integer.
        string Integral = bllInfoModel.GetSplitInfo("Integral", 0, Charge);
        int iUserGroupId = 0;
        for (int i = 0; i < RepUserGroup.Items.Count; i++)
        {
            iUserGroupId = int.Parse(((TextBox)RepUserGroup.Items[i].FindControl("txtUserGroupId")).Text);
            ((TextBox)RepUserGroup.Items[i].FindControl("txtIntegral")).Text = bllInfoModel.GetHuoDeJiangLi(Integral, iUserGroupId).ToString();
        }
        string OnceIntegral = bllInfoModel.GetSplitInfo("Point", 0, Charge);
        for (int i = 0; i < RepUserGroupPoint.Items.Count; i++)
        {
            iUserGroupId = int.Parse(((TextBox)RepUserGroupPoint.Items[i].FindControl("txtUserGroupId")).Text);
            ((TextBox)RepUserGroupPoint.Items[i].FindControl("txtPoint")).Text = bllInfoModel.GetHuoDeJiangLi(OnceIntegral, iUserGroupId).ToString();
        }

        txtConsumePoint.Text = bllInfoModel.GetSplitInfo("ConsumePoint", 0, Charge);
        txtFileConsumePoint.Text = bllInfoModel.GetSplitInfo("FileConsumePoint", 0, Charge);
        // Only values 1 to 6 check a radio; 0 or any other value leaves all of them as the markup
        // set them.
        string re = bllInfoModel.GetSplitInfo("RefrainCharge", 0, Charge);
        switch (re)
        {
            case "1":
                RefrainCharge1.Checked = true;
                break;
            case "2":
                RefrainCharge2.Checked = true;
                break;
            case "3":
                RefrainCharge3.Checked = true;
                break;
            case "4":
                RefrainCharge4.Checked = true;
                break;
            case "5":
                RefrainCharge5.Checked = true;
                break;
            case "6":
                RefrainCharge6.Checked = true;
                break;
        }
        txtRefrainChargeHour.Text = bllInfoModel.GetSplitInfo("RefrainChargeHour", 0, Charge);
        txtRefrainChargeNum.Text = bllInfoModel.GetSplitInfo("RefrainChargeNum", 0, Charge);
        txtPointProportion.Text = bllInfoModel.GetSplitInfo("PointProportion", 0, Charge);

        txtDiyInfoSaveDir.Text = Function.UrlDecode(bllInfoModel.GetSplitInfo("DiyInfoSaveDir", 0, Charge));
        string fre = bllInfoModel.GetSplitInfo("FileRefrainCharge", 0, Charge);
        switch (fre)
        {
            case "1":
                FileRefrainCharge1.Checked = true;
                break;
            case "2":
                FileRefrainCharge2.Checked = true;
                break;
            case "3":
                FileRefrainCharge3.Checked = true;
                break;
            case "4":
                FileRefrainCharge4.Checked = true;
                break;
            case "5":
                FileRefrainCharge5.Checked = true;
                break;
            case "6":
                FileRefrainCharge6.Checked = true;
                break;
        }
        txtFileRefrainChargeHour.Text = bllInfoModel.GetSplitInfo("FileRefrainChargeHour", 0, Charge);
        txtFileRefrainChargeNum.Text = bllInfoModel.GetSplitInfo("FileRefrainChargeNum", 0, Charge);
        txtFilePointProportion.Text = bllInfoModel.GetSplitInfo("FilePointProportion", 0, Charge);

        RadioIpLimit.SelectedValue = bllInfoModel.GetSplitInfo("IPLimit", 0, Charge);

        // A stored "0" shows the order "Id desc"; any other value is URL-decoded for display.
        string order = bllInfoModel.GetSplitInfo("Order", 0, Charge);
        if (order == "0")
            txtOrder.Text = "Id desc";
        else
            txtOrder.Text = Function.UrlDecode(order);


        string ManuScript = modelInfoModel.Manuscript;
        IsBackManuscript.SelectedValue = bllInfoModel.GetSplitInfo("IsBackManuscript", 0, ManuScript);
        IsAcceptManuscript.SelectedValue = bllInfoModel.GetSplitInfo("IsAcceptManuscript", 0, ManuScript);
        // Flag i in ManuscriptNoticeType sets checkbox i, so the item order must match the order
        // used when the flags were saved.
        for (int i = 0; i < ManuscriptNoticeType.Items.Count; i++)
            if (bllInfoModel.GetSplitInfo("ManuscriptNoticeType", i, ManuScript) == "1")
                ManuscriptNoticeType.Items[i].Selected = true;
            else
                ManuscriptNoticeType.Items[i].Selected = false;
        txtBackManuscriptContent.Text = Function.HtmlDecode(modelInfoModel.BackManuscript);
        txtAcceptManuscriptContent.Text = Function.HtmlDecode(modelInfoModel.AcceptManuscript);

        // Both DataLists show the model's field list, read from the table a second time.
        DataTable dt = new DataTable();
        dt = bllField.GetList(modelInfoModel.TableName);
        DataList1.DataSource = dt;
        DataList1.DataBind();
        DataList2.DataSource = dt;
        DataList2.DataBind();

        // ColId 0 means choice "1". Otherwise the column row is made visible and the chosen
        // column's name, id and class are filled in; the name stays empty if the column no longer
        // exists.
        if (modelInfoModel.ColId == 0)
            RadAddInfo.SelectedValue = "1";
        else
        {
            RadAddInfo.SelectedValue = "2";
            SelectColumn.Attributes.Add("style", "display:");
            modelColumn = bllColumn.GetModel(modelInfoModel.ColId);
            if (modelColumn != null)
                Column_Name.Text = modelColumn.CnName;
            Column_Id.Text = modelInfoModel.ColId.ToString();
            Column_Class.Text = "1";
        }
        txtClick.Text = modelInfoModel.Click.ToString();

        // A non-empty pager string must have at least five '|'-separated parts or the index access
        // throws; an empty one shows the default texts and the "viciao" CSS name.
        if (modelInfoModel.InfoPager.Length > 0)
        {
            FirstPageText.Text = modelInfoModel.InfoPager.Split('|')[0];
            PrevPageText.Text = modelInfoModel.InfoPager.Split('|')[1];
            NextPageText.Text = modelInfoModel.InfoPager.Split('|')[2];
            LastPageText.Text = modelInfoModel.InfoPager.Split('|')[3];
            txtCssName.Text = modelInfoModel.InfoPager.Split('|')[4];
        }
        else
        {
            FirstPageText.Text = "首页";
            PrevPageText.Text = "上一页";
            NextPageText.Text = "下一页";
            LastPageText.Text = "尾页";
            txtCssName.Text = "viciao";
        }
        txtMobileHomeTemplate.Text = modelInfoModel.MobileHomeTemplate;
        txtMobileColumnTemplate.Text = modelInfoModel.MobileColumnTemplate;
        txtMobileInfoTemplate.Text = modelInfoModel.MobileInfoTemplate;

        txtWeiXinHomeTemplate.Text = modelInfoModel.WeiXinHomeTemplate;
        txtWeiXinColumnTemplate.Text = modelInfoModel.WeiXinColumnTemplate;
        txtWeiXinInfoTemplate.Text = modelInfoModel.WeiXinInfoTemplate;

        // The order id is shown as plain text and parsed back with int.Parse on submit.
        txtOrderId.Text = modelInfoModel.OrderId.ToString();

    }
}
