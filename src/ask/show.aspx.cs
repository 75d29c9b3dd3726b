/*
 * Shows a single question. It reads Id from the query string, loads the site settings and the
 * question, and calls Function.UserMsg with a message when the question is missing or its Auditing
 * value is 0. It then adds 1 to the question's Click column in D_Ask_Question and writes the
 * string built by CreateAskInfo, with the mobile flag, to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL.Ask;
using D.Model.Ask;
using D.BLL;
using D.Common;
using D.Model;

public partial class ask_show : System.Web.UI.Page
{
    private int Id;
    private D.BLL.Ask.B_Class bllClass = new D.BLL.Ask.B_Class();
    private D.Model.Ask.M_Class modelClass = new D.Model.Ask.M_Class();
    private B_Create bllCreate = new B_Create();
    private D.Model.Ask.M_Site modelSite = new D.Model.Ask.M_Site();
    private D.BLL.Ask.B_Site bllSite = new D.BLL.Ask.B_Site();
    private B_Question bllQuestion = new B_Question();
    private D.Model.Ask.M_Question modelQuestion = new D.Model.Ask.M_Question();
    private B_Info bllInfo = new B_Info();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A non-numeric or overflowing Id is swallowed by the empty catch and leaves Id at
                // 0.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        modelSite = bllSite.GetModel();
        modelQuestion = bllQuestion.GetModel(Id);
        if (modelQuestion == null)
            Function.UserMsg(0, "<li>指定内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (modelQuestion.Auditing == 0)
            Function.UserMsg(0, "<li>指定内容未审核</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Runs on every request that reaches this line, so repeated views of the same question
        // each raise Click by 1.
        bllInfo.UpdateNum("D_Ask_Question", "Id", Id, "Click", 1);
        Response.Write(bllCreate.CreateAskInfo(modelSite, modelQuestion, Function.IsMobile()));
    }
}
