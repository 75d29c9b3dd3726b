/*
 * Admin page that shows the name of one label as a small HTML document, after a login check. The
 * Id and TypeId query values choose which label to show and which store to read it from. The page
 * is built in a StringBuilder and passed through two template calls on bllCreate. Only the result
 * of the second call is written to the response.
 */
using System;
using System.Text;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;

/// <summary>
/// 说明：浏览标签类
/// </summary>
public class admin_label_BrowseLabel : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile)(this.Context.Profile)); }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    B_Admin bllAdmin = new B_Admin();
    B_Label bllLabel = new B_Label();
    M_Label modelLabel = new M_Label();
    /// <summary>
    /// Defaults to 1, so a missing or non-numeric TypeId reads from B_Label; any other number reads
    /// from B_VSLabel.
    /// </summary>
    int TypeId = 1;
    B_Create bllCreate = new B_Create();
    B_VSLabel bllVSLabel = new B_VSLabel();
    M_VSLabel modelVSLabel = new M_VSLabel();
    /// <summary>
    /// Stays 0 when the Id query value is absent or fails to parse, because the parse exception is
    /// swallowed; GetModel is then still called with 0.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any query value is read or any label is loaded.
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["TypeId"]))
        {
            try
            {
                TypeId = int.Parse(Request.QueryString["TypeId"]);
            }
            catch { }
        }
        StringBuilder strHtml = new StringBuilder();
        strHtml.AppendLine("<html>");
        strHtml.AppendLine("<head>");
        strHtml.AppendLine("<style type=\"text/css\">");
        strHtml.AppendLine("body");
        strHtml.AppendLine("{");
        strHtml.AppendLine("font-family: Verdana;");
        strHtml.AppendLine("font-size: 12px;");
        strHtml.AppendLine("margin: 0px 0px 0px 0px;");
        strHtml.AppendLine("}");
        strHtml.AppendLine("tr");
        strHtml.AppendLine("{");
        strHtml.AppendLine("    font-family: Verdana;");
        strHtml.AppendLine("    font-size: 12px;");
        strHtml.AppendLine("}");
        strHtml.AppendLine("td");
        strHtml.AppendLine("{");
        strHtml.AppendLine("    font-family: Verdana;");
        strHtml.AppendLine("   font-size: 12px;");
        strHtml.AppendLine("}");
        strHtml.AppendLine("A");
        strHtml.AppendLine("{");
        strHtml.AppendLine("    color: #06A;");
        strHtml.AppendLine("    text-decoration: none;");
        strHtml.AppendLine(" }");
        strHtml.AppendLine("A:hover");
        strHtml.AppendLine("{");
        strHtml.AppendLine("    color: #039;");
        strHtml.AppendLine("    text-decoration: underline;");
        strHtml.AppendLine("}");
        strHtml.AppendLine("</style");
        strHtml.AppendLine("</head>");
        strHtml.AppendLine("<body>");
        // Only the exact value 1 selects the ordinary label store. For example, TypeId=2 or
        // TypeId=0 both go to the B_VSLabel branch.
        if (TypeId == 1)
        {
            modelLabel = bllLabel.GetModel(Id);
            // A null model puts an error message in the body instead of a name, so the page is
            // still written out in full.
            if (modelLabel == null)
                strHtml.AppendLine("标签参数错误");
            else
                strHtml.AppendLine(modelLabel.Name);
        }
        else
        {
            modelVSLabel = bllVSLabel.GetModel(Id);
            if (modelVSLabel == null)
                strHtml.AppendLine("标签参数错误");
            else
                strHtml.AppendLine(modelVSLabel.Name);
        }
        strHtml.AppendLine("</body>");
        strHtml.AppendLine("</html>");
        // Order matters: the raw HTML goes to GetTemplateSystemJS first, and that output is fed to
        // GetTemplateContent.
        string hfs = bllCreate.GetTemplateSystemJS(strHtml.ToString());
        Response.Write(bllCreate.GetTemplateContent(hfs));
        
    }
}
