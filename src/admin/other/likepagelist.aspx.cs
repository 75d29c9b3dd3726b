/*
 * Lists saved like-page records one page at a time with an AspNetPager and handles the delete and
 * copy commands from the repeater rows. The page number comes from the p query value and defaults
 * to 1. Each command rebinds that same page afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;
using Wuqi.Webdiyer;

/// <summary>
/// 收藏列表
/// </summary>
public class admin_other_likepagelist : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

	protected HtmlLink CssName;
	protected Image P_Go;
	protected ScriptManager ScriptManager1;
	protected Repeater RepLikePage;
	protected AspNetPager Pager;
	protected UpdatePanel UpdatePanel1;
	protected HtmlForm form1;

	readonly B_Admin bllAdmin = new B_Admin();
	protected int P = 1;
	readonly D.Common.Pager page = new D.Common.Pager();
	readonly B_LikePage bllLikePage = new B_LikePage();

	readonly B_InfoModel bllInfoModel = new B_InfoModel();
	private M_InfoModel modelInfoModel = new M_InfoModel();
	readonly B_Column bllColumn = new B_Column();
	private M_Column modelColumn = new M_Column();


	#region 加载
	protected void Page_Load(object sender, System.EventArgs e) {
		bllAdmin.CheckIsLogin();
		if(!string.IsNullOrEmpty(Request.QueryString["p"])){
			try{
				P = int.Parse(Request.QueryString["p"]);
			}catch{}
		}
		if(!Page.IsPostBack) {
			CssName.Attributes.Add("href", ("../css/skin/" + D.Common.Function.GetCssName() + "/css.css"));
			P_Go.ImageUrl = "../images/p_go.gif";
			#region 绑定数据
			LikePageBind();
			#endregion
		}
	}
	#endregion

	private void LikePageBind() {
		//获取满足条件的记录
		string strWhere = "";

		// The condition string is empty. The paging object is then pointed at D_LikePage, ordered
		// by Id descending, and given the pager's size and the current page.
		DataTable dt = page.GetWhereTable(strWhere);
		page.tableName = "D_LikePage";
		page.Id = "Id";
		page.strOrder = "Id desc";
		page.pageSize = Pager.PageSize;
		page.pageIndex = P;
		RepLikePage.DataSource = page.GetPage(dt);
		RepLikePage.DataBind();
		Pager.RecordCount = page.RecordCount(dt);
		Pager.CurrentPageIndex = P;
		// PageCount is read after RecordCount is set, so it reflects this query. For example, 48
		// records at 10 per page on page 2 shows page 2 of 5.
		Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
	}

	protected void RepLikePage_ItemCommand(object sender, System.Web.UI.WebControls.RepeaterCommandEventArgs e) {
		int Id = int.Parse(e.CommandArgument.ToString());
		// A null command name is treated as empty, and names are matched case-insensitively.
		// Unknown names fall through to the rebind.
		switch((e.CommandName ?? string.Empty).ToLower()) {
			case "del":
				bllLikePage.Delete(Id);
				break;
			case "copy":
				bllLikePage.Copy(Id);
				break;
		}
		LikePageBind();
	}
	public string GetModelName(string ModelId) {
		modelInfoModel = bllInfoModel.GetModel(int.Parse(ModelId));
		if(modelInfoModel != null) return modelInfoModel.ModelName;
		return string.Empty;
	}
	/// <summary>
	/// Unlike GetModelName, any failure here, including a non-numeric Id, yields an empty string.
	/// </summary>
	public string GetColumnName(string ColId) {
		try{
		modelColumn = bllColumn.GetModel(int.Parse(ColId));
		if(modelColumn != null) return modelColumn.CnName;
		return string.Empty;
		}catch{return string.Empty;}
	}
}
