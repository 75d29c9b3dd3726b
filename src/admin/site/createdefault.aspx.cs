/*
 * Loads the site settings on each request, with no postback check, and holds a helper that returns
 * the C# source of an admin default page as one string. The page described by that source checks
 * the login and, on first load, sets its title from the site name.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Model;

public partial class admin_site_createdefault : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelSite = bllSite.GetModel();
 
    }
 
    protected void Button1_Click(object sender, EventArgs e)
    { 
        // The URL joins the application root, the admin folder and a trailing slash: root "/web"
        // with folder "admin" gives "/web/admin/".
        string ToUrl = D.Common.Param.ApplicationRootPath +"/"+ modelSite.AdminFolder + "/"; ;
       
    }
     /// <summary>
    /// 获取后台默认页代码
    /// </summary>
    /// <returns></returns>
    private string GetDefaultJingDian()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("using System;");
        sb.AppendLine("using System.Collections.Generic;");
        sb.AppendLine("using System.Linq;");
        sb.AppendLine("using System.Web;");
        sb.AppendLine("using System.Web.UI;");
        sb.AppendLine("using System.Web.UI.WebControls;");
        sb.AppendLine("using D.BLL;");
        sb.AppendLine("using D.Model;");
        sb.AppendLine("");
       
        sb.AppendLine("public partial class admin_Default : System.Web.UI.Page");
        sb.AppendLine("{");
        sb.AppendLine("    private B_Admin bllAdmin = new B_Admin();");
        sb.AppendLine("    private B_Site bllSite = new B_Site();");
        sb.AppendLine("    private M_Site modelSite = new M_Site();");
        sb.AppendLine("");
        sb.AppendLine("    protected void Page_Load(object sender, EventArgs e)");
        sb.AppendLine("    {");
        sb.AppendLine("        bllAdmin.CheckIsLogin();");
        sb.AppendLine("        if (!Page.IsPostBack)");
        sb.AppendLine("        {");
        sb.AppendLine("            modelSite = bllSite.GetModel();");
        // The escaped quotes make the generated line join the site name into the title when the
        // generated page runs, not when this string is built.
        sb.AppendLine("            Header.Title = \"\" + modelSite.SiteName + \" 管理后台\";");
        sb.AppendLine("        }");
        sb.AppendLine("    }");
        // Append rather than AppendLine, so the returned source ends with the closing brace and no
        // trailing line break.
        sb.Append("}");
        return sb.ToString();
    }
}
