/*
 * Shows one submitted exam paper to an admin who holds the ExamPingFen permission in the exam
 * area. The result is looked up by the Id query value. Its item name and rendered paper HTML fill
 * the page, and the referring address is kept in URL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Exam.BLL;
using D.Exam.Model;

public partial class admin_exam_showresult : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Result bllResult = new B_Result();
    M_Result modelResult = new M_Result();
    B_Garvanex bllGarvanex = new B_Garvanex();
    int Id;
    protected string URL = string.Empty;
    #region 系统常规
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamPingFen", "exam");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or non-numeric Id leaves 0, which is then looked up like any other Id.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        modelResult = bllResult.GetModel(Id);
        if (modelResult == null) D.Common.Function.AdminExamMsg(0, "<li>该考试试卷不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // URL is empty when the browser sends no referrer.
        URL = Request.UrlReferrer == null ? string.Empty : Request.UrlReferrer.ToString();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            CssName2.Attributes.Add("href", "../../user/css/exam.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            LitItemName.Text = modelResult.ItemName;
            // The paper HTML is produced by B_Garvanex from the whole result model.
            LitHtml.Text = bllGarvanex.GetThemePaperHtml(modelResult);
        }
    }
}
