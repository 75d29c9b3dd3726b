/*
 * Renders a question-category page. It reads Id, p and i from the query string, then loads the
 * site settings and the category record for Id. It picks one of the category's templates by i and
 * writes the string that B_Create.CreateAskClass builds from the template, category, page number
 * and mobile flag straight to the response. Query values that are missing or fail to parse keep
 * their field defaults.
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

public partial class ask_class : System.Web.UI.Page
{
    /// <summary>
    /// Page number handed to the generator; it stays 1 when p is absent or not an integer.
    /// </summary>
    private int p = 1;
    private int Id;
    private D.BLL.Ask.B_Class bllClass = new D.BLL.Ask.B_Class();
    private D.Model.Ask.M_Class modelClass = new D.Model.Ask.M_Class();
    private B_Create bllCreate = new B_Create();
    private D.Model.Ask.M_Site modelSite = new D.Model.Ask.M_Site();
    private D.BLL.Ask.B_Site bllSite = new D.BLL.Ask.B_Site();

    /// <summary>
    /// Template selector from the query string. 0 (also the default) picks Template, and 1 to 5
    /// pick Template1 to Template5.
    /// </summary>
    private int i;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // int.Parse throws on non-numeric or overflowing text, and the empty catch
                // swallows that. For example, Id=abc leaves Id at 0, so category 0 is requested.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                p = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["i"]))
        {
            try
            {
                i = int.Parse(Request.QueryString["i"]);
            }
            catch { }
        }
        modelSite = bllSite.GetModel();
        modelClass = bllClass.GetModel(Id);
        if (modelClass == null)
            Function.UserMsg(0, "<li>指定分类不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string Template = string.Empty;
        // An i outside 0 to 5, such as i=7 or i=-1, matches no case and leaves Template as the
        // empty string.
        switch (i)
        {
            case 0:
                Template = modelClass.Template;
                break;
            case 1:
                Template = modelClass.Template1;
                break;
            case 2:
                Template = modelClass.Template2;
                break;
            case 3:
                Template = modelClass.Template3;
                break;
            case 4:
                Template = modelClass.Template4;
                break;
            case 5:
                Template = modelClass.Template5;
                break;
        }

        Response.Write(bllCreate.CreateAskClass(Template, modelClass, p, Function.IsMobile()));
    }
}
