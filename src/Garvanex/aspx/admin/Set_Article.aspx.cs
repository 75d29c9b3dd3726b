/*
 * Admin page for adding and editing one record of the "D_U_Article" information model. On each
 * request Page_Load reads the logged-in administrator, the Id and ColId query values and the model
 * and site settings, and checks column and model permissions; on the first request it also fills
 * form defaults and the star list, and, when editing, GetShow copies the stored row into the
 * controls. On save, Button1_Click validates the title through Exists, converts the controls into
 * a table of field name, value and type rows, and inserts or updates through the model layer
 * before calling the auto-create step and reporting through AdminMsg. Id, RowInfo, modelInfoModel
 * and DownFilePicPath are set in Page_Load and read by the other methods, which relies on ASP.NET
 * running Page_Load before the button's click handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
/// <summary>
/// The page also marks itself as needing session state, alongside the Page base class.
/// </summary>
public class Garvanex_aspx_admin_Set_Article : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.TextBox FilePicPath;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.WebControls.Literal LitModelName;
    protected System.Web.UI.WebControls.Literal LitSetName;
    protected System.Web.UI.WebControls.TextBox ObriLin_Title;
    protected System.Web.UI.WebControls.TextBox ObriLin_suoshufenlei;
    protected System.Web.UI.WebControls.TextBox ObriLin_suoshufenlei_Id;
    protected System.Web.UI.WebControls.TextBox ObriLin_Color;
    protected System.Web.UI.WebControls.TextBox ObriLin_Author;
    protected System.Web.UI.WebControls.TextBox ObriLin_Source;
    protected System.Web.UI.WebControls.TextBox ObriLin_Multiple;
    protected System.Web.UI.WebControls.CheckBox ObriLin_IsFocus;
    protected System.Web.UI.WebControls.CheckBox ObriLin_IsHeader;
    protected System.Web.UI.WebControls.CheckBox ObriLin_IsTop;
    protected System.Web.UI.WebControls.CheckBox ObriLin_IsTuiJian;
    protected System.Web.UI.WebControls.TextBox ObriLin_Content;
    protected System.Web.UI.WebControls.Image ObriLin_ImageText_showpic;
    protected System.Web.UI.WebControls.TextBox ObriLin_ImageText;
    protected System.Web.UI.WebControls.TextBox ObriLin_ImageText_small;
    protected System.Web.UI.WebControls.DropDownList ObriLin_Star;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();//栏目操作类	
    D.BLL.B_Model bllModel = new D.BLL.B_Model();//通用模型 操作类		
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();//字典表操作类
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();//管理员操作类
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();//信息模型操作类
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();//信息模型实体类
    D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord(); //敏感词汇操作类
    D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink(); //统一站内链接操作类
    D.BLL.B_Site bllSite = new D.BLL.B_Site();//站点设置操作类
    D.Model.M_Site modelSite = new D.Model.M_Site();//站点设置实体类
    D.BLL.B_User bllUser = new D.BLL.B_User();//前台用户操作类
    D.Model.M_User modelUser = new D.Model.M_User();//前台用户实体类
    D.BLL.B_Field bllField = new D.BLL.B_Field();//字段操作类
    D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();//会员账户操作类
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();//生成操作类
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();//信息操作类
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();//会员组操作类
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();//会员组实体类
    D.BLL.B_Tag bllTag = new D.BLL.B_Tag();//前台用户标签操作类
    D.Model.M_Tag modelTag = new D.Model.M_Tag();//前台用户标签实体类
    D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();//管理组模型权限操作类
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();//管理员实体类
    D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();//通用模糊调用字段操作类
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();//站点设置实体类
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();//站点设置操作类
    D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();//自定义扩展操作类
    D.BLL.B_AutoCreate bllAutoCreate = new D.BLL.B_AutoCreate();//生成自动 操作类
    D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();//大小标题操作类
    D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();//子域名操作类
    D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();//信息IP提交限制操作类
    D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();//信息规格操作类
    D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();//模型图片路径操作类
    /// <summary>
    /// Set from the model's UploadPath in Page_Load and passed as the target path to every
    /// picture-path conversion on save and load, so Content, Multiple and the editor's upload
    /// settings share one folder.
    /// </summary>
    private string DownFilePicPath = string.Empty;  //下载图片
    /// <summary>
    /// Return address for the edit page's "back to list" link; it is decoded from the query string
    /// and later filtered by ReferrerHref before it is written into a link.
    /// </summary>
    private string UrlReferrer = string.Empty;//来源
    D.Model.M_Column modelColumn;//栏目实体类	
    /// <summary>
    /// Record being edited; 0 means a new record, and it also stays 0 when the query value is
    /// missing or not a valid integer, because the parse failure is swallowed.
    /// </summary>
    private int Id;
    private int ColId;
    /// <summary>
    /// Permission group used for the model-level checks: the administrator's group, unless the
    /// administrator has a custom power, in which case that power id is used instead.
    /// </summary>
    private int PowerId;   
    /// <summary>
    /// Stored row of the record being edited; it is loaded only when Id is non-zero, and every read
    /// of it in this class sits inside an Id != 0 branch.
    /// </summary>
    private DataRow RowInfo;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    /// <summary>
    /// Runs on every request, including postbacks, so the permission checks and RowInfo loading
    /// also run before Button1_Click saves anything.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //检 查 合 法 性 
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower)
        {
            PowerId = modelAdmin.PowerId;
        }
        // A missing UrlReferrer query value is passed to UrlDecode as null; the later null checks
        // and ReferrerHref supply the list page as the fallback.
        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch {}
        }

        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch {}
        }        

        // The model is looked up by its table name; ModelId, ModelName, UploadPath and UploadSize
        // from it are used throughout the page.
        modelInfoModel = bllInfoModel.GetModel("D_U_Article");
        
        
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        #region 编辑信息时  获取参数、权限
        DownFilePicPath = modelInfoModel.UploadPath;
        if (Id != 0)
        {
            // Loads the existing row by its Id column; a null result is reported through AdminMsg
            // with status 0.
            RowInfo = bllInfo.GetInfo("D_U_Article", "Id", Id);
            if (RowInfo == null)//判断数据是否存在 
            {
                D.Common.Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if (UrlReferrer == null)//判断来源 
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }
            //该栏目下的权限
            if (bllCreate.CheckColumn(RowInfo, "Col"))
            {
                // Column permission uses the administrator's GroupId with the "edit" action, while
                // the model checks below use PowerId.
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
              
                if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit"))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        #endregion

        #region 录入验证信息
        // A ColId in the query only triggers the "insert" column check when no Id is given, so an
        // edit request with both values checks column rights through the stored row's column
        // instead.
        if (ColId != 0)
        {
            if (UrlReferrer == null)//判断来源 
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }
            modelColumn = bllColumn.GetModel(ColId);            
            if (Id == 0 && !(bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert")))
            {
                D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        #endregion

        // Defaults are set only on the first request so that the values posted back by the form
        // are not overwritten before the click handler reads them.
        if (!this.Page.IsPostBack)
        {
            //注册ajaxpro範圍 
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Model power is checked with action 1 for adding and 2 for editing.
            if (Id == 0)
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (!(bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1)))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (!(bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2)))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "编辑信息";
            }

            // Packs the upload folder and size as "path|size" for the editor; GetShow later reads
            // only the part before the first '|', for example "article|2048" gives "article".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;//为编辑器上传图片赋值 

            // The category box is read-only in the browser and is filled through the
            // column-selection dialog, which is passed this control's id.
            ObriLin_suoshufenlei.Attributes.Add("readonly", "");
            ObriLin_suoshufenlei.Attributes.Add("onclick", "WinOpenLhgDialog('选择所属分类','/common/SelectColumn.aspx?ControlId=ObriLin_suoshufenlei&SelectType=listbox&StartId=1',550,500,'" + D.Common.Function.GetCssName() + "')");      
            // Default black colour with white text so the value stays readable; GetShow replaces
            // the style with the stored colour when editing.
            ObriLin_Color.Text = "#000000";
            ObriLin_Color.Attributes.Add("style", "background-color:#000000;width:80px;Color:white;");
            ObriLin_IsFocus.Checked = false;  
            ObriLin_IsHeader.Checked = false;  
            ObriLin_IsTop.Checked = false;  
            ObriLin_IsTuiJian.Checked = false;  
            DataTable dt_ObriLin_Star = new DataTable();//查询星级表
            // Each dictionary row becomes a list item from its Text and Value columns, and the
            // first item is preselected; when the list is empty no item is added and none is
            // selected.
            dt_ObriLin_Star = bllDictionary.GetList(102);//102是星级表的字典id
            if (dt_ObriLin_Star.Rows.Count > 0)
            {
                for (int k = 0; k < dt_ObriLin_Star.Rows.Count; k++)
                {
                ObriLin_Star.Items.Add(new ListItem(dt_ObriLin_Star.Rows[k]["Text"].ToString(), dt_ObriLin_Star.Rows[k]["Value"].ToString()));
                }
                ObriLin_Star.Items[0].Selected = true;//设置选中 第一个值
            }
            dt_ObriLin_Star.Dispose();
            dt_ObriLin_Star.Clear();

            // GetShow runs after the defaults and the star list are set, so stored values override
            // the defaults and the stored star id can be matched against the items already added.
            if (Id != 0)//编辑
            {
                GetShow();
            }
        }
    }
    /// <summary>
    /// 保存信息
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Shows an error through AdminMsg when the title is empty.
        Exists();//验证信息
        string InsertWeb = "set_Article.aspx";
        // When editing, InsertWeb, Ip, AddTime and Click are copied from the stored row so that an
        // update keeps them, while UpdateTime always takes the current time.
        if (Id != 0)//编辑
        {
            InsertWeb = RowInfo["InsertWeb"].ToString();
        }
        string Ip = D.Common.Function.GetIp();
        if (Id != 0)//编辑
        {
            Ip = RowInfo["Ip"].ToString();
        }
        string AddTime = DateTime.Now.AddDays(0).ToString();
        if (Id != 0)//编辑
        {
            AddTime = RowInfo["AddTime"].ToString();
        }
        string UpdateTime = DateTime.Now.ToString();
        string Click = "0";
        if (Id != 0)//编辑
        {
            Click = RowInfo["Click"].ToString();
        }
        string Title = D.Common.Function.Encode(ObriLin_Title.Text.Trim());
        string Color = D.Common.Function.Encode(ObriLin_Color.Text.Trim());
        string Author = D.Common.Function.Encode(ObriLin_Author.Text.Trim());
        string Source=D.Common.Function.Encode(ObriLin_Source.Text.Trim());
        // Picture paths in the multi-picture text are converted relative to the model's upload
        // folder before encoding.
        string Multiple=D.Common.Function.Encode(bllModelPicPath.Path2ModelPicPath(ObriLin_Multiple.Text, DownFilePicPath));
        // Content processing order: the editor's page-break marker becomes {D:PAGE}, image paths
        // then flash paths are converted against DownFilePicPath, and the result is HTML-encoded;
        // GetShow undoes these steps in reverse order.
        string Content=D.Common.Function.HtmlEncode(bllModelPicPath.DownModelPicPath(bllModelPicPath.DownModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), "img", DownFilePicPath), "swf", DownFilePicPath));
        string ImageText = ObriLin_ImageText.Text.Trim();
        string ImageText_small = ObriLin_ImageText_small.Text.Trim();
        // An empty small-picture field falls back to the main picture, so both columns hold the
        // same path when only one is given.
        if (ImageText_small.Length == 0)
        {
            ImageText_small = ImageText;
        }
        string Star_Id = "0";
        string Star = string.Empty;
        // Star keeps the item text with the tree glyphs ┣ and ┃ stripped; if reading the selection
        // throws, for example when no item is selected, the catch leaves Star empty.
        try
        {
            Star_Id = ObriLin_Star.SelectedValue;
            Star = ObriLin_Star.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch 
        { }
        string IsFocus = ObriLin_IsFocus.Checked.ToString();
        string IsHeader = ObriLin_IsHeader.Checked.ToString();
        string IsTop = ObriLin_IsTop.Checked.ToString();
        string IsTuiJian = ObriLin_IsTuiJian.Checked.ToString();
        string suoshufenlei=ObriLin_suoshufenlei.Text;
        // Category ids are stored wrapped in pipes, for example "12" is saved as "|12|"; GetShow
        // strips one leading and one trailing pipe to show the value again.
        string suoshufenlei_Id ="|"+ObriLin_suoshufenlei_Id.Text+"|";
        // Each row gives a column name, its value as a string, and a type name (VarChar, Integer,
        // LongVarChar or Boolean) that AddInfoModel and UpdateInfoModel receive with the values.
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dataTable.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dataTable.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow TempRow = null;
        TempRow = dataTable.NewRow(); TempRow[0] = "InsertWeb"; TempRow[1] = InsertWeb; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Ip"; TempRow[1] = Ip; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "AddTime"; TempRow[1] = AddTime; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "UpdateTime"; TempRow[1] = UpdateTime; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Click"; TempRow[1] = Click; TempRow[2] = "Integer"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Title"; TempRow[1] = Title; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Color"; TempRow[1] = Color; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Author"; TempRow[1] = Author; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Source"; TempRow[1] = Source; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Multiple"; TempRow[1] = Multiple; TempRow[2] = "LongVarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Content"; TempRow[1] = Content; TempRow[2] = "LongVarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "ImageText"; TempRow[1] = ImageText; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "ImageText_small"; TempRow[1] = ImageText_small; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Star"; TempRow[1] = Star; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "Star_Id"; TempRow[1] = Star_Id; TempRow[2] = "VarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "IsFocus"; TempRow[1] = IsFocus; TempRow[2] = "Boolean"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "IsHeader"; TempRow[1] = IsHeader; TempRow[2] = "Boolean"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "IsTop"; TempRow[1] = IsTop; TempRow[2] = "Boolean"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "IsTuiJian"; TempRow[1] = IsTuiJian; TempRow[2] = "Boolean"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "suoshufenlei"; TempRow[1] = suoshufenlei; TempRow[2] = "LongVarChar"; dataTable.Rows.Add(TempRow);
        TempRow = dataTable.NewRow(); TempRow[0] = "suoshufenlei_Id"; TempRow[1] = suoshufenlei_Id; TempRow[2] = "LongVarChar"; dataTable.Rows.Add(TempRow);
        // The Id row is added only for edits, which is how UpdateInfoModel, called with "Id" as
        // its key column name, gets the key value.
        if (Id != 0)
        { 
        TempRow = dataTable.NewRow(); TempRow[0] = "Id"; TempRow[1] = Id; TempRow[2] = "Integer"; dataTable.Rows.Add(TempRow); 
        }
        if (Id == 0)
        {
            // The new record's id returned by AddInfoModel replaces the 0 in Id, so the
            // auto-create call and the "edit" link in the message point at the inserted record.
            Id = bllModel.AddInfoModel("D_U_Article", dataTable);
            bllAutoCreate.Create(modelInfoModel, Id);
          
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_Article.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_Article.aspx'>继续添加信息</a></li>");
 
        }
        else
        {
            // The stored row is passed here before the update, so this call reads the old values.
            bllInfoModel.ExistsIntegralAndPoint("D_U_Article", RowInfo, 2);//如果为会员投稿则返还积分和点券			
            bllModel.UpdateInfoModel("D_U_Article", dataTable, "Id");
           bllInfoModel.ContributeHortation("D_U_Article",0,Id);//投稿奖励
            
            bllAutoCreate.Create(modelInfoModel, Id);
            // The return link goes through ReferrerHref and then HTML attribute encoding, while
            // the edit link URL-encodes the referrer so it survives the next round trip through
            // the query string.
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + HttpUtility.HtmlAttributeEncode(ReferrerHref(UrlReferrer)) + "'>返回信息列表</a> <a href='info/Set_Article.aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_Article.aspx'>继续添加信息</a></li>");
        }
    }
    /// <summary>
    /// 来源地址：只允许相对地址或 http/https 地址
    /// </summary>
    private string ReferrerHref(string url)
    {
        if (url == null)
        {
            return "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
        }
        if (Regex.IsMatch(url, @"^\s*[^/?#]*:") && !Regex.IsMatch(url, @"^https?://", RegexOptions.IgnoreCase))
        {
            return "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
        }
        return url;
    }
    /// <summary>
    /// 验证
    /// </summary>
    private void Exists()
    {
        if (ObriLin_Title.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>标题不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    /// <summary>
    /// 编辑加载参数
    /// </summary>
    private void GetShow()
    {

        // Title, Author, Source and Multiple are decoded to reverse the Encode calls made on save.
        ObriLin_Title.Text = D.Common.Function.Decode(RowInfo["Title"].ToString());
        ObriLin_suoshufenlei.Text = RowInfo["suoshufenlei"].ToString();   
        string suoshufenlei_Id = RowInfo["suoshufenlei_Id"].ToString();   
        // Strips at most one pipe from each end; for example "|12|" becomes "12", and the empty
        // value saved as "||" becomes "" after both steps.
        if (suoshufenlei_Id.StartsWith("|"))
        {
            suoshufenlei_Id = suoshufenlei_Id.Substring(1, suoshufenlei_Id.Length - 1);
        }
        if (suoshufenlei_Id.EndsWith("|"))
        {
            suoshufenlei_Id = suoshufenlei_Id.Substring(0, suoshufenlei_Id.Length - 1);
        }
        ObriLin_suoshufenlei_Id.Text = suoshufenlei_Id;
        // The onclick set in Page_Load is replaced so the selection dialog also receives the
        // current category ids in its v parameter.
        ObriLin_suoshufenlei.Attributes.Add("onclick", "WinOpenLhgDialog('选择所属分类','/common/SelectColumn.aspx?ControlId=ObriLin_suoshufenlei&SelectType=listbox&StartId=1&v=" + D.Common.Function.UrlEncode(suoshufenlei_Id) + "',550,500,'" + D.Common.Function.GetCssName() + "')"); 
        ObriLin_Color.Text = RowInfo["Color"].ToString();
        ObriLin_Color.Attributes.Add("style", "background-color:" + RowInfo["Color"].ToString() + ";width:80px");
        ObriLin_Author.Text = D.Common.Function.Decode(RowInfo["Author"].ToString());
        ObriLin_Source.Text = D.Common.Function.Decode(RowInfo["Source"].ToString());
        ObriLin_Multiple.Text = D.Common.Function.Decode(RowInfo["Multiple"].ToString());  
        // Each flag is parsed separately; a stored value that bool.Parse rejects leaves that
        // checkbox at the false default set in Page_Load.
        try
        {
            ObriLin_IsFocus.Checked = bool.Parse(RowInfo["IsFocus"].ToString());//默认选择值  
        }
        catch { }
        try
        {
            ObriLin_IsHeader.Checked = bool.Parse(RowInfo["IsHeader"].ToString());//默认选择值  
        }
        catch { }
        try
        {
            ObriLin_IsTop.Checked = bool.Parse(RowInfo["IsTop"].ToString());//默认选择值  
        }
        catch { }
        try
        {
            ObriLin_IsTuiJian.Checked = bool.Parse(RowInfo["IsTuiJian"].ToString());//默认选择值  
        }
        catch { }
        // Reverses the save steps: {D:PAGE} in any letter case becomes the editor page-break
        // marker, stored picture paths are converted back against DownFilePicPath, then the HTML
        // encoding is removed.
        ObriLin_Content.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));//分页标签转换为编辑器分页符
        ObriLin_ImageText.Text = RowInfo["ImageText"].ToString();
        ObriLin_ImageText_small.Text = RowInfo["ImageText_small"].ToString();
        if (RowInfo["ImageText"].ToString().Length > 0)//编辑管理里显示图片
        { 
            if (RowInfo["ImageText"].ToString().StartsWith("http://") || RowInfo["ImageText"].ToString().StartsWith("/"))//如果是绝对路径
            {
                ObriLin_ImageText_showpic.ImageUrl = RowInfo["ImageText"].ToString(); 
            }
            else 
            {
                // A drive-style physical upload path (containing ":\") makes the preview use the
                // configured upload domain; otherwise the application root is used, for example
                // root + "/" + upload folder + "/article/" + file name.
                if (modelSite.UploadFolderToPath.IndexOf(":\\") != -1) //自定义的物理路径就采用绝对路径
                {
                    ObriLin_ImageText_showpic.ImageUrl = modelSite.UploadFolderToDomain + "/" + modelSite.UploadFolder + "/" + FilePicPath.Text.Split('|')[0] + "/" + RowInfo["ImageText"].ToString();
                }
                else 
                {
                    ObriLin_ImageText_showpic.ImageUrl = D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + FilePicPath.Text.Split('|')[0] + "/" + RowInfo["ImageText"].ToString();
                }  
            }
        }
        // Relies on the star items added in Page_Load before GetShow was called.
        ObriLin_Star.SelectedValue = RowInfo["Star_Id"].ToString();
    }
}
