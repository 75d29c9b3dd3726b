/*
 * Returns a single page's click count as a JavaScript document.write statement, so a script tag
 * pointing at this page prints the number where the tag sits.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class common_GetSinglePageClick : System.Web.UI.Page
{
    int Id;

    D.BLL.B_SinglePage bllSinglePage = new D.BLL.B_SinglePage();
    D.Model.M_SinglePage modelSinglePage = new D.Model.M_SinglePage();

    D.BLL.B_Info bllInfo = new D.BLL.B_Info();

    protected void Page_Load(object sender, EventArgs e)
    {
        //获得参数
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { } 
        }
        // A missing or unparsable Id stays 0; when no page is found, the script writes 0.
        modelSinglePage = bllSinglePage.GetModel(Id);
        if (modelSinglePage != null)
        {
            Response.Write("document.write(\"" + modelSinglePage.Click + "\")");
            // Response.End stops the request, so no page markup follows the script text.
            Response.End();
        }
        else
        {
            Response.Write("document.write(\"0\")");
            Response.End(); 
        }
    }
}
