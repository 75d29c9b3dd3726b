/*
 * An admin form for adding or editing one record of the "D_Flow_liuchengmoxing" info model and
 * linking it to a workflow. On every request Page_Load checks the login and reads the integer
 * query values. It then loads the model, site and existing row, and checks column and model
 * permissions. Only on the first request does it fill the title and body boxes. On postback
 * Button1_Click reuses the Id, FlowId, RowInfo and modelInfoModel that Page_Load just set. It
 * builds a field table, then inserts or updates the record and ties it to the flow.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using PanGu;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using D.BLL;
using D.Model;


public partial class Garvanex_aspx_admin_Set_liuchengmoxing : System.Web.UI.Page
{
    #region 公共变量

    B_Column bllColumn = new B_Column();
    B_Model bllModel = new B_Model();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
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
    D.OA.BLL.B_WorkFlow bllWorkFlow = new D.OA.BLL.B_WorkFlow();
    /// <summary>
    /// Set from the model's upload path in Page_Load; the body text is passed through
    /// Path2ModelPicPath with it before saving.
    /// </summary>
    string DownFilePicPath = string.Empty;
    private M_Column modelColumn;//栏目模型
    private string UrlReferrer = string.Empty;
    /// <summary>
    /// Id 0 means a new record and ColId 0 means no column was given. PowerId is the permission key
    /// used for the model-level checks.
    /// </summary>
    private int Id, ColId, PowerId;
    private DataRow RowInfo;//信息模型
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        // The group id is the default permission key; admins with IsCustomPower use their own
        // PowerId instead.
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower)
            PowerId = modelAdmin.PowerId;
        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        // A non-numeric query value is swallowed and leaves the field at 0. For example, "Id=abc"
        // makes the page behave as an insert.
        if (!string.IsNullOrEmpty(Request.QueryString["FlowId"]))
        {
            try
            {
                FlowId = int.Parse(Request.QueryString["FlowId"]);
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch
            { }
        }

        modelInfoModel = bllInfoModel.GetModel("D_Flow_liuchengmoxing");
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        DownFilePicPath = modelInfoModel.UploadPath;
        if (Id != 0)
        {
            // RowInfo is read once here and reused by GetShow and by the save handler, for example
            // for AddTime, Click and AdminId.
            RowInfo = bllInfo.GetInfo("D_Flow_liuchengmoxing", "Id", Id);
            if (RowInfo == null)
                D.Common.Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (UrlReferrer == null)
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;

            if (bllCreate.CheckColumn(RowInfo, "Col"))
            {
                modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));

                // The column edit check passes GroupId, not PowerId, so custom-power admins are
                // still judged by their group here.
                if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit"))
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        if (ColId != 0)
        {
            if (UrlReferrer == null)
                UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            modelColumn = bllColumn.GetModel(ColId);
            // The insert check applies only to new records, so editing with a ColId does not
            // require insert rights.
            if (Id == 0 && !bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert"))
                D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        }
        // The form is filled only on the first request; refilling on postback would overwrite the
        // text the admin just submitted.
        if (!Page.IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id == 0)
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                // Model power flag 1 is checked for insert and 2 for edit, matching the two
                // branches.
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1))
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2))
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                LitSetName.Text = "编辑信息";
            }

            // The client gets path and size joined by "|", for example "upload/|2048".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;

            if (Id != 0)
                GetShow();

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        string InsertWeb = "set_liuchengmoxing.aspx";
        // An edit keeps the stored InsertWeb, AddTime and Click values; only UpdateTime is always
        // the current time.
        if (Id != 0)
            InsertWeb = RowInfo["InsertWeb"].ToString();
        DateTime dt_Now = System.DateTime.Now;
        string AddTime = dt_Now.AddDays(0).ToString();
        if (Id != 0)
            AddTime = RowInfo["AddTime"].ToString();
        DateTime dt_Now2 = System.DateTime.Now;
        string UpdateTime = dt_Now2.ToString();
        string Click = "0";
        if (Id != 0)
            Click = RowInfo["Click"].ToString();
        string biaoti = D.Common.Function.Encode(ObriLin_biaoti.Text.Trim());
        // Title and body are encoded before storage, and GetShow decodes them for display.
        string neirong = D.Common.Function.Encode(bllModelPicPath.Path2ModelPicPath(ObriLin_neirong.Text, DownFilePicPath));

        string AdminId = "0";
        if (Id != 0)
        {
            try
            {
                // Parsing normalizes the stored AdminId; if it is not an integer, "0" is kept.
                AdminId = int.Parse(RowInfo["AdminId"].ToString()).ToString();
            }
            catch
            { }
        }
        else
        {
            // New records take the admin id and decrypted, URL-decoded true name from the
            // "ObriLinAdmin" cookie, or keep "0" and "" when the cookie is absent.
            if (Request.Cookies["ObriLinAdmin"] != null)
                AdminId = Request.Cookies["ObriLinAdmin"]["AdminId"];
        }
        string AdminName = "";
        if (Id != 0)
            AdminName = RowInfo["AdminName"].ToString();
        else
        {
            if (Request.Cookies["ObriLinAdmin"] != null)
                AdminName = D.Common.Function.UrlDecode(D.Common.Function.DesDecrypt(Request.Cookies["ObriLinAdmin"]["TrueName"]));
        }

        // Each row describes one column: its name, its value as a string, and a type name
        // (VarChar, Date, Integer, LongVarChar) for the data layer.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow row = null;
        row = dt.NewRow();
        row[0] = "InsertWeb";
        row[1] = InsertWeb;
        row[2] = "VarChar";
        dt.Rows.Add(row);
        row = dt.NewRow();
        row[0] = "AddTime";
        row[1] = AddTime;
        row[2] = "Date";
        dt.Rows.Add(row);

        row = dt.NewRow();
        row[0] = "UpdateTime";
        row[1] = UpdateTime;
        row[2] = "Date";
        dt.Rows.Add(row);
        row = dt.NewRow();
        row[0] = "Click";
        row[1] = Click;
        row[2] = "Integer";
        dt.Rows.Add(row);
        row = dt.NewRow();
        row[0] = "biaoti";
        row[1] = biaoti;
        row[2] = "VarChar";
        dt.Rows.Add(row);
        row = dt.NewRow();
        row[0] = "neirong";
        row[1] = neirong;
        row[2] = "LongVarChar";
        dt.Rows.Add(row);
        row = dt.NewRow();
        row[0] = "AdminId";
        row[1] = AdminId;
        row[2] = "Integer";
        dt.Rows.Add(row);
        row = dt.NewRow();
        row[0] = "AdminName";
        row[1] = AdminName;
        row[2] = "VarChar";
        dt.Rows.Add(row);
        // The Id row is added only on edit; UpdateInfoModel is told to use "Id" as the key column.
        if (Id != 0)
        {
            row = dt.NewRow();
            row[0] = "Id";
            row[1] = Id.ToString();
            row[2] = "Integer";
            dt.Rows.Add(row);
        }
        if (Id == 0)
        {
            // AddInfoModel returns the new record id, which replaces Id so the workflow link and
            // auto-create below use the new record.
            Id = bllModel.AddInfoModel("D_Flow_liuchengmoxing", dt);


                    // FlowId is 0 when the query string had no valid FlowId.
                    bllWorkFlow.Add(this.FlowId, this.Id);

            bllAutoCreate.Create(modelInfoModel, Id);

            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='oa/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a></li>");
        }
        else
        {

            // This runs before the update, while RowInfo still holds the stored values.
            bllInfoModel.ExistsIntegralAndPoint("D_Flow_liuchengmoxing", RowInfo, 2);//检查增减积分和点券
            bllModel.UpdateInfoModel("D_Flow_liuchengmoxing", dt, "Id");




                    bllWorkFlow.Update(this.FlowId, this.Id);




            bllInfoModel.ContributeHortation("D_Flow_liuchengmoxing", 0, Id);

            // Auto-create runs after the save in both branches, so it sees the written record.
            bllAutoCreate.Create(modelInfoModel, Id);

            // The stored referrer is used only when it is non-empty and local. For example,
            // "infolist.aspx?ModelId=5&page=2" is kept, while an empty value falls back to the
            // model's list page.
            string backUrl = !string.IsNullOrEmpty(UrlReferrer) && D.Common.Function.IsLocalUrl(UrlReferrer) ? UrlReferrer : "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
            // The href is wrapped in single quotes, so besides HTML encoding, every apostrophe
            // becomes &#39; to keep it from ending the attribute.
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + HttpUtility.HtmlEncode(backUrl).Replace("'", "&#39;") + "'>返回信息列表</a></li>");
        }
    }

    //验证
    private void Exists()
    {
    }
    //显示
    private void GetShow()
    {

        // Decode reverses the Encode applied to these fields in Button1_Click.
        ObriLin_biaoti.Text = D.Common.Function.Decode(RowInfo["biaoti"].ToString());
        ObriLin_neirong.Text = D.Common.Function.Decode(RowInfo["neirong"].ToString());
    }

    /// <summary>
    /// Read from the query string in Page_Load and passed to the workflow Add or Update after
    /// saving.
    /// </summary>
    private int FlowId;

}
