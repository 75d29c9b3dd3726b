/*
 * Serves an exam class page for the class Id and page number P taken from the query string. The
 * class model comes from B_ExamClass. When the class is marked IsCreate, the request is redirected
 * to its generated file if that file exists on disk. If the file is missing, or the class is not
 * marked IsCreate, HTML built by B_Create.CreateExamClass is written straight into the response.
 * The IsMobile flag selects both the URL and the output variant.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.SessionState;

public partial class exam_Class : System.Web.UI.Page
{
    private D.BLL.B_ExamClass bllExamClass = new D.BLL.B_ExamClass();
    private D.Model.M_ExamClass modelExamClass = new D.Model.M_ExamClass(); //试卷分类Model 
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    /// <summary>
    /// P and Id keep their defaults of 1 and 0 when the query value is absent or fails int.Parse,
    /// so Id=abc leaves Id at 0 and that id is then looked up.
    /// </summary>
    private int P = 1, Id = 0;

    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //取得试卷分类编号
        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        modelExamClass = bllExamClass.GetModel(Id);
        if (modelExamClass == null)
        {
            D.Common.Function.UserMsg(0, "<li>指定分类不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        if (modelExamClass.IsCreate)
        {
            string path = bllCreate.GetExamClassUrl(modelExamClass, D.Common.Function.IsMobile());
            string phypath = Server.MapPath(path);
            if (!File.Exists(phypath))
            {
                Response.Write(bllCreate.CreateExamClass(String.Empty, modelExamClass, P, 0, D.Common.Function.IsMobile()));
            }
            else
            {
                Response.Redirect(path); return;
            }
        }
        else
        {
            Response.Write(bllCreate.CreateExamClass(String.Empty, modelExamClass, P, 0, D.Common.Function.IsMobile()));
        }
    }
}
