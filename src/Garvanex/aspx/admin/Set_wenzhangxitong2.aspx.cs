/*
 * Serves an admin form that creates or edits one record of the "D_U_wenzhangxitong2" table.
 * Page_Load runs on every request: it checks login, parses Id and ColId from the query string,
 * loads the record when Id is non-zero and checks column and model permissions. On the first
 * render it fills the column dropdown and, when editing, the form fields. On postback,
 * Button1_Click validates the title and packs each field into a name/value/type table. It then
 * inserts or updates the record and triggers page creation.
 */
using System;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Profile;
using D.Common;
using D.Model;
using AjaxPro;

namespace ObriLin
{
    public partial class Garvanex_aspx_admin_Set_wenzhangxitong2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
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
        D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
        D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();
        D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();
        D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();

        /// <summary>
        /// Assigned only when the loaded record passes CheckColumn or when ColId is non-zero;
        /// otherwise it stays null.
        /// </summary>
        D.Model.M_Column modelColumn;
        /// <summary>
        /// Record key from the query string; 0 means a new record, and a value that fails to parse
        /// also leaves it 0.
        /// </summary>
        int Id = 0;
        int ColId = 0;
        /// <summary>
        /// Copied from the model's UploadPath in Page_Load and used both when content is saved and
        /// when it is shown again.
        /// </summary>
        string DownFilePicPath = string.Empty;
        string UrlReferrer = string.Empty;
        /// <summary>
        /// Permission key for model checks: the admin's GroupId, replaced by PowerId when the admin
        /// has custom power.
        /// </summary>
        int PowerId;
        /// <summary>
        /// Loaded in Page_Load whenever Id is non-zero. Load runs before the click handler on a
        /// postback, so Button1_Click can read the stored InsertWeb, AddTime and Click values from
        /// it.
        /// </summary>
        System.Data.DataRow RowInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before anything reads the login model, so GetLoginModel is only reached after
            // the login check.
            bllAdmin.CheckIsLogin();
            modelAdmin = bllAdmin.GetLoginModel();
            PowerId = modelAdmin.GroupId;
            if (modelAdmin.IsCustomPower)
            {
                PowerId = modelAdmin.PowerId;
            }
            // IsLinkUrl keeps relative and http/https values; any other value becomes null, and
            // then the list URL below is used instead.
            UrlReferrer = Function.UrlDecode(Request.QueryString["UrlReferrer"]);
            if (!IsLinkUrl(UrlReferrer))
            {
                UrlReferrer = null;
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
            modelInfoModel = bllInfoModel.GetModel("D_U_wenzhangxitong2");
            modelSite = bllSite.GetModel();
            modelSiteUser = bllSiteUser.GetModel();
            DownFilePicPath = modelInfoModel.UploadPath;
            if (Id != 0)
            {
                // A missing row is reported through AdminMsg; RowInfo stays null in that case.
                RowInfo = bllInfo.GetInfo("D_U_wenzhangxitong2", "Id", Id);
                if (RowInfo == null)
                {
                    Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                if (UrlReferrer==null)
                {
                    UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
                }
                if (bllCreate.CheckColumn(RowInfo,"Col"))
                {
                    modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
                    // Column-level edit rights are checked against the admin's GroupId, not
                    // PowerId.
                    if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit"))
                    {
                        Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    }
                }
            }
            if (ColId != 0)
            {
                if (UrlReferrer == null)
                {
                    UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
                }
                modelColumn = bllColumn.GetModel(ColId);
                // The column insert check only applies to new records; for an edit, the record's
                // own column was checked above.
                if (Id == 0 && !bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert"))
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
            }
            // The first-render checks in the branches below never run on a postback, so the model
            // permission is checked again here: 1 for insert and 2 for edit.
            if (this.Page.IsPostBack && !bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2))
            {
                Function.AdminMsg(0, Id == 0 ? "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>" : "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if (!this.Page.IsPostBack)
            {
                Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
                Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
                CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
                P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
                if (Id == 0)
                {
                    LitModelName.Text="<a href='infolist.aspx?ModelId="+modelInfoModel.ModelId+"'>"+modelInfoModel.ModelName+"</a>";
                    if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1))
                    {
                        Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    }
                    LitSetName.Text="录入信息";
                }
                else
                {
                    LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
                    if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2))
                    {
                        Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    }
                    LitSetName.Text = "编辑信息";
                }
                // Passes the upload path and size to the page as "path|size".
                FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
                DataTable dtlClass = new DataTable();
                dtlClass = bllColumn.GetList(9, false);
                if (dtlClass.Rows.Count > 0)
                {
                    // Each column becomes an item with CnName as text and ColId as value. The
                    // Count guard keeps Items[0] from being read when the list is empty.
                    for (int i = 0; i < dtlClass.Rows.Count; i++)
                    {
                        ObriLin_Class.Items.Add(new ListItem(dtlClass.Rows[i]["CnName"].ToString(), dtlClass.Rows[i]["ColId"].ToString()));
                    }
                    ObriLin_Class.Items[0].Selected = true;
                }
                dtlClass.Dispose();
                dtlClass.Clear();
                // Runs only on the first render. On a postback it would overwrite the values the
                // user just posted before Button1_Click reads them.
                if (Id != 0)
                {
                    GetShow();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Exists();
            string InsertWeb = "set_wenzhangxitong2.aspx";
            // For an edit, InsertWeb, AddTime and Click are kept from the stored row. A new record
            // gets this page name, the current time and a count of "0".
            if (Id != 0)
            {
                InsertWeb = RowInfo["InsertWeb"].ToString();
            }
            DateTime dt = DateTime.Now;
            string AddTime = dt.AddDays(0).ToString();
            if (Id != 0)
            {
                AddTime = RowInfo["AddTime"].ToString();
            }
            string UpdateTime = System.DateTime.Now.ToString();
            string ObriLin_Click = "0";
            if (Id != 0)
            {
                ObriLin_Click = RowInfo["Click"].ToString();
            }
            string ObriLin_Title_ = Function.Encode(ObriLin_Title.Text.Trim());
            // Replaces the editor's page-break tag with {D:PAGE}, runs DownModelPicPath for "img"
            // and then "swf" against the upload path, and HTML-encodes the result. GetShow
            // reverses these steps in the opposite order.
            string ObriLin_Content_ = Function.HtmlEncode(bllModelPicPath.DownModelPicPath(bllModelPicPath.DownModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), "img", DownFilePicPath), "swf", DownFilePicPath));
            int ObriLin_Class_Id = 0;
            string ObriLin_Class_Name = string.Empty;
            // If nothing is selected, SelectedValue is empty and int.Parse throws. The catch then
            // leaves Class_Id at 0 and Class at an empty string.
            try
            {
                ObriLin_Class_Id = int.Parse(ObriLin_Class.SelectedValue);
                // Strips the tree-drawing characters that prefix nested column names, so only the
                // plain name is stored.
                ObriLin_Class_Name = ObriLin_Class.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
            }
            catch
            { }
            var BaiDuMap_ = BaiDuMap.Text.Trim();
            var BaiDuMap_y_ = BaiDuMap_y.Text.Trim();

            // Each row gives a column name, its value as text and a type tag. The save methods
            // receive the whole table.
            DataTable DT = new DataTable();
            DT.Columns.Add(new DataColumn("FieldName", typeof(string)));
            DT.Columns.Add(new DataColumn("FieldValue", typeof(string)));
            DT.Columns.Add(new DataColumn("FieldData", typeof(string)));
            DataRow DR;
            DR = DT.NewRow();
            DR[0] = "InsertWeb";
            DR[1] = InsertWeb;
            DR[2] = "VarChar";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "AddTime";
            DR[1] = AddTime;
            DR[2] = "Date";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "UpdateTime";
            DR[1] = UpdateTime;
            DR[2] = "Date";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "Click";
            DR[1] = ObriLin_Click;
            DR[2] = "Integer";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "Title";
            DR[1] = ObriLin_Title_;
            DR[2] = "VarChar";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "Content";
            DR[1] = ObriLin_Content_;
            DR[2] = "LongVarChar";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "Class";
            DR[1] = ObriLin_Class_Name;
            DR[2] = "VarChar";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "Class_Id";
            DR[1] = ObriLin_Class_Id;
            DR[2] = "Integer";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "BaiDuMap";
            DR[1] = BaiDuMap_;
            DR[2] = "VarChar";
            DT.Rows.Add(DR);
            DR = DT.NewRow();
            DR[0] = "BaiDuMap_y";
            DR[1] = BaiDuMap_y_;
            DR[2] = "VarChar";
            DT.Rows.Add(DR);
            // Only an edit adds the Id row, which UpdateInfoModel uses as its key column ("Id").
            if (Id != 0)
            {
                DR = DT.NewRow();
                DR[0] = "Id";
                DR[1] = Id;
                DR[2] = "Integer";
                DT.Rows.Add(DR);
            }
            if (Id == 0)
            {
                // AddInfoModel's return value becomes Id, so Create and the "edit" link both refer
                // to the new record.
                Id = bllModel.AddInfoModel("D_U_wenzhangxitong2", DT);
                bllAutoCreate.Create(modelInfoModel, Id);
                Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_wenzhangxitong2.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_wenzhangxitong2.aspx'>继续添加信息</a></li>");
            }
            else
            {
                // Called with the stored row before the update runs; ContributeHortation is called
                // after it with the same Id.
                bllInfoModel.ExistsIntegralAndPoint("D_U_wenzhangxitong2", RowInfo, 2);
                bllModel.UpdateInfoModel("D_U_wenzhangxitong2", DT, "Id");
                bllInfoModel.ContributeHortation("D_U_wenzhangxitong2", 0, Id);
                bllAutoCreate.Create(modelInfoModel, Id);
                // UrlReferrer is attribute-encoded inside the href and URL-encoded when passed
                // back in the query string, so it survives the next edit.
                Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + HttpUtility.HtmlAttributeEncode(UrlReferrer) + "'>返回信息列表</a> <a href='info/Set_wenzhangxitong2.aspx?Id=" + Id + "&UrlReferrer=" + Function.UrlEncode(UrlReferrer) + "'>修改信息</a> <a href='info/Set_wenzhangxitong2.aspx'>继续添加信息</a></li>");
            }
        }

        //返回地址只允许相对地址或 http/https 地址
        private static bool IsLinkUrl(string url)
        {
            // Null or empty counts as acceptable; Page_Load then substitutes the list URL when the
            // value is null.
            if (string.IsNullOrEmpty(url))
            {
                return true;
            }
            // Only the text before the first '/', '?' or '#' is checked for a scheme colon. For
            // "../list.aspx?a=b:c" the head is "..", which has no colon, so it is treated as
            // relative and accepted.
            int end = url.IndexOfAny(new char[] { '/', '?', '#' });
            string head = end < 0 ? url : url.Substring(0, end);
            if (head.IndexOf(':') < 0)
            {
                return true;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        //判断录入时提交的数据是否符合要求
        private void Exists()
        {
            // A title of only spaces trims to length 0 and is rejected as empty.
            if (ObriLin_Title.Text.Trim().Length == 0)
            {
                Function.AdminMsg(0, "<li>标题不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }

        //修改显示内容
        private void GetShow()
        {
            ObriLin_Title.Text = Function.Decode(RowInfo["Title"].ToString());
            BaiDuMap.Text = RowInfo["BaiDuMap"].ToString();
            BaiDuMap_y.Text = RowInfo["BaiDuMap_y"].ToString();
            // Selects the stored column by its id. This relies on the dropdown having been filled
            // in Page_Load before GetShow is called.
            ObriLin_Class.SelectedValue = RowInfo["Class_Id"].ToString();
            // Undoes the save in reverse: {D:PAGE} in any letter case becomes the editor's break
            // tag, ModelPicPath2Path maps stored image paths back, and HtmlDecode restores the
            // markup.
            ObriLin_Content.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        }
    }
}
