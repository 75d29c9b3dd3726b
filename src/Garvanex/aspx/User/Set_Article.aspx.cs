using System;
using System.Data;
public class Garvanex_aspx_User_Set_Article_20261210212607543 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	protected System.Web.UI.HtmlControls.HtmlLink CssName;
	protected System.Web.UI.HtmlControls.HtmlHead Head1;
	protected System.Web.UI.WebControls.TextBox FilePicPath;
	protected System.Web.UI.WebControls.Image P_Go;
	protected System.Web.UI.WebControls.Literal LitModelName;
	protected System.Web.UI.WebControls.Literal LitSetName;
	protected System.Web.UI.WebControls.TextBox ObriLin_Title;
	protected System.Web.UI.WebControls.TextBox ObriLin_Author;
	protected System.Web.UI.WebControls.Button Button1;
	protected System.Web.UI.HtmlControls.HtmlForm form1;
	private D.BLL.B_Column bllColumn = new D.BLL.B_Column();
	private D.BLL.B_Model bllModel = new D.BLL.B_Model();
	private D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
	private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
	private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
	private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
	private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
	private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
	private D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
	private D.BLL.B_User bllUser = new D.BLL.B_User();
	private D.Model.M_User modelUser;
	private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
	private int Id;
	private int ColId;
	private int PowerId;
	private DataRow RowInfo;

	protected void Page_Load(object sender, EventArgs e)
	{
		bllUser.CheckIsLogin();
		modelUser = bllUser.GetLoginModel();
		int.TryParse(Request.QueryString["Id"], out Id);
		int.TryParse(Request.QueryString["ColId"], out ColId);
		modelInfoModel = bllInfoModel.GetModel("D_U_Article");
		if (Id != 0)
		{
			RowInfo = bllInfo.GetInfo("D_U_Article", "Id", Id);
			if (RowInfo == null || RowInfo["UserId"].ToString() != modelUser.UserId.ToString())
				D.Common.Function.UserMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
		}
		if (!bllUserGroup.GetInsertPower(12, bllUserGroup.GetModel(modelUser.UserGroupId).InsertPower, Id == 0 ? 1 : 2))
			D.Common.Function.UserMsg(0, "<li>你所在的用户组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
		if (!Page.IsPostBack)
		{
			CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
			P_Go.ImageUrl = "../images/p_go.gif";
			LitModelName.Text = "<a href='infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>" + modelInfoModel.ModelName + "</a>";
			LitSetName.Text = Id == 0 ? "录入信息" : "编辑信息";
			FilePicPath.Text = modelInfoModel.UploadPath + "|" + modelInfoModel.UploadSize;
			if (Id != 0)
				GetShow();
		}
	}

	protected void Button1_Click(object sender, EventArgs e)
	{
		Exists();
		string TitleValue = D.Common.Function.Encode(ObriLin_Title.Text.Trim());
		string AuthorValue = D.Common.Function.Encode(ObriLin_Author.Text.Trim());
		DataTable p_dt = new DataTable();
		p_dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
		p_dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
		p_dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
		DataRow row = null;
		row = p_dt.NewRow(); row[0] = "Title"; row[1] = TitleValue; row[2] = "VarChar"; p_dt.Rows.Add(row);
		row = p_dt.NewRow(); row[0] = "Author"; row[1] = AuthorValue; row[2] = "VarChar"; p_dt.Rows.Add(row);
		row = p_dt.NewRow(); row[0] = "UserId"; row[1] = modelUser.UserId; row[2] = "Integer"; p_dt.Rows.Add(row);
		row = p_dt.NewRow(); row[0] = "UserName"; row[1] = modelUser.UserName; row[2] = "VarChar"; p_dt.Rows.Add(row);
		if (Id == 0)
		{
			Id = bllModel.AddInfoModel("D_U_Article", p_dt);
			D.Common.Function.UserMsg(1, "<li>成功添加信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_Article.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_Article.aspx'>继续添加信息</a></li>");
		}
		else
		{
			row = p_dt.NewRow(); row[0] = "Id"; row[1] = Id; row[2] = "Integer"; p_dt.Rows.Add(row);
			bllModel.UpdateInfoModel("D_U_Article", p_dt, "Id");
			D.Common.Function.UserMsg(1, "<li>成功修改信息</li><li><a href='info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "'>返回信息列表</a> <a href='info/Set_Article.aspx?Id=" + Id + "'>修改信息</a> <a href='info/Set_Article.aspx'>继续添加信息</a></li>");
		}
	}

	private void Exists()
	{
		if (ObriLin_Title.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请填写标题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
	}

	private void GetShow()
	{
		ObriLin_Title.Text = D.Common.Function.Decode(RowInfo["Title"].ToString());
		ObriLin_Author.Text = D.Common.Function.Decode(RowInfo["Author"].ToString());
	}
}
