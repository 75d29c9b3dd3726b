/*
 * Configures which pages are generated automatically for each information model. BindModel binds
 * every model to the repeater, and ItemDataBound fills each row's two checkbox lists with that
 * model's columns. GetShow must run after this, because it walks the created rows and ticks boxes
 * from the stored settings. Button1_Click turns each repeater row into a DataTable row and writes
 * the table to D.AutoCreate.config as XML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.BLL;
using D.Common;

/// <summary>
/// 自动生成
/// </summary>
public class admin_other_addinfoautocreate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

	protected HtmlLink CssName;
	protected Image P_Go;
	protected Repeater RepModel;
	protected Button Button1;
	protected HtmlForm form1;

	readonly B_Admin bllAdmin = new B_Admin();
	readonly B_InfoModel bllInfoModel = new B_InfoModel();
	readonly B_AutoCreate bllAutoCreate = new B_AutoCreate();


	protected void Page_Load(object sender, System.EventArgs e) {
		bllAdmin.CheckIsLogin();
		if(!Page.IsPostBack) {
			CssName.Attributes.Add("href", ("../css/skin/" + D.Common.Function.GetCssName() + "/css.css"));
			P_Go.ImageUrl = "../images/p_go.gif";

			BindModel();//--绑定所有模型
			GetShow();
		}
	}

	#region 绑定所有模型
	private void BindModel() {
		RepModel.DataSource = bllInfoModel.GetAll();
		RepModel.DataBind();
	}
	#endregion

	protected void Button1_Click(object sender, System.EventArgs e) {
		// The table name becomes the element name of each row in the written XML, and the column
		// names become its child elements.
		DataTable dt = new DataTable("AutoCreate");
		dt.Columns.Add(new DataColumn("ModelId", typeof(int)));
		dt.Columns.Add(new DataColumn("IndexPage", typeof(string)));
		dt.Columns.Add(new DataColumn("ModelPage", typeof(string)));
		dt.Columns.Add(new DataColumn("ColumnPage", typeof(string)));
		dt.Columns.Add(new DataColumn("ModelInfo", typeof(string)));
		dt.Columns.Add(new DataColumn("ColumnInfo", typeof(string)));
		dt.Columns.Add(new DataColumn("SinglePage", typeof(string)));

		DataRow dr = null;
		// There is one DataTable row per repeater row, in repeater order. Controls are found by
		// ID, so the IDs in the item template must match these names.
		for(int i = 0; i < RepModel.Items.Count; i++) {

			dr = dt.NewRow();
			dr[0] = ((HiddenField)RepModel.Items[i].FindControl("ModelId")).Value;
			// Checkbox states are stored as the strings "True" or "False".
			dr[1] = ((CheckBox)RepModel.Items[i].FindControl("CheckIndexPage")).Checked.ToString();
			dr[2] = ((CheckBox)RepModel.Items[i].FindControl("CheckModelPage")).Checked.ToString();

			//自动生成频道页操作
			string GetColumnIdPage = string.Empty;
			CheckBoxList ChkColumnPage = (CheckBoxList)RepModel.Items[i].FindControl("CheckColumn");
			//读出复选框中选中的值
			for(int j = 0; j < ChkColumnPage.Items.Count; j++) {
				if(ChkColumnPage.Items[j].Selected) {
					GetColumnIdPage = GetColumnIdPage + ChkColumnPage.Items[j].Value + ",";
				}
			}
			// Selected column values are joined with commas and the trailing comma is dropped.
			// Ticking title and author gives "title,author", and ticking none gives an empty
			// string.
			if(GetColumnIdPage.EndsWith(",")) GetColumnIdPage = GetColumnIdPage.Substring(0, (GetColumnIdPage.Length - 1));
			dr[3] = GetColumnIdPage;
			dr[4] = ((CheckBox)RepModel.Items[i].FindControl("CheckModelInfo")).Checked.ToString();

			//自动生成信息页操作
			string GetColumnIdInfo = string.Empty;
			CheckBoxList ChkColumnInfo = (CheckBoxList)RepModel.Items[i].FindControl("CheckColumnInfo");
			//读出复选框中选中的值
			for(int j = 0; j < ChkColumnInfo.Items.Count; j++) {
				if(ChkColumnInfo.Items[j].Selected) {
					GetColumnIdInfo = GetColumnIdInfo + ChkColumnInfo.Items[j].Value + ",";
				}
			}
			if(GetColumnIdInfo.EndsWith(",")) GetColumnIdInfo = GetColumnIdInfo.Substring(0, (GetColumnIdInfo.Length - 1));
			dr[5] = GetColumnIdInfo;
			dr[6] = ((TextBox)RepModel.Items[i].FindControl("txtSinglePageId")).Text;
			dt.Rows.Add(dr);
		}

		string XmlPath = System.Web.HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/" + Param.ConfDir + "/D.AutoCreate.config");
		// WriteXml replaces the file's contents with the rows built above, one per repeater row.
		dt.WriteXml(XmlPath);
		dt.Clear();
		dt.Dispose();
		D.Common.Function.AdminMsg(1, "<li>成功设置自动生成</li><li><a href='other/addinfoautocreate.aspx'>返回上一页</a></li>");
	}

	protected void RepMode_ItemDataBound(object sender, RepeaterItemEventArgs e) {
		// Only data items carry a DataItem, so header, footer and separator rows are skipped. The
		// cast to DataRowView means GetAll has to return table-backed data that has a TableName
		// column.
		if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {  //通过判断列表项的类型，实现格式化 
			DataRow row = ((DataRowView)e.Item.DataItem).Row;
			//绑定栏目

			CheckBoxList ChkColumnPage = (CheckBoxList)e.Item.FindControl("CheckColumn");
			CheckBoxList ChkColumnInfo = (CheckBoxList)e.Item.FindControl("CheckColumnInfo");

			DataTable dt = bllInfoModel.GetModelUseColumnField(row["TableName"].ToString());

			if(dt.Rows.Count > 0) {
				for(int i = 0; i < dt.Rows.Count; i++) {
					// Both lists get identical items that show Alias and hold Name as the value.
					// That value is what Button1_Click saves and what GetShow looks up.
					ChkColumnPage.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
					ChkColumnInfo.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString()));
				}
			}
		}
	}

	private void GetShow() {
		int ModelId = 0;
		//遍历所有Repeater内容
		for(int i = 0; i < RepModel.Items.Count; i++) {
			// The hidden field's value must be an integer model Id, or int.Parse throws.
			ModelId = int.Parse(((HiddenField)RepModel.Items[i].FindControl("ModelId")).Value);
			((CheckBox)RepModel.Items[i].FindControl("CheckIndexPage")).Checked = bllAutoCreate.IndexPage(ModelId);
			((CheckBox)RepModel.Items[i].FindControl("CheckModelPage")).Checked = bllAutoCreate.ModelPage(ModelId);
			CheckBoxList ChkColumnPage = (CheckBoxList)RepModel.Items[i].FindControl("CheckColumn");//频道
			for(int j = 0; j < ChkColumnPage.Items.Count; j++) {
				// Each column is ticked by asking the stored settings about this model and the
				// column's Name value.
				ChkColumnPage.Items[j].Selected = bllAutoCreate.ColumnPage(ModelId, ChkColumnPage.Items[j].Value);
			}

			((CheckBox)RepModel.Items[i].FindControl("CheckModelInfo")).Checked = bllAutoCreate.ModelInfo(ModelId);
			CheckBoxList ChkColumnInfo = (CheckBoxList)RepModel.Items[i].FindControl("CheckColumnInfo");//频道信息页
			for(int j = 0; j < ChkColumnInfo.Items.Count; j++) {
				ChkColumnInfo.Items[j].Selected = bllAutoCreate.ColumnInfo(ModelId, ChkColumnInfo.Items[j].Value);
			}
			((TextBox)RepModel.Items[i].FindControl("txtSinglePageId")).Text = bllAutoCreate.SinglePage(ModelId);
		}
	}
}
