/*
 * Serves the exam home page for page number P. When page generation is on and the generated index
 * file for the mobile or desktop path exists, it redirects there. Otherwise it writes the HTML
 * from CreateExamDefault directly.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;
using System.IO;

public partial class exam_Default : System.Web.UI.Page
{
    B_SiteExam bllSiteExam = new B_SiteExam();
    M_SiteExam modelSiteExam = new M_SiteExam();
    B_Create bllCreate = new B_Create();

    /// <summary>
    /// Defaults to 1; a non-numeric P leaves it at 1 because the parse error is caught.
    /// </summary>
    private int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch
            {
            }
        }

        modelSiteExam = bllSiteExam.GetModel();

        if (modelSiteExam.IsCreatePage)
        {
            string DefaultFilePath = Param.ApplicationRootPath + "/exam/index." + modelSiteExam.ExpandName;
            if (Function.IsMobile())
            {
                DefaultFilePath = Param.ApplicationRootPath + "/m/exam/index." + modelSiteExam.ExpandName;
            }

            string DefaultPath = Server.MapPath(DefaultFilePath);
            // A missing generated file falls back to live rendering instead of redirecting to a
            // file that does not exist.
            if (!System.IO.File.Exists(DefaultPath))
            {
                Response.Write(bllCreate.CreateExamDefault(string.Empty, modelSiteExam, P, 0,Function.IsMobile()));
            }
            else
            {
                Response.Redirect(DefaultFilePath);
            }
        }
        else
        {
            Response.Write(bllCreate.CreateExamDefault(string.Empty, modelSiteExam, P, 0,Function.IsMobile()));
        }
    }
}
