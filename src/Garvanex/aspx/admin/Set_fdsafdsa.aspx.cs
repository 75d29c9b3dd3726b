/*
 * An admin page that adds or edits one record of the "D_U_fdsafdsa" info table. Page_Load checks
 * the login, works out the effective power id and reads Id and ColId from the query string. It
 * loads the model and, when editing, the stored row, then checks column and model permissions and
 * fills the column picker on first load. Button1_Click rechecks the model permission, builds a
 * table of field name, value and type rows, and either inserts the record (taking the new Id) or
 * updates it by Id, then runs static generation and shows a result message. Id, ColId, PowerId,
 * RowInfo and modelInfoModel are fields set in Page_Load and read by the click handler, which the
 * page lifecycle runs afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;
public partial class Garvanex_aspx_admin_Set_fdsafdsa : System.Web.UI.Page
{
     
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
        


        D.Model.M_Column modelColumn;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }

        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return base.Context.ApplicationInstance; }
        }
        
        D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
        
        D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();

        

        D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();

        D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();

        private string DownFilePicPath = string.Empty;
        /// <summary>
        /// Zero Id means add mode and nonzero means edit mode; a missing or unparsable query value
        /// leaves 0.
        /// </summary>
        int Id = 0, ColId = 0;
        string UrlReferrer = string.Empty;
        /// <summary>
        /// Starts as the admin's group id and is replaced by the admin's own power id when custom
        /// power is on; every GetModelPower check uses it.
        /// </summary>
        int PowerId = 0;
        /// <summary>
        /// Loaded only when Id is nonzero, so each read of RowInfo sits behind an Id check.
        /// </summary>
        DataRow RowInfo;





    protected void Page_Load(object sender, System.EventArgs e)
     {
        //判断是否已经登录
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        
        //获取管理员角色
        PowerId = modelAdmin.GroupId;
        //如果是自定义权限
        if (modelAdmin.IsCustomPower)
        {
            PowerId = modelAdmin.PowerId;
        }
        // The null checks further down fill in a list link when this comes back null.
        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);

        

        
        // Parse errors are swallowed, so a value such as "abc" leaves Id at 0 and the page treats
        // the request as an add.
        if (!string.IsNullOrEmpty(Request.QueryString["Id"])) { try { Id = int.Parse(Request.QueryString["Id"]); } catch { } }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"])) { try { ColId = int.Parse(Request.QueryString["ColId"]); } catch { } }//栏目ID



        // Supplies ModelId, ModelName, UploadPath and UploadSize for the links, labels and upload
        // field below.
        modelInfoModel = bllInfoModel.GetModel("D_U_fdsafdsa");
        
	modelSite = bllSite.GetModel();
        
        modelSiteUser = bllSiteUser.GetModel();
        

        DownFilePicPath = modelInfoModel.UploadPath;
        

        
        //编辑
        if (Id != 0)
         {
             RowInfo = bllInfo.GetInfo("D_U_fdsafdsa", "Id", Id);


             //检测有效内容
             if (RowInfo == null)
             { D.Common.Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }

            //若是通过修改相关文章数据后单击“提交信息”时返回“返回信息列表”地址
            if (UrlReferrer == null)
             {
                 //改变来源链接
                 UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId + "&Col=" + RowInfo["Col_Id"].ToString();
             }

             //栏目权限控制 添加编辑权限控制
             if (bllCreate.CheckColumn(RowInfo, "Col"))
             {
                 // Edit mode checks the "edit" right against the column the record is stored in.
                 modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));

                 if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit")) { D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
             }
         }

             //前台添加：网站内容添加
             if (ColId != 0)
             {
                //若是通过修改相关文章数据后单击“提交信息”时返回“返回信息列表”地址
                if (UrlReferrer == null)
                {
                    //改变来源链接
                    UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId + "&Col=" + ColId;
                }

                 //栏目权限控制
                 modelColumn = bllColumn.GetModel(ColId);
                 // The ColId block also runs in edit mode, but only an add (Id 0) needs the
                 // "insert" right on that column.
                 if (Id==0 && !bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert")) { D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
             }
         

        // Skin, labels, permission checks and control values are set only on the first request;
        // postbacks rely on Exists in the click handler.
        if (!Page.IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));

            //使用皮肤
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";

           
           //添加
           if (Id == 0)
            {
                
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "&Col=" + ColId + "'>" + modelInfoModel.ModelName + "</a>";
                //获取添加权限
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1)) { D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }

                LitSetName.Text = "录入信息";
            }
            else//编辑
            {
                LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "&Col=" + RowInfo["Col_Id"].ToString() + "'>" + modelInfoModel.ModelName + "</a>";
                //获取编辑权限
                if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }

                LitSetName.Text = "编辑信息";
            }

            // Path and size are joined with a pipe, so path "/up/" and size 500 give "/up/|500".
            FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
            
           
           // Readonly leaves the dialog opened by the onclick handler below as the way to pick a
           // column.
           ObriLin_Col.Attributes.Add("readonly", "");

           
           // Uses ColId even in edit mode; GetShow then overwrites both boxes with the stored
           // column.
           modelColumn = bllColumn.GetModel(ColId);
           if (modelColumn != null) { ObriLin_Col.Text = modelColumn.CnName; ObriLin_Col_Id.Text = ColId.ToString(); }
           ObriLin_Col.Attributes.Add("onclick", "WinOpenLhgDialog('选择选择栏目','/common/SelectColumn.aspx?ControlId=ObriLin_Col&SelectType=radio&StartId=1',550,500,'" + D.Common.Function.GetCssName() + "')");
           
           
           
           if (Id != 0) { GetShow(); }
        }

     }


    protected void Button1_Click(object sender, EventArgs e)
    {

        // Rechecks the add or edit right on every submit, because the Page_Load check runs only on
        // first load.
        Exists();

       

        
        
        //所在栏目
        int ObriLin_Col_Id2 = 0;
        string ObriLin_Col2 = string.Empty;
        // An empty or non-numeric id box gives column 0.
        try { ObriLin_Col_Id2 = int.Parse(ObriLin_Col_Id.Text); } catch { }
        // The target column's insert right is checked only when the column changed: e.g. editing a
        // record stored in column 5 and posting 7 checks column 7; an unknown column skips the
        // check.
        if (Id == 0 ? ObriLin_Col_Id2 != ColId : ObriLin_Col_Id2.ToString() != RowInfo["Col_Id"].ToString())
        {
            D.Model.M_Column modelPostColumn = bllColumn.GetModel(ObriLin_Col_Id2);
            if (modelPostColumn != null && !bllColumn.getColumnAddData(modelPostColumn.AdminAddData, modelAdmin.GroupId, "insert")) { D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        }
        ObriLin_Col2 = ObriLin_Col.Text;

        
        //信息录入端
        string InsertWeb = "set_fdsafdsa.aspx";
        // An edit keeps the entry page recorded when the record was created.
        if (Id != 0)
        { InsertWeb = RowInfo["InsertWeb"].ToString(); }





        
        //添加时间
        
        DateTime timeAddTime_now = System.DateTime.Now;
        // AddDays(0) leaves the current time as is; an edit keeps the original add time.
        string AddTime = timeAddTime_now.AddDays(0).ToString();
        
        if (Id != 0)
        { AddTime = RowInfo["AddTime"].ToString(); }

        //更新时间
        DateTime timeUpdateTime_now = System.DateTime.Now;
        string UpdateTime = timeUpdateTime_now.ToString();

        //点击数
        string Click = "0";
        // New records start at zero clicks; an edit keeps the stored count.
        if (Id != 0)
        { Click = RowInfo["Click"].ToString(); }

        

        // Each row holds a field name, its value as text and a type name, the shape AddInfoModel
        // and UpdateInfoModel take.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow DataRowFinal = null;

        DataRowFinal = dt.NewRow();
        DataRowFinal[0] = "Col"; DataRowFinal[1] = ObriLin_Col2; DataRowFinal[2] = "VarChar"; dt.Rows.Add(DataRowFinal);
        
	DataRowFinal = dt.NewRow();
        DataRowFinal[0] = "Col_Id"; DataRowFinal[1] = ObriLin_Col_Id2; DataRowFinal[2] = "Integer"; dt.Rows.Add(DataRowFinal);

        DataRowFinal = dt.NewRow();
        DataRowFinal[0] = "InsertWeb"; DataRowFinal[1] = InsertWeb; DataRowFinal[2] = "VarChar"; dt.Rows.Add(DataRowFinal);

        DataRowFinal = dt.NewRow();
        DataRowFinal[0] = "AddTime"; DataRowFinal[1] = AddTime; DataRowFinal[2] = "Date"; dt.Rows.Add(DataRowFinal);
	
	DataRowFinal = dt.NewRow();
        DataRowFinal[0] = "UpdateTime"; DataRowFinal[1] = UpdateTime; DataRowFinal[2] = "Date"; dt.Rows.Add(DataRowFinal);
	
	DataRowFinal = dt.NewRow();
        DataRowFinal[0] = "Click"; DataRowFinal[1] = Click; DataRowFinal[2] = "Integer"; dt.Rows.Add(DataRowFinal);
	
      

        //修改一定要主键!!!
        if (Id != 0)
        {
            // Only an edit adds the Id row, because UpdateInfoModel finds the record through the
            // "Id" key column; an insert leaves it out.
            DataRowFinal = dt.NewRow();
            DataRowFinal[0] = "Id"; DataRowFinal[1] = Id; DataRowFinal[2] = "Integer"; dt.Rows.Add(DataRowFinal);
        }

        //添加
        if (Id == 0)
        {

            //添加信息
            Id = bllModel.AddInfoModel("D_U_fdsafdsa", dt);

            //自动生成静态文件
            bllAutoCreate.Create(modelInfoModel, Id);

            
            // The list and "add more" links use ColId from the query string, not the posted
            // column.
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "&Col=" + ColId + "'>返回信息列表</a> <a href='info/Set_fdsafdsa.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_fdsafdsa.aspx?ColId=" + ColId + "'>继续添加信息</a></li>");
        }
        else//编辑
        {
            //检测增减积分
            bllInfoModel.ExistsIntegralAndPoint("D_U_fdsafdsa", RowInfo, 2);

            //修改
            bllModel.UpdateInfoModel("D_U_fdsafdsa", dt, "Id");
            //检测 投稿奖励积分
            bllInfoModel.ContributeHortation("D_U_fdsafdsa", 0, Id);

            //自动生成静态文件
            bllAutoCreate.Create(modelInfoModel, Id);

           // UrlReferrer goes through LinkHref for the href and is URL-encoded again when passed
           // on as a query value.
           D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + LinkHref(UrlReferrer) + "'>返回信息列表</a> <a href='info/Set_fdsafdsa.aspx?Id=" + Id + "&UrlReferrer=" + D.Common.Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_fdsafdsa.aspx?ColId=" + ColId + "'>继续添加信息</a></li>");
        }
        



      

    }

    void Exists()
    {
        //获取添加/编辑权限
        if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2)) { D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
    }

    //链接地址：仅允许相对地址或 http/https 地址，并进行属性编码
    private static string LinkHref(string url)
    {
        if (string.IsNullOrEmpty(url)) { return string.Empty; }
        // A scheme exists only when ':' comes before any '/', '?' or '#': "infolist.aspx?Col=3"
        // finds '?' first and counts as relative, "a/b:c" finds '/' first, while "mailto:x" yields
        // scheme "mailto" and returns empty.
        int i = url.IndexOfAny(new char[] { ':', '/', '?', '#' });
        if (i >= 0 && url[i] == ':')
        {
            string scheme = url.Substring(0, i).Trim();
            if (!scheme.Equals("http", StringComparison.OrdinalIgnoreCase) && !scheme.Equals("https", StringComparison.OrdinalIgnoreCase))
            { return string.Empty; }
        }
        // Encodes quotes and ampersands so the value fits inside the single-quoted href of the
        // message.
        return HttpUtility.HtmlAttributeEncode(url);
    }
   
   
   
   
   
   
   //显示默认值
    void GetShow()
    {
        
    	// Runs only in edit mode on first load, copying the stored column name and id into the
    	// picker boxes.
    	ObriLin_Col.Text= RowInfo["Col"].ToString();
	ObriLin_Col_Id.Text = RowInfo["Col_Id"].ToString();

    }
}
