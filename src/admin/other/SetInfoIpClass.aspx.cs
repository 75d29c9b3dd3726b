/*
 * Adds or edits an IP filter category with a name, an order value and a type taken from a
 * drop-down. Page_Load reads the Id query value and, on first load with a nonzero Id, fills the
 * form through GetShow. Button1_Click validates with Exists, then calls Add when Id is zero or
 * Update with that Id otherwise. It reports the result with links that carry the Id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;

/// <summary>
/// 添加IP过滤分类
/// </summary>
public class admin_other_SetInfoIpClass : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
	/// <summary>
	/// This stays zero, meaning add mode, when the query value is missing or is not an integer.
	/// </summary>
	private int Id = 0;

	protected HtmlLink CssName;
	protected Image P_Go;
	protected TextBox txtName;
	protected DropDownList DropClassId;
	protected TextBox txtOrderId;
	protected Button Button1;
	protected HtmlForm form1;

	readonly B_Admin bllAdmin = new B_Admin();
	readonly B_InfoIpClass bllInfoIpClass = new B_InfoIpClass();
	private M_InfoIpClass modelInfoClass = new M_InfoIpClass();

	#region 加载
	protected void Page_Load(object sender, System.EventArgs e) {
		bllAdmin.CheckIsLogin();

		if(!string.IsNullOrEmpty(Request.QueryString["Id"])) {
			try {
				Id = int.Parse(Request.QueryString["Id"]);
			}catch{}
		}
		if(!Page.IsPostBack) {			
			CssName.Attributes.Add("href", ("../css/skin/" + D.Common.Function.GetCssName() + "/css.css"));
			P_Go.ImageUrl = "../images/p_go.gif";
			if(Id != 0)
				GetShow();//读取已有的数据
		}
	}
	#endregion

	protected void Button1_Click(object sender, System.EventArgs e) {
		Exists();
		// The name is stored as typed. Trimming only applies to the emptiness check in Exists.
		modelInfoClass.Name = txtName.Text;
		// int.Parse accepts surrounding spaces by default, which matches the trimmed TryParse
		// check in Exists, so " 5 " becomes 5.
		modelInfoClass.OrderId = int.Parse(txtOrderId.Text);
		modelInfoClass.Type = int.Parse(DropClassId.SelectedValue);
		modelInfoClass.AddTime = System.DateTime.Now;
		modelInfoClass.UpdateTime = System.DateTime.Now;
		if(Id == 0) {
			Id=bllInfoIpClass.Add(modelInfoClass);
			D.Common.Function.AdminMsg(1, "<li>成功添加分类</li><li><a href='other/InfoIpClassList.aspx'>返回列表</a> <a href='other/SetInfoIpClass.aspx'>继续添加</a> <a href='other/SetInfoIpClass.aspx?Id="+Id+"'>修改信息</a></li>");
		}else{
			modelInfoClass.Id=Id;
			bllInfoIpClass.Update(modelInfoClass);
			D.Common.Function.AdminMsg(1, "<li>成功修改分类</li><li><a href='other/InfoIpClassList.aspx'>返回列表</a> <a href='other/SetInfoIpClass.aspx'>继续添加</a> <a href='other/SetInfoIpClass.aspx?Id="+Id+"'>修改信息</a></li>");
		}
	}

	#region Exists检测是否存在
	/// <summary>
	/// Exists检测是否存在
	/// </summary>
	private void Exists() {
		if(txtName.Text.Trim().Length == 0)
			D.Common.Function.AdminMsg(0, "<li>请输入名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
		int orderId;
		if(!int.TryParse(txtOrderId.Text.Trim(), out orderId))
			D.Common.Function.AdminMsg(0, "<li>请输入排序</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
	}
	#endregion

	#region GetShow读取已有的数据
	private void GetShow() {
		modelInfoClass = bllInfoIpClass.GetModel(Id);
		txtName.Text = modelInfoClass.Name;
		txtOrderId.Text = modelInfoClass.OrderId.ToString();
		// Type.ToString() must match one of the drop-down's item values.
		DropClassId.SelectedValue = modelInfoClass.Type.ToString();
	}
	#endregion
}
