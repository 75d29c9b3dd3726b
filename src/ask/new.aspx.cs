/*
 * Loads the site settings and writes the string that B_Create.CreateAskNewHtml builds from them
 * directly to the response; the page reads no query-string input.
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

public partial class ask_new : System.Web.UI.Page
{
    private B_Create bllCreate = new B_Create();
    private D.BLL.Ask.B_Site bllSite = new D.BLL.Ask.B_Site();
    private D.Model.Ask.M_Site modelSite = new D.Model.Ask.M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelSite = bllSite.GetModel();
        Response.Write(bllCreate.CreateAskNewHtml(modelSite));
    }
}
