/*
 * Creates or edits one record of the "D_U_comment" model for a logged-in administrator. Page_Load
 * resolves the admin's effective power id and reads Id, ColId and UrlReferrer from the query
 * string. It checks column and model permissions and, on the first request only, prefills the
 * form, loading the stored record through GetShow when editing. Button1_Click re-checks permission
 * and content through Exists, then builds a name/value/type table from the stored row or user
 * cookie plus the posted form, and adds or updates the record before calling bllAutoCreate.Create.
 * The click handler relies on Id, PowerId, RowInfo, DownFilePicPath and UrlReferrer being set by
 * Page_Load earlier in the same request.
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

/// <summary>
/// 评论更新页
/// </summary>
public partial class Garvanex_aspx_admin_Set_comment : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region 用到的实例化对象
    /// <summary>
    /// Business-layer and model objects, created anew for each request of the page.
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
    /// Set from the record's Col_Id when editing or from the ColId query value; read only by the
    /// column permission checks.
    /// </summary>
    private D.Model.M_Column modelColumn;
    #endregion

    #region 获取值的变量
    /// <summary>
    /// Zero means a new record is being added; any other value is the key of the record being
    /// edited.
    /// </summary>
    private int Id;
    private int ColId;
    /// <summary>
    /// Permission id passed to GetModelPower: the admin's group id, or the admin's own PowerId when
    /// IsCustomPower is set.
    /// </summary>
    private int PowerId;
    /// <summary>
    /// Stored record loaded when Id is non-zero; GetShow fills the form from it and Button1_Click
    /// keeps several of its columns on save.
    /// </summary>
    private DataRow RowInfo;
    /// <summary>
    /// 单图片、资源路径
    /// </summary>
    private string DownFilePicPath = string.Empty;
    /// <summary>
    /// Link back to the list after an edit; defaulted to the model's list page and limited by
    /// IsWebUrl to relative or http/https addresses.
    /// </summary>
    private string UrlReferrer = string.Empty;
    #endregion

    #region 页面加载
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // 检查是否已经登录
        bllAdmin.CheckIsLogin();
        // 得到用户的权限ID
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower == true) { PowerId = modelAdmin.PowerId; }

        UrlReferrer = Function.UrlDecode(Request.QueryString["UrlReferrer"]);

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // A value that does not parse is swallowed and Id stays 0, so "Id=abc" is handled as
            // adding a new record.
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try { ColId = int.Parse(Request.QueryString["ColId"]); }
            catch { }
        }

        // 得到模型实体
        modelInfoModel = bllInfoModel.GetModel("D_U_comment");

        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();

        // 设置资源路径
        DownFilePicPath = modelInfoModel.UploadPath;

        if (Id != 0)
        {
            RowInfo = bllInfo.GetInfo("D_U_comment", "Id", Id);
            if (RowInfo == null) { Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
            // Default return link for this model, e.g. ModelId 5 gives "infolist.aspx?ModelId=5".
            if (UrlReferrer == null) { UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId; }

            // The column check runs only when CheckColumn accepts the record for "Col". It tests
            // the column's AdminAddData for "edit" against the admin's group id, not against
            // PowerId.
            if (bllCreate.CheckColumn(RowInfo, "Col") == true)
            {
                // Col_Id goes through int.Parse with no guard, so the stored value is expected to
                // be numeric.
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                // 权限栏目验证
                if (bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit") == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        // 如果有栏目，则需要按这个栏目设置
        if (ColId != 0)
        {
            if (UrlReferrer == null) { UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId; }
            // A column given in the query is checked for "insert" only when adding; an edit was
            // already checked against the record's own column above.
            modelColumn = bllColumn.GetModel(ColId);
            if (Id == 0)
            {
                // 权限栏目验证
                if (bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert") == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        // 返回地址只接受相对地址或 http/https 地址
        if (UrlReferrer != null && !IsWebUrl(UrlReferrer))
        {
            // A value such as "javascript:void(0)" has a scheme other than http or https, so it is
            // replaced by the model's list link.
            UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
        }

        // Runs only on the first request, so on the save postback the posted form values are not
        // overwritten by GetShow or the prefilled IP fields.
        if (!Page.IsPostBack)
        {
            // 信息插件 
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            // 形象多选框、属性单选框、开关单选框							 
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));

            // Stylesheet path is built from the current skin name returned by Function.GetCssName.
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // 判断是否能录入以及是否加载相应的数据
            if (Id == 0)
            {
                // Adding is checked against model power code 1 and editing against code 2 below;
                // Exists repeats the same check when saving.
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";

                // 判断管理员管理权限
                if (bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1) == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";

                // 判断管理员管理权限
                if (bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2) == false)
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }

                LitSetName.Text = "编辑信息";
            }

            // Upload folder and size limit are joined with "|" into one field.
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;

            // IP fields are read-only and prefilled with the requester's IP, so a new comment
            // records the admin's own address.
            ObriLin_Ip.Attributes.Add("readonly", "");
            ObriLin_Ip.Text = Function.GetIp();

            ObriLin_IpAddress.Attributes.Add("readonly", "");
            // IPLocate's result is split on spaces: the first word becomes the address and the
            // second word, below, the network.
            ObriLin_IpAddress.Text = IPLocation.IPLocate(Function.GetIp()).Split(' ')[0];

            ObriLin_IpNetwork.Attributes.Add("readonly", "");
            ObriLin_IpNetwork.Text = IPLocation.IPLocate(Function.GetIp()).Split(' ')[1];

            ObriLin_AdminId.Attributes.Add("readonly", "");

            if (Id != 0)
            {
                // For an edit, GetShow then replaces these prefilled IP values with the stored
                // ones.
                GetShow();
            }
        }
    }
    #endregion


    #region 按钮事件
    /// <summary>
    /// 按钮：保存信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // 验证：检查评论内容是否为空
        Exists();

        // 来源网站
        string ObriLin_InsertWeb = "set_comment.aspx";
        // On edit, InsertWeb, UserId, UserName, NickName, AddTime, Click and IsDelete are copied
        // from the stored row, so saving keeps their values; on add they come from defaults or the
        // user cookie.
        if (Id != 0)
        {
            ObriLin_InsertWeb = RowInfo["InsertWeb"].ToString();
        }

        // 会员ID
        string ObriLin_UserId = "0";
        if (Id != 0)
        {
            // Parsing and re-formatting normalizes the stored user id; a value that does not parse
            // leaves "0".
            try { ObriLin_UserId = int.Parse(RowInfo["UserId"].ToString()).ToString(); }
            catch { }
        }
        else if (Request.Cookies["ObriLinUser"] != null)
        {
            // The ObriLinUser cookie supplies the member id as is, while the name fields below are
            // DES-decrypted and then URL-decoded.
            ObriLin_UserId = Request.Cookies["ObriLinUser"]["UserId"];
        }

        // 会员账号
        string ObriLin_UserName = "";
        if (Id != 0)
        {
            ObriLin_UserName = RowInfo["UserName"].ToString();
        }
        else if (Request.Cookies["ObriLinUser"] != null)
        {
            ObriLin_UserName = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["UserName"]));
        }

        // 昵称
        string ObriLin_NickName = "";
        if (Id != 0)
        {
            ObriLin_NickName = RowInfo["NickName"].ToString();
        }
        else if (Request.Cookies["ObriLinUser"] != null)
        {
            ObriLin_NickName = Function.UrlDecode(Function.DesDecrypt(Request.Cookies["ObriLinUser"]["NickName"]));
        }

        // 添加时间
        string ObriLin_AddTime = DateTime.Now.AddDays(0).ToString();
        if (Id != 0)
        {
            ObriLin_AddTime = RowInfo["AddTime"].ToString();
        }

        // 更新时间
        string ObriLin_UpdateTime = DateTime.Now.ToString();

        // 点击
        string ObriLin_Click = "0";
        if (Id != 0)
        {
            ObriLin_Click = RowInfo["Click"].ToString();
        }

        // 删除
        bool ObriLin_IsDelete = false;
        if (Id != 0)
        {
            try { ObriLin_IsDelete = bool.Parse(RowInfo["IsDelete"].ToString()); }
            catch { }
        }

        // 模型ID
        int ObriLin_ModelId = 0;
        // Hidden form ids that are blank or non-numeric become 0 instead of failing the save.
        try { ObriLin_ModelId = int.Parse(this.ObriLin_ModelId.Text); }
        catch { }

        // 栏目ID
        int ObriLin_ColId = 0;
        try { ObriLin_ColId = int.Parse(this.ObriLin_ColId.Text); }
        catch { }

        // 信息ID
        int ObriLin_InfoId = 0;
        try { ObriLin_InfoId = int.Parse(this.ObriLin_InfoId.Text); }
        catch { }

        // 评论内容
        string ObriLin_content = Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath));

        // 回复内容
        string ObriLin_Reply = Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_Reply.Text, DownFilePicPath));

        // 操作员ID
        string ObriLin_AdminId = Function.Encode(this.ObriLin_AdminId.Text.Trim());

        // 操作员账号
        string ObriLin_AdminName = Function.Encode(this.ObriLin_AdminName.Text.Trim());

        // IP
        string ObriLin_Ip = Function.Encode(this.ObriLin_Ip.Text.Trim());

        // IP地址
        string ObriLin_IpAddress = Function.Encode(this.ObriLin_IpAddress.Text.Trim());

        // IP段
        string ObriLin_IpNetwork = Function.Encode(this.ObriLin_IpNetwork.Text.Trim());
        

        // 是否回复
        string ObriLin_ISReply = this.ObriLin_ISReply.Checked.ToString();

        // 审核
        string ObriLin_Auditing = this.ObriLin_Auditing.SelectedValue;
        #region 创建数据表
        // Each row describes one column: its name, its value as a string, and a type tag (VarChar,
        // Integer, Date, Boolean or LongVarChar here) that AddInfoModel and UpdateInfoModel
        // receive with it.
        DataTable modelTable = new DataTable();

        // 字段名
        modelTable.Columns.Add(new DataColumn("FieldName", typeof(string)));
        // 字段数据
        modelTable.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        // 字段类型，Integer整数，VarChar长度小于255的文本，Text长度大于255的文本，DateTime日期时间
        modelTable.Columns.Add(new DataColumn("FieldData", typeof(string)));

        // One variable is reused for every row; each NewRow call creates a fresh row that is added
        // to the table before the next one is made.
        DataRow modelRow = null;

        modelRow = modelTable.NewRow();
        modelRow[0] = "InsertWeb";
        modelRow[1] = ObriLin_InsertWeb;
        modelRow[2] = "VarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "UserId";
        modelRow[1] = ObriLin_UserId;
        modelRow[2] = "Integer";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "UserName";
        modelRow[1] = ObriLin_UserName;
        modelRow[2] = "VarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "NickName";
        modelRow[1] = ObriLin_NickName;
        modelRow[2] = "VarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "AddTime";
        modelRow[1] = ObriLin_AddTime;
        modelRow[2] = "Date";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "UpdateTime";
        modelRow[1] = ObriLin_UpdateTime;
        modelRow[2] = "Date";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "Click";
        modelRow[1] = ObriLin_Click;
        modelRow[2] = "Integer";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "IsDelete";
        // The bool is stored in its string form ("True" or "False") because FieldValue is a string
        // column.
        modelRow[1] = ObriLin_IsDelete;
        modelRow[2] = "Boolean";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "ModelId";
        // Integer ids are also stored as strings, e.g. 0 becomes "0"; the Integer tag carries the
        // type.
        modelRow[1] = ObriLin_ModelId;
        modelRow[2] = "Integer";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "ColId";
        modelRow[1] = ObriLin_ColId;
        modelRow[2] = "Integer";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "InfoId";
        modelRow[1] = ObriLin_InfoId;
        modelRow[2] = "Integer";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "content";
        modelRow[1] = ObriLin_content;
        modelRow[2] = "LongVarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "Reply";
        modelRow[1] = ObriLin_Reply;
        modelRow[2] = "LongVarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "AdminId";
        modelRow[1] = ObriLin_AdminId;
        modelRow[2] = "Integer";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "AdminName";
        modelRow[1] = ObriLin_AdminName;
        modelRow[2] = "VarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "Ip";
        modelRow[1] = ObriLin_Ip;
        modelRow[2] = "VarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "IpAddress";
        modelRow[1] = ObriLin_IpAddress;
        modelRow[2] = "VarChar";
        modelTable.Rows.Add(modelRow);

        modelRow = modelTable.NewRow();
        modelRow[0] = "IpNetwork";
        modelRow[1] = ObriLin_IpNetwork;
        modelRow[2] = "VarChar";
        modelTable.Rows.Add(modelRow);
        
        modelRow = modelTable.NewRow();
        modelRow[0] = "ISReply";
        modelRow[1] = ObriLin_ISReply;
        modelRow[2] = "Boolean";
        modelTable.Rows.Add(modelRow);

        // The dropdown's selected value is saved as is under the Integer tag.
        modelRow = modelTable.NewRow();
        modelRow[0] = "Auditing";
        modelRow[1] = ObriLin_Auditing;
        modelRow[2] = "Integer";
        modelTable.Rows.Add(modelRow);

        // The key row is added only on edit; UpdateInfoModel is given "Id" as the column that
        // selects the record to update.
        if (Id != 0)
        {
            modelRow = modelTable.NewRow();
            modelRow[0] = "Id";
            modelRow[1] = Id;
            modelRow[2] = "Integer";
            modelTable.Rows.Add(modelRow);
        }
        #endregion

        // Add path: AddInfoModel returns the new record's id, which Create and the links in the
        // message then use.
        if (Id == 0)
        {
            // 添加
            Id = bllModel.AddInfoModel("D_U_comment", modelTable);
			
            // 生成相应的文件
            bllAutoCreate.Create(modelInfoModel, Id);

            // The message offers links back to the model list, to edit the new record, and to add
            // another.
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_comment.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_comment.aspx'>继续添加信息</a></li>");
        }
        else
        {
            // 验证积分和点数是否足够
            bllInfoModel.ExistsIntegralAndPoint("D_U_comment", RowInfo, 2);

            // 修改
            bllModel.UpdateInfoModel("D_U_comment", modelTable, "Id");
            // 消息处理
            bllInfoModel.ContributeHortation("D_U_comment", 0, Id);
			
            // 生成相应的文件
            bllAutoCreate.Create(modelInfoModel, Id);

            // UrlReferrer is attribute-encoded inside the href and URL-encoded in the query, so
            // the edit link passes it back to this page's UrlReferrer parameter.
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + HttpUtility.HtmlAttributeEncode(UrlReferrer) + "'>返回信息列表</a> <a href='info/Set_comment.aspx?Id=" + Id + "&UrlReferrer=" + Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_comment.aspx'>继续添加信息</a></li>");
        }
    }
    #endregion

    #region 自定义函数

    /// <summary>
    /// 地址是否为相对地址或 http/https 地址
    /// </summary>
    private static bool IsWebUrl(string url)
    {
        // Whitespace and control characters are removed first so that a value such as "
        // java\tscript:x" is judged by its compact scheme "javascript".
        string compact = Regex.Replace(url, @"[\s\x00-\x1f]", "");
        // The scheme is the text before the first ":" that holds no "/", "?" or "#".
        Match scheme = Regex.Match(compact, @"^([^:/?#]*):");
        // No scheme means a relative address, e.g. "infolist.aspx?ModelId=5", or "/a:b", where the
        // "/" comes before the colon.
        if (!scheme.Success) { return true; }
        string name = scheme.Groups[1].Value;
        return name.Equals("http", StringComparison.OrdinalIgnoreCase) || name.Equals("https", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// 是否存在
    /// </summary>
    private void Exists()
    {
        //获取添加/编辑权限
        if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2)) { Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        // Content made up only of whitespace counts as empty; the check runs on the posted text
        // before any encoding.
        if (ObriLin_content.Text.Trim().Length == 0) { Function.AdminMsg(0, "<li>评论内容不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
    }

    /// <summary>
    /// 获取记录
    /// </summary>
    private void GetShow()
    {
        // Reverses the save step by step: Decode undoes Encode, HtmlDecode and ModelPicPath2Path
        // undo the content encoding, and "{D:PAGE}" is turned back into the editor's page-break
        // tag, ignoring case.
        ObriLin_ModelId.Text = RowInfo["ModelId"].ToString();
        ObriLin_ColId.Text = RowInfo["ColId"].ToString();
        ObriLin_InfoId.Text = RowInfo["InfoId"].ToString();
        ObriLin_Ip.Text = Function.Decode(RowInfo["Ip"].ToString());
        ObriLin_IpAddress.Text = Function.Decode(RowInfo["IpAddress"].ToString());
        ObriLin_IpNetwork.Text = Function.Decode(RowInfo["IpNetwork"].ToString());
        ObriLin_content.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        ObriLin_AdminId.Text = Function.Decode(RowInfo["AdminId"].ToString());
        ObriLin_AdminName.Text = Function.Decode(RowInfo["AdminName"].ToString());
        ObriLin_Reply.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Reply"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        // The stored audit value must match one of the dropdown's item values to be selected.
        ObriLin_Auditing.SelectedValue = RowInfo["Auditing"].ToString();
        try
        {
            // A stored value that is not "True" or "False" leaves the checkbox as it was.
            ObriLin_ISReply.Checked = bool.Parse(RowInfo["ISReply"].ToString());
        }
        catch { }
    }
    #endregion
}
