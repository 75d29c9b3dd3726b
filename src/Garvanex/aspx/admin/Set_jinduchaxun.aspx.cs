/*
 * Admin page that adds or edits one record of the D_U_jinduchaxun info model, which holds seven
 * text fields shown in the ObriLin_ text boxes. Page_Load works out the logged-in admin's
 * permission id, reads Id and ColId from the query string, and loads the model and, for an edit,
 * the stored row into RowInfo. It then checks column and model rights, and on first load fills the
 * header and, for an edit, the boxes through GetShow. Button1_Click rechecks rights through Exists
 * and encodes each field. It builds a name/value/type table for the add or update call, then shows
 * a result message whose back link is filtered by GetReferrerHref.
 */
using System;
using System.Data;
public class Garvanex_aspx_admin_Set_jinduchaxun : System.Web.UI.Page
{
	protected System.Web.UI.HtmlControls.HtmlLink CssName;
	protected System.Web.UI.HtmlControls.HtmlHead Head1;
	protected System.Web.UI.WebControls.TextBox FilePicPath;
	protected System.Web.UI.ScriptManager ScriptManager1;
	protected System.Web.UI.WebControls.Image P_Go;
	protected System.Web.UI.WebControls.Literal LitModelName;
	protected System.Web.UI.WebControls.Literal LitSetName;
	protected System.Web.UI.WebControls.TextBox ObriLin_jiejiandanhao;
	protected System.Web.UI.WebControls.TextBox ObriLin_songjiandanwei;
	protected System.Web.UI.WebControls.TextBox ObriLin_yiqileixing;
	protected System.Web.UI.WebControls.TextBox ObriLin_yiqixinghao;
	protected System.Web.UI.WebControls.TextBox ObriLin_yiqibianhao;
	protected System.Web.UI.WebControls.TextBox ObriLin_songjianrenxingming;
	protected System.Web.UI.WebControls.TextBox ObriLin_songjianrendianhua;
	protected System.Web.UI.WebControls.Button Button1;
	protected System.Web.UI.HtmlControls.HtmlForm form1;
	private D.BLL.B_Column bllColumn = new D.BLL.B_Column();
	private D.BLL.B_Model bllModel = new D.BLL.B_Model();
	private D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
	private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
	private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
	private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
	private D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord();
	private D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink();
	private D.BLL.B_Site bllSite = new D.BLL.B_Site();
	private D.Model.M_Site modelSite = new D.Model.M_Site();
	private D.BLL.B_User bllUser = new D.BLL.B_User();
	private D.Model.M_User modelUser = new D.Model.M_User();
	private D.BLL.B_Field bllField = new D.BLL.B_Field();
	private D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
	private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
	private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
	private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
	private D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
	private D.BLL.B_Tag bllTag = new D.BLL.B_Tag();
	private D.Model.M_Tag modelTag = new D.Model.M_Tag();
	private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
	private D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
	private D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
	private D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
	private D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
	private D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
	/// <summary>
	/// Set only when the stored row passes the column check or ColId is non-zero; otherwise it
	/// stays null.
	/// </summary>
	private D.Model.M_Column modelColumn;
	private D.BLL.B_AutoCreate bllAutoCreate = new D.BLL.B_AutoCreate();
	private D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();
	private D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
	private D.BLL.B_InfoIpClass bllInfoIpClass = new D.BLL.B_InfoIpClass();
	private D.BLL.B_Specifications bllSpecifications = new D.BLL.B_Specifications();
	private D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();
	/// <summary>
	/// Copied from the model's UploadPath in Page_Load.
	/// </summary>
	private string DownFilePicPath = string.Empty;
	/// <summary>
	/// Decoded from the UrlReferrer query value. When null on an edit or column entry it becomes
	/// the model's info list URL, and it feeds the back link after a successful edit.
	/// </summary>
	private string UrlReferrer = string.Empty;
	/// <summary>
	/// Record key from the query string: 0, including an absent or unparsable value, means insert,
	/// and any other value means edit.
	/// </summary>
	private int Id;
	/// <summary>
	/// Column id from the query string; non-zero triggers loading that column and, for an insert,
	/// its insert rule.
	/// </summary>
	private int ColId;
	/// <summary>
	/// Permission id passed to GetModelPower: the admin's GroupId, replaced by the admin's PowerId
	/// when IsCustomPower is set.
	/// </summary>
	private int PowerId;
	/// <summary>
	/// Stored row for Id, loaded on every request so that GetShow and Button1_Click both read its
	/// existing values.
	/// </summary>
	private DataRow RowInfo;

	/// <summary>
	/// Typed access to the request's profile, cast to DefaultProfile.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}

	/// <summary>
	/// Typed access to the request's application instance.
	/// </summary>
	protected System.Web.HttpApplication ApplicationInstance
	{
		get { return Context.ApplicationInstance; }
	}

	/// <summary>
	/// Runs on every request, including the postback that raises Button1_Click, so Id, RowInfo,
	/// modelInfoModel and PowerId are set before the save handler uses them.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		bllAdmin.CheckIsLogin();
		modelAdmin = bllAdmin.GetLoginModel();
		PowerId = modelAdmin.GroupId;
		if (modelAdmin.IsCustomPower)
		{
			PowerId = modelAdmin.PowerId;
		}
		UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);
		if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
		{
			try
			{
				// A value int.Parse rejects, such as "12a" or "99999999999" (beyond int range),
				// throws and is swallowed, leaving Id at 0 so the page acts as an insert.
				Id = int.Parse(Request.QueryString["Id"]);
			}
			catch
			{
			}
		}
		if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
		{
			try
			{
				// An unparsable ColId also stays 0, which skips the column block below.
				ColId = int.Parse(Request.QueryString["ColId"]);
			}
			catch
			{
			}
		}
				// The model is fetched by table name; its ModelId, ModelName, UploadPath and
				// UploadSize drive the links, permission checks and upload field.
				modelInfoModel = bllInfoModel.GetModel("D_U_jinduchaxun");
		modelSite = bllSite.GetModel();
		modelSiteUser = bllSiteUser.GetModel();
		DownFilePicPath = modelInfoModel.UploadPath;
		if (Id != 0)
		{
			// Looked up by the Id column; a null result triggers the not-found message.
			RowInfo = bllInfo.GetInfo("D_U_jinduchaxun", "Id", Id);
			if (RowInfo == null)
			{
				D.Common.Function.AdminMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
			}
			if (UrlReferrer == null)
			{
				UrlReferrer = "infolist.aspx?ModelId=" + modelInfoModel.ModelId;
			}
			// Only when CheckColumn accepts the row for "Col" is Col_Id parsed and the column's
			// "edit" rule tested, using the admin's GroupId rather than PowerId.
			if (bllCreate.CheckColumn(RowInfo, "Col"))
			{
				modelColumn = bllColumn.GetModel(int.Parse(RowInfo["Col_Id"].ToString()));
				if (!bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "edit"))
				{
					D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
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
			// The column's insert rule applies only when Id is 0; for an edit the column is loaded
			// but only the edit checks apply.
			if (Id == 0 && !bllColumn.getColumnAddData(modelColumn.AdminAddData, modelAdmin.GroupId, "insert"))
			{
				D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
			}
		}
		// First-load setup only. On postback the boxes keep the posted text because GetShow is not
		// rerun, and Exists rechecks permission at save time.
		if (!Page.IsPostBack)
		{
			AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
			AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
			CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
			// The go image is taken from the current skin folder, the same folder as the
			// stylesheet.
			P_Go.ImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
			if (Id == 0)
			{
				LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>"+modelInfoModel.ModelName+"</a>";
				// Right code 1 is the insert check and 2 (below) the edit check, matching the
				// message shown when each one fails.
				if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 1))
				{
					D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
				}
				LitSetName.Text = "录入信息";
			}
			else
			{
				LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>"+modelInfoModel.ModelName+"</a>";
				if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, 2))
				{
					D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
				}
				LitSetName.Text = "编辑信息";
			}
			// Joins path and size with a pipe: UploadPath "up/" with UploadSize 500 gives
			// "up/|500".
			FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
			if (Id != 0)
			{
				GetShow();
			}
		}
	}

	/// <summary>
	/// Saves the form. An edit keeps the stored InsertWeb, AddTime and Click from RowInfo and
	/// refreshes only UpdateTime and the seven fields. An insert starts with this page's name, the
	/// current time and "0".
	/// </summary>
	protected void Button1_Click(object sender, EventArgs e)
	{
		Exists();
		string InsertWeb = "set_jinduchaxun.aspx";
		if (Id != 0)
		{
			InsertWeb = RowInfo["InsertWeb"].ToString();
		}
		// AddDays(0) leaves the current time as it is; ToString formats it in the current culture.
		string AddTime = DateTime.Now.AddDays(0).ToString();
		if (Id != 0)
		{
			AddTime = RowInfo["AddTime"].ToString();
		}
		string UpdateTime = DateTime.Now.ToString();
		string Click = "0";
		if (Id != 0)
		{
			Click = RowInfo["Click"].ToString();
		}


		// Each value is trimmed and passed through D.Common.Function.Encode before storage.
		// GetShow applies Decode to the same seven columns, so a change to either side must be
		// made to both.
		string jiejiandanhao = D.Common.Function.Encode(ObriLin_jiejiandanhao.Text.Trim());
		string songjiandanwei = D.Common.Function.Encode(ObriLin_songjiandanwei.Text.Trim());
		string yiqileixing = D.Common.Function.Encode(ObriLin_yiqileixing.Text.Trim());
		string yiqixinghao = D.Common.Function.Encode(ObriLin_yiqixinghao.Text.Trim());
		string yiqibianhao = D.Common.Function.Encode(ObriLin_yiqibianhao.Text.Trim());
		string songjianrenxingming = D.Common.Function.Encode(ObriLin_songjianrenxingming.Text.Trim());
		string songjianrendianhua = D.Common.Function.Encode(ObriLin_songjianrendianhua.Text.Trim());

		// Each row gives a column name (FieldName), its value as text (FieldValue) and a type tag
		// (FieldData) of VarChar, Date or Integer for the add or update call.
		DataTable p_dt = new DataTable();
		p_dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
		p_dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
		p_dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
		DataRow row = null;
		row = p_dt.NewRow();
		row[0] = "InsertWeb";
		row[1] = InsertWeb;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "AddTime";
		row[1] = AddTime;
		row[2] = "Date";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "UpdateTime";
		row[1] = UpdateTime;
		row[2] = "Date";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "Click";
		row[1] = Click;
		row[2] = "Integer";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "jiejiandanhao";
		row[1] = jiejiandanhao;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "songjiandanwei";
		row[1] = songjiandanwei;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "yiqileixing";
		row[1] = yiqileixing;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "yiqixinghao";
		row[1] = yiqixinghao;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "yiqibianhao";
		row[1] = yiqibianhao;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "songjianrenxingming";
		row[1] = songjianrenxingming;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		row = p_dt.NewRow();
		row[0] = "songjianrendianhua";
		row[1] = songjianrendianhua;
		row[2] = "VarChar";
		p_dt.Rows.Add(row);
		// The Id row is added only for an edit, matching the "Id" key column name passed to
		// UpdateInfoModel.
		if (Id != 0)
		{
			row = p_dt.NewRow();
			row[0] = "Id";
			row[1] = Id;
			row[2] = "Integer";
			p_dt.Rows.Add(row);
		}
		if (Id == 0)
		{
			// AddInfoModel's return value becomes Id, which the generation call and the edit link
			// in the message then use.
			Id = bllModel.AddInfoModel("D_U_jinduchaxun", p_dt);
			bllAutoCreate.Create(modelInfoModel, Id);
			D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_jinduchaxun.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_jinduchaxun.aspx'>继续添加信息</a></li>");
		}
		else
		{
			// Receives RowInfo as read in Page_Load, so it sees the values stored before this
			// update runs.
			bllInfoModel.ExistsIntegralAndPoint("D_U_jinduchaxun", RowInfo, 2);
			bllModel.UpdateInfoModel("D_U_jinduchaxun", p_dt, "Id");
			// Runs after the update with Id, so it works on the record just saved.
			bllInfoModel.ContributeHortation("D_U_jinduchaxun", 0, Id);
			bllAutoCreate.Create(modelInfoModel, Id);
			// The back link passes through GetReferrerHref. The edit link carries UrlReferrer
			// URL-encoded and then attribute-encoded, so it survives both the query string and the
			// HTML attribute.
			D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='" + GetReferrerHref(UrlReferrer) + "'>返回信息列表</a> <a href='info/Set_jinduchaxun.aspx?Id=" + Id + "&UrlReferrer=" + System.Web.HttpUtility.HtmlAttributeEncode(D.Common.Function.UrlEncode(UrlReferrer)) + "'>修改信息</a> <a href='info/Set_jinduchaxun.aspx'>继续添加信息</a></li>");
		}
	}

	/// <summary>
	/// Repeats the model permission check at save time, with right 1 for a new record and 2 for an
	/// edit, because Page_Load skips its check on postback.
	/// </summary>
	private void Exists()
	{
		//获取添加/编辑权限
		if (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2)) { D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
	}

	private static string GetReferrerHref(string url)
	{
		if (string.IsNullOrEmpty(url))
		{
			return string.Empty;
		}
		int colon = url.IndexOf(':');
		int delim = url.IndexOfAny(new char[] { '/', '?', '#' });
		// The text before the colon counts as a scheme only when no '/', '?' or '#' comes first;
		// "a/b:c" is therefore treated as relative.
		if (colon >= 0 && (delim < 0 || colon < delim))
		{
			System.Text.StringBuilder scheme = new System.Text.StringBuilder();
			foreach (char c in url.Substring(0, colon))
			{
				if (!char.IsWhiteSpace(c) && !char.IsControl(c))
				{
					scheme.Append(c);
				}
			}
			string s = scheme.ToString();
			if (!s.Equals("http", StringComparison.OrdinalIgnoreCase) && !s.Equals("https", StringComparison.OrdinalIgnoreCase))
			{
				return string.Empty;
			}
		}
		return System.Web.HttpUtility.HtmlAttributeEncode(url);
	}

	/// <summary>
	/// Fills the seven boxes from RowInfo, decoding each stored value; called only on the first
	/// load of an edit, after RowInfo is set.
	/// </summary>
	private void GetShow()
	{

		ObriLin_jiejiandanhao.Text = D.Common.Function.Decode(RowInfo["jiejiandanhao"].ToString());

		ObriLin_songjiandanwei.Text = D.Common.Function.Decode(RowInfo["songjiandanwei"].ToString());

		ObriLin_yiqileixing.Text = D.Common.Function.Decode(RowInfo["yiqileixing"].ToString());

		ObriLin_yiqixinghao.Text = D.Common.Function.Decode(RowInfo["yiqixinghao"].ToString());

		ObriLin_yiqibianhao.Text = D.Common.Function.Decode(RowInfo["yiqibianhao"].ToString());

		ObriLin_songjianrenxingming.Text = D.Common.Function.Decode(RowInfo["songjianrenxingming"].ToString());

		ObriLin_songjianrendianhua.Text = D.Common.Function.Decode(RowInfo["songjianrendianhua"].ToString());

	}
}
