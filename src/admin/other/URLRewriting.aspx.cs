/*
 * Lets an administrator edit the URL rewriting configuration file as raw text. First load reads
 * the whole file into the text box. Submit overwrites the file with the box contents and then
 * clears the rewriter cache.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;

/// <summary>
/// URL重写
/// </summary>
public class admin_other_URLRewriting : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

	protected HtmlLink CssName;
	protected Image P_Go;
	protected TextBox txtURLRewriting;
	protected Button ObriLin_Submit;
	protected HtmlForm form1;

	readonly B_Admin bllAdmin = new B_Admin();
	/// <summary>
	/// Resolved when the page object is built, from the application root plus the URLRewriter app
	/// setting.
	/// </summary>
	private string XmlPath = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + System.Configuration.ConfigurationManager.AppSettings["URLRewriter"]);

	readonly B_URLRewriter bllURLRewriter = new B_URLRewriter();


	#region 加载
	protected void Page_Load(object sender, System.EventArgs e) {
		bllAdmin.CheckIsLogin("URLRewriting");
		if(!Page.IsPostBack) {
			CssName.Attributes.Add("href", ("../css/skin/" + D.Common.Function.GetCssName() + "/css.css"));
			P_Go.ImageUrl = "../images/p_go.gif";

			StreamReader sr = new StreamReader(XmlPath, Encoding.GetEncoding("UTF-8"));
			txtURLRewriting.Text = sr.ReadToEnd();
			sr.Close();
			sr.Dispose();
		}
	}
	#endregion

	protected void ObriLin_Submit_Click(object sender, EventArgs e) {
		StreamWriter fileWriter = new StreamWriter(XmlPath, false, Encoding.GetEncoding("UTF-8"));
		fileWriter.Write(txtURLRewriting.Text);
		fileWriter.Flush();
		fileWriter.Close();

		// Called only after the writer is closed, so anything rebuilt from the file sees the new
		// text.
		bllURLRewriter.ClearCache();

		D.Common.Function.AdminMsg(1, "<li>成功修改URL重写配置文件</li><li><a href='other/URLRewriting.aspx'>返回上一页</a></li>");
	}
}
