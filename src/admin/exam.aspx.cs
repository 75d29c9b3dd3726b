/*
 * Sets the exam admin page title from the site exam record, then applies the exam-specific login
 * check.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_exam : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_SiteExam bllSiteExam = new B_SiteExam();
    M_SiteExam modelSiteExam = new M_SiteExam();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelSiteExam = bllSiteExam.GetModel();
        Header.Title = modelSiteExam.Name + " 管理后台";
        bllAdmin.CheckExamIsLogin();
    }
}
