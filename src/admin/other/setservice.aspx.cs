/*
 * Shows and saves the customer service contact settings. These are six qq number and name pairs,
 * an email and its name, three phone numbers, a fax, and the selected style name. On first load,
 * GetShow copies the first row returned by readXml into the controls. Button1_Click passes the
 * trimmed values to saveXml.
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
/// 客服中心设置
/// </summary>
public class admin_other_setService : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

	protected HtmlLink CssName;
	protected Image P_Go;
	protected DropDownList DropName;
	protected TextBox TextBox1;
	protected Image Image1;
	protected TextBox txtqqyi;
	protected TextBox txtqqyiname;
	protected TextBox txtqqer;
	protected TextBox txtqqername;
	protected TextBox txtqqsan;
	protected TextBox txtqqsanname;
	protected TextBox txtqqsi;
	protected TextBox txtqqsiname;
	protected TextBox txtqqwu;
	protected TextBox txtqqwuname;
	protected TextBox txtqqliu;
	protected TextBox txtqqliuname;
	protected TextBox txtemail;
	protected TextBox txtemailname;
	protected TextBox txttelyi;
	protected TextBox txtteler;
	protected TextBox txttelsan;
	protected TextBox txtfax;
	protected Button Button1;
	protected HtmlForm form1;

	readonly B_Admin bllAdmin = new B_Admin();
	readonly B_Service bllService = new B_Service();
	#region 加载
	protected void Page_Load(object sender, System.EventArgs e) {
		bllAdmin.CheckIsLogin();
		if(!Page.IsPostBack) {
			CssName.Attributes.Add("href", ("../css/skin/" + D.Common.Function.GetCssName() + "/css.css"));
			P_Go.ImageUrl = "../images/p_go.gif";
			GetShow();
		}
	}
	#endregion

	protected void Button1_Click(object sender, System.EventArgs e) {
		string name = DropName.SelectedValue;
		string qqyi = txtqqyi.Text.Trim();
		string qqyiname = txtqqyiname.Text.Trim();
		string qqer = txtqqer.Text.Trim();
		string qqername = txtqqername.Text.Trim();
		string qqsan = txtqqsan.Text.Trim();
		string qqsanname = txtqqsanname.Text.Trim();
		string qqsi = txtqqsi.Text.Trim();
		string qqsiname = txtqqsiname.Text.Trim();
		string qqwu = txtqqwu.Text.Trim();
		string qqwuname = txtqqwuname.Text.Trim();
		string qqliu = txtqqliu.Text.Trim();
		string qqliuname = txtqqliuname.Text.Trim();
		string email = txtemail.Text.Trim();
		string emailname = txtemailname.Text.Trim();
		string telyi = txttelyi.Text.Trim();
		string teler = txtteler.Text.Trim();
		string telsan = txttelsan.Text.Trim();
		string fax = txtfax.Text.Trim();

		// saveXml takes its 19 values by position. This order (name, the six qq pairs, email and
		// its name, three phones, fax) must match its parameter list.
		bllService.saveXml(name, qqyi, qqyiname, qqer, qqername, qqsan, qqsanname, qqsi, qqsiname, qqwu, qqwuname, qqliu, qqliuname, email, emailname, telyi, teler, telsan, fax);

		D.Common.Function.AdminMsg(1, "<li>成功设置客服中心</li><li><a href='other/setservice.aspx'>返回客服中心</a></li>");
	}

	/// <summary>
	/// Requires readXml to return at least one row containing every column read below. Only row 0
	/// is used.
	/// </summary>
	private void GetShow() {
		DataTable dt = new System.Data.DataTable();
		dt = bllService.readXml();
		//管理的服务
		DropName.SelectedValue = dt.Rows[0]["name"].ToString();
		// TextBox1 shows the name read here, but its text is not passed to saveXml.
		TextBox1.Text = dt.Rows[0]["name"].ToString();
		// Previews the chosen style's first icon. A name of blue gives
		// <root>/images/service/blue/qq_1.gif.
		Image1.ImageUrl = Param.ApplicationRootPath + "/images/service/" + dt.Rows[0]["name"].ToString() + "/qq_1.gif";
		//qq
		txtqqyi.Text = dt.Rows[0]["qqyi"].ToString();
		txtqqyiname.Text = dt.Rows[0]["qqyiname"].ToString();
		txtqqer.Text = dt.Rows[0]["qqer"].ToString();
		txtqqername.Text = dt.Rows[0]["qqername"].ToString();
		txtqqsan.Text = dt.Rows[0]["qqsan"].ToString();
		txtqqsanname.Text = dt.Rows[0]["qqsanname"].ToString();
		txtqqsi.Text = dt.Rows[0]["qqsi"].ToString();
		txtqqsiname.Text = dt.Rows[0]["qqsiname"].ToString();
		txtqqwu.Text = dt.Rows[0]["qqwu"].ToString();
		txtqqwuname.Text = dt.Rows[0]["qqwuname"].ToString();
		txtqqliu.Text = dt.Rows[0]["qqliu"].ToString();
		txtqqliuname.Text = dt.Rows[0]["qqliuname"].ToString();
		//email
		txtemail.Text = dt.Rows[0]["email"].ToString();
		txtemailname.Text = dt.Rows[0]["emailname"].ToString();
		//电话
		txttelyi.Text = dt.Rows[0]["telyi"].ToString();
		txtteler.Text = dt.Rows[0]["teler"].ToString();
		txttelsan.Text = dt.Rows[0]["telsan"].ToString();
		//传真
		txtfax.Text = dt.Rows[0]["fax"].ToString();

	}


}
