/*
 * Serves the home page. In generated mode it redirects to the static index file when that file
 * exists and renders the page dynamically when it does not; in dynamic mode it always renders the
 * page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

public partial class _Default : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    B_Site bllSite = new B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        modelSite = bllSite.GetModel();
        //如果是生成模式的话
       if (modelSite.IsHtml)
            {  
                // The index URL can depend on whether the visitor is on a mobile device.
                string Url = bllCreate.GetIndexUrl(Function.IsMobile());
                // The site domain is replaced with the application root so MapPath receives a
                // local path.
                string Mappath = Server.MapPath(Url.Replace(modelSite.Domain, Param.ApplicationRootPath));               
                if (!System.IO.File.Exists(Mappath))
                {
                    // This path only writes the rendered page and does not save the missing file.
                    Response.Write(bllCreate.CreateIndexPage(null, false, Function.IsMobile(), false));
                }
                else
                {
                    Response.Redirect(Url);
                }
            }
       else //动态模式
       {
           Response.Write(bllCreate.CreateIndexPage(null, false, Function.IsMobile(), false));
       }
    }
}
