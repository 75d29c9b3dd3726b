/*
 * Serves the transition page for an exam paper on first load only, using the ItemId from the query
 * string. The paper model is fetched through B_ExamPaper. When IsCreateTransition is set, the
 * paper's data row gives B_Create the static page URL, and a file existing at that mapped path is
 * redirected to. A missing file, or a paper without that flag, instead gets HTML from
 * B_Garvanex.CreateTransitionPage written into the response. If no paper is found, a user message
 * with a back link is shown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.IO;

public partial class exam_transitionpage : System.Web.UI.Page
{
    private D.Exam.BLL.B_ExamPaper bllExamPaper = new D.Exam.BLL.B_ExamPaper();
    private D.Exam.Model.M_ExamPaper modelExamPaper = new D.Exam.Model.M_ExamPaper();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.Exam.BLL.B_Garvanex bllGarvanex = new D.Exam.BLL.B_Garvanex();

    private int ItemId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (!String.IsNullOrEmpty(Request.QueryString["ItemId"]))
            {
                try
                {
                    // A missing or non-integer ItemId leaves the value at 0, and 0 is passed to
                    // GetModel like any other id.
                    ItemId = int.Parse(Request.QueryString["ItemId"]);
                }
                catch { }
            }

            modelExamPaper = bllExamPaper.GetModel(ItemId);
            if (modelExamPaper != null)
            {
                if (modelExamPaper.IsCreateTransition)
                {
                    DataRow row = bllExamPaper.GetRowExamPaper(ItemId);
                    string url = bllCreate.GetExamTransitionUrl(row, D.Common.Function.IsMobile());

                    string phypath = Server.MapPath(url);
                    if (!File.Exists(phypath))
                    {
                        Response.Write(bllGarvanex.CreateTransitionPage(modelExamPaper, D.Common.Function.IsMobile(), false));
                    }
                    else
                    {
                        Response.Redirect(url);
                    }
                }
                else
                {
                    Response.Write(bllGarvanex.CreateTransitionPage(modelExamPaper, D.Common.Function.IsMobile(), false));
                }
            }
            else
            {
                D.Common.Function.UserMsg(0, "<li>该试卷不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
    }
}
