/*
 * Admin form for adding or editing one record of the "D_U_Photo" info model. Page_Load checks the
 * login and works out the permission id. It reads Id and ColId from the query string, loads the
 * stored row when Id is nonzero, and runs the column and model permission checks, reporting
 * refusals through AdminMsg. On the first request it fills defaults and the status list, then
 * GetShow copies a stored row into the controls. On postback Page_Load runs again before
 * Button1_Click, so Id, RowInfo and modelInfoModel are set when the click builds its field table
 * and inserts or updates through bllModel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Garvanex_aspx_admin_Set_Photo : System.Web.UI.Page
{
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.Model.M_Column modelColumn;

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
    /// Copied from modelInfoModel.UploadPath in Page_Load and passed to both directions of the
    /// JianJie picture-path conversion, so saving and loading use the same base path.
    /// </summary>
    string DownFilePicPath = string.Empty;
    /// <summary>
    /// Holds the query value after SafeReferrer. It is null when SafeReferrer rejects it, which the
    /// later null checks replace with the model's list page. An empty value passes through
    /// unchanged and is not replaced.
    /// </summary>
    string UrlReferrer = string.Empty;
    /// <summary>
    /// Stays 0 when the query value is missing or fails int.Parse, and 0 means a new record
    /// throughout the page.
    /// </summary>
    int Id;
    int ColId;
    /// <summary>
    /// Permission id handed to GetModelPower: the admin's group by default, or the admin's own
    /// PowerId when IsCustomPower is true.
    /// </summary>
    int PowerId;
    /// <summary>
    /// Filled only when Id is nonzero; Button1_Click and GetShow read it only on that path.
    /// </summary>
    DataRow RowInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();//验证登陆
        modelAdmin = bllAdmin.GetLoginModel();
        // The column checks further down still pass modelAdmin.GroupId, so only the model-level
        // checks use this value.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower == true)
        {
            PowerId = modelAdmin.PowerId;
        }

        // The value is URL-decoded before filtering, so SafeReferrer sees the real scheme and not
        // an escaped one.
        UrlReferrer = SafeReferrer(D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]));
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A value such as "abc" or "99999999999" throws here and is swallowed, leaving Id
                // at 0, so the page behaves as an add form.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }
        // The model definition is looked up by table name; its ModelId, ModelName, UploadPath and
        // UploadSize feed the links, the form and the path conversion.
        modelInfoModel = bllInfoModel.GetModel("D_U_Photo");
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        DownFilePicPath = modelInfoModel.UploadPath;

        if (Id != 0)
        {
            RowInfo = bllInfo.GetInfo("D_U_Photo", "Id", Id);
            if (RowInfo == null)
            {
                D.Common.Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            // Default return link built from the model, e.g. ModelId 5 gives
            // "infolist.aspx?ModelId=5".
            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }
            // The column edit check runs only when CheckColumn reports a "Col" column for the row,
            // and it takes the column id from the row's Col_Id, not from the query string.
            if (bllCreate.CheckColumn(RowInfo, "Col") == true)
            {
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                if (bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit") == false)
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        // With ColId and no Id, the column's insert permission is checked. With both, only
        // modelColumn and the default referrer are set here.
        if (ColId != 0)
        {
            if (UrlReferrer == null)
            {
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            }
            modelColumn = bllColumn.GetModel(ColId);
            if (Id == 0)
            {
                if (bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert") == false)
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
        }
        // Runs only on the first request. On postback the controls already hold the posted values,
        // and reassigning them here would overwrite what the user typed.
        if (!this.Page.IsPostBack)
        {
            // Registers these two types with AjaxPro so the page's client script can call them.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id == 0)
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                // Model-level check with action code 1 for adding; the edit branch below passes 2.
                if (bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1) == false)
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2) == false)
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "编辑信息";
            }
            // Packs the upload settings into one "path|size" string, e.g. UploadPath "a/" and
            // UploadSize 500 give "a/|500".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
            // All five flags start checked. For an edit, GetShow overwrites each one that parses
            // from the row.
            ObriLin_IsRecommend.Checked = true;
            ObriLin_IsFocus.Checked = true;
            ObriLin_IsHeader.Checked = true;
            ObriLin_IsTop.Checked = true;
            ObriLin_IsComment.Checked = true;
            DataTable dt = new DataTable();
            // Dictionary 102 supplies the status list as Text/Value rows, and the first entry
            // becomes the default. With no rows the list stays empty.
            dt = bllDictionary.GetList(102);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_Start.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                ObriLin_Start.Items[0].Selected = true;
            }
            dt.Dispose(); dt.Clear();
            if (Id != 0)
            {
                // Called after the status list is filled, because GetShow selects the stored
                // Start_Id from that list.
                GetShow();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        // A new record records this page as its InsertWeb; an edit keeps the stored value.
        string ObriLin_InsertWeb = "set_Photo.aspx";
        if (Id != 0)
        {
            ObriLin_InsertWeb = RowInfo["InsertWeb"].ToString();
        }
        // For edits, UserId and AdminId are re-parsed from the stored row and fall back to "0" if
        // parsing fails. For new records they come from the ObriLinUser and ObriLinAdmin cookies
        // when present, otherwise "0".
        string ObriLin_UserId = "0";
        if (Id != 0)
        {
            try
            {
                int userId = int.Parse(RowInfo["UserId"].ToString());
                ObriLin_UserId = userId.ToString();
            }
            catch { }
        }
        else if (Request.Cookies["ObriLinUser"] != null)
        {
            ObriLin_UserId = Request.Cookies["ObriLinUser"]["UserId"];
        }
        string ObriLin_UserName = "";
        if (Id != 0)
        {
            ObriLin_UserName = RowInfo["UserName"].ToString();
        }
        else if (Request.Cookies["ObriLinUser"] != null)
        {
            // The cookie name is DES-decrypted first and URL-decoded second.
            ObriLin_UserName = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt(Request.Cookies["ObriLinUser"]["UserName"]));
        }
        string ObriLin_AdminId = "0";
        if (Id != 0)
        {
            try
            {
                int adminId = int.Parse(RowInfo["AdminId"].ToString());
                ObriLin_AdminId = adminId.ToString();
            }
            catch { }
        }
        else if (Request.Cookies["ObriLinAdmin"] != null)
        {
            ObriLin_AdminId = Request.Cookies["ObriLinAdmin"]["AdminId"];
        }
        string ObriLin_AdminName = "";
        if (Id != 0)
        {
            ObriLin_AdminName = RowInfo["AdminName"].ToString();
        }
        else if (Request.Cookies["ObriLinAdmin"] != null)
        {
            ObriLin_AdminName = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"]));
        }
        // Ip, AddTime and Click keep their stored values on edit, while UpdateTime is always the
        // current time.
        string ObriLin_Ip = D.Common.Function.GetIp();
        if (Id != 0)
        {
           ObriLin_Ip = RowInfo["Ip"].ToString();
        }
        string ObriLin_AddTime = DateTime.Now.AddDays(0).ToString();
        if (Id != 0)
        {
           ObriLin_AddTime = RowInfo["AddTime"].ToString();
        }
        string ObriLin_UpdateTime = DateTime.Now.ToString();
        string ObriLin_Click = "0";
        if (Id != 0)
        {
            ObriLin_Click = RowInfo["Click"].ToString();
        }
        // Text fields are stored through Encode, and GetShow applies Decode when it loads them
        // back.
        string ObriLin_Tag = D.Common.Function.Encode(this.ObriLin_Tag.Text.Trim());
        string ObriLin_IsComment = this.ObriLin_IsComment.Checked.ToString();
        string ObriLin_Name = D.Common.Function.Encode(this.ObriLin_Name.Text.Trim());
        string ObriLin_Author = D.Common.Function.Encode(this.ObriLin_Author.Text.Trim());
        string ObriLin_Source = D.Common.Function.Encode(this.ObriLin_Source.Text.Trim());
        // Picture paths are rewritten relative to DownFilePicPath and the result is HTML-encoded.
        // GetShow undoes these in reverse order: ModelPicPath2Path, then HtmlDecode.
        string ObriLin_JianJie = D.Common.Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_JianJie.Text, DownFilePicPath));
        string ObriLin_Pic = this.ObriLin_Pic.Text.Trim();
        string ObriLin_Pic_small = this.ObriLin_Pic_small.Text.Trim();
        // An empty thumbnail falls back to the main picture, so Pic_small is empty only when Pic
        // is too.
        if (ObriLin_Pic_small.Length == 0)
        {
            ObriLin_Pic_small = this.ObriLin_Pic.Text.Trim();
        }
        string ObriLin_Image = this.ObriLin_Image_Text.Text;
        // Drops one trailing comma, e.g. "a.jpg,b.jpg," becomes "a.jpg,b.jpg", so that GetShow's
        // split on commas yields no empty entry at the end.
        if (ObriLin_Image.EndsWith(","))
        {
            ObriLin_Image = ObriLin_Image.Substring(0, ObriLin_Image.Length - 1);
        }
        string ObriLin_Start_Id = "0";
        string ObriLin_Start = string.Empty;
        // With nothing selected, SelectedItem is null and reading its Text throws. The catch then
        // leaves Start empty. The tree glyphs are stripped from the label, so "┣Sub" is stored as
        // "Sub".
        try
        {
            ObriLin_Start_Id = this.ObriLin_Start.SelectedValue;
            ObriLin_Start = this.ObriLin_Start.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string ObriLin_IsRecommend = this.ObriLin_IsRecommend.Checked.ToString();
        string ObriLin_IsFocus = this.ObriLin_IsFocus.Checked.ToString();
        string ObriLin_IsHeader = this.ObriLin_IsHeader.Checked.ToString();
        string ObriLin_IsTop = this.ObriLin_IsTop.Checked.ToString();

        // Each row carries a field name, its value as a string, and a type tag ("VarChar",
        // "Integer", "Date", "Boolean", "LongVarChar"). AddInfoModel and UpdateInfoModel consume
        // the table.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow Row = null;


        Row = dt.NewRow(); Row[0] = "InsertWeb"; Row[1] = ObriLin_InsertWeb; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "UserId"; Row[1] = ObriLin_UserId; Row[2] = "Integer"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "UserName"; Row[1] = ObriLin_UserName; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "AdminId"; Row[1] = ObriLin_AdminId; Row[2] = "Integer"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "AdminName"; Row[1] = ObriLin_AdminName; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Ip"; Row[1] = ObriLin_Ip; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "AddTime"; Row[1] = ObriLin_AddTime; Row[2] = "Date"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "UpdateTime"; Row[1] = ObriLin_UpdateTime; Row[2] = "Date"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Click"; Row[1] = ObriLin_Click; Row[2] = "Integer"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Tag"; Row[1] = ObriLin_Tag; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "IsComment"; Row[1] = ObriLin_IsComment; Row[2] = "Boolean"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Name"; Row[1] = ObriLin_Name; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Author"; Row[1] = ObriLin_Author; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Source"; Row[1] = ObriLin_Source; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "JianJie"; Row[1] = ObriLin_JianJie; Row[2] = "LongVarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Pic"; Row[1] = ObriLin_Pic; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Pic_small"; Row[1] = ObriLin_Pic_small; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Image"; Row[1] = ObriLin_Image; Row[2] = "LongVarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Start"; Row[1] = ObriLin_Start; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "Start_Id"; Row[1] = ObriLin_Start_Id; Row[2] = "VarChar"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "IsRecommend"; Row[1] = ObriLin_IsRecommend; Row[2] = "Boolean"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "IsFocus"; Row[1] = ObriLin_IsFocus; Row[2] = "Boolean"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "IsHeader"; Row[1] = ObriLin_IsHeader; Row[2] = "Boolean"; dt.Rows.Add(Row);
        Row = dt.NewRow(); Row[0] = "IsTop"; Row[1] = ObriLin_IsTop; Row[2] = "Boolean"; dt.Rows.Add(Row);

        // Only edits carry an Id row, and UpdateInfoModel is told to use "Id" as the key column.
        if (Id != 0)
        {
            Row = dt.NewRow(); Row[0] = "Id"; Row[1] = Id; Row[2] = "Integer"; dt.Rows.Add(Row);
        }
        if (Id == 0)
        {
            // The id returned for the new row is passed to bllAutoCreate and put into the "modify"
            // link of the message.
            Id = bllModel.AddInfoModel("D_U_Photo", dt);
            bllAutoCreate.Create(modelInfoModel, Id);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_Photo.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_Photo.aspx'>继续添加信息</a></li>");
        }
        else
        {
            // Runs before the update, with RowInfo still holding the values loaded in Page_Load.
            bllInfoModel.ExistsIntegralAndPoint("D_U_Photo", RowInfo, 2);
            bllModel.UpdateInfoModel("D_U_Photo", dt, "Id");
            bllInfoModel.ContributeHortation("D_U_Photo", 0, Id);
            bllAutoCreate.Create(modelInfoModel, Id);
            // The referrer is HTML-attribute-encoded where it is an href and URL-encoded where it
            // is a query value inside another link.
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + HttpUtility.HtmlAttributeEncode(UrlReferrer) + "'>返回信息列表</a> <a href='info/Set_Photo.aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_Photo.aspx'>继续添加信息</a></li>");
        }
    }

    private void Exists()
    {
    }

    private static string SafeReferrer(string url)
    {
        if (string.IsNullOrEmpty(url)) return url;
        Uri uri;
        if (Uri.TryCreate(url, UriKind.Absolute, out uri))
        {
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) ? url : null;
        }
        // Only the part before the query or fragment is tested, e.g. "list.aspx?x=1" is checked as
        // "list.aspx", so colons inside query values do not cause rejection.
        int end = url.IndexOfAny(new char[] { '?', '#' });
        string path = end < 0 ? url : url.Substring(0, end);
        return path.IndexOf(':') < 0 ? url : null;
    }

    /// <summary>
    /// Copies the stored row into the form controls, reversing the encodings Button1_Click applies
    /// when saving.
    /// </summary>
    private void GetShow()
    {
        ObriLin_Name.Text = D.Common.Function.Decode(RowInfo["Name"].ToString());
        ObriLin_Tag.Text = D.Common.Function.Decode(RowInfo["Tag"].ToString());
        ObriLin_Author.Text = D.Common.Function.Decode(RowInfo["Author"].ToString());
        ObriLin_Source.Text = D.Common.Function.Decode(RowInfo["Source"].ToString());
        // A flag that does not parse as a bool is skipped, so the checkbox keeps the checked
        // default set in Page_Load.
        try
        {
            ObriLin_IsRecommend.Checked = bool.Parse(RowInfo["IsRecommend"].ToString());
        }
        catch { }
        try
        {
            ObriLin_IsFocus.Checked = bool.Parse(RowInfo["IsFocus"].ToString());
        }
        catch { }
        try
        {
            ObriLin_IsHeader.Checked = bool.Parse(RowInfo["IsHeader"].ToString());
        }
        catch { }
        try
        {
            ObriLin_IsTop.Checked = bool.Parse(RowInfo["IsTop"].ToString());
        }
        catch { }
        try
        {
            ObriLin_IsComment.Checked = bool.Parse(RowInfo["IsComment"].ToString());
        }
        catch { }
        // The "{D:PAGE}" marker is matched case-insensitively and swapped for the editor's
        // page-break tag before the picture paths are converted back and the text is HTML-decoded.
        ObriLin_JianJie.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(System.Text.RegularExpressions.Regex.Replace(RowInfo["JianJie"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", System.Text.RegularExpressions.RegexOptions.IgnoreCase), DownFilePicPath));
        ObriLin_Pic.Text = RowInfo["Pic"].ToString();
        ObriLin_Pic_small.Text = RowInfo["Pic_small"].ToString();
        string img = RowInfo["Image"].ToString();
        ObriLin_Image_Text.Text = img;
        // The length test is needed because splitting an empty string yields one empty element,
        // which would add a blank list item.
        if (img.Length > 0)
        {
            string[] ListImage = img.Split(',');
            for (int i = 0; i < ListImage.Length; i++)
            {
                this.ObriLin_Image.Items.Add(new ListItem(ListImage[i], ListImage[i]));
            }
        }
        // Depends on the status list filled from dictionary 102 in Page_Load. When that list has
        // items and Start_Id matches none of them, the SelectedValue setter throws.
        ObriLin_Start.SelectedValue = RowInfo["Start_Id"].ToString();
    }
}
