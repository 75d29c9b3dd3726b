/*
 * Shows, in a text box, the HTML list text that the theme-style logic builds for one paper item
 * chosen by the ItemId query value. The page is marked not to be stored by caches, requires an
 * admin login, and fills the box only on the first load; a missing or invalid ItemId leaves it 0
 * and is passed through as is.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Exam.BLL;

public partial class admin_exam_html : System.Web.UI.Page
{
    #region 初始化变量
    private B_Admin bllAdmin = new B_Admin();


    private B_ExamPaper bllExamPaper = new B_ExamPaper();
    private B_PaperItem bllExamPaperItem = new B_PaperItem();
    private B_ThemeStyle bllThemeStyle = new B_ThemeStyle();
    private int ItemId;
    #endregion

    #region Load方法
    protected void Page_Load(object sender, EventArgs e)
    {
        // No-store keeps browsers and proxies from keeping a copy, so each visit regenerates the
        // HTML.
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch
            {
            }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            txtHtml.Text = bllThemeStyle.GetHtmlList(ItemId);
        }
    }
    #endregion
}
