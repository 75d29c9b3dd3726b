/*
 * Lets an administrator with template rights load a file from the active template folder into a
 * rich HTML editor and save it back. Page_Load URL-decodes the "path" query value and maps it to
 * disk under the active template folder. If the resolved path falls outside that folder, it ends
 * the request with 403. On first load it fills the editor with the file read as UTF-8.
 * Button1_Click writes to the filepath that Page_Load set earlier in the same request, then tells
 * the parent window to refresh and closes the dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class admin_template_HtmlEdit : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Literal LitJs;
    protected Literal LitPath;
    protected common_HtmlEditor HtmlEditor1;
    protected Button ObriLin_Submit;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    string path = string.Empty;
    /// <summary>
    /// Absolute disk path, set again on every Page_Load including postbacks, so Button1_Click
    /// always has it.
    /// </summary>
    string filepath = string.Empty;
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Template");
        modelSite = bllSite.GetModel();
        #region 生成 path
        if (!string.IsNullOrEmpty(Request.QueryString["path"]))
        {
            try
            {
                // If decoding throws, the empty catch leaves path as the empty string.
                path = D.Common.Function.UrlDecode(Request.QueryString["path"]);
            }
            catch
            { }
        }
        #endregion

        this.filepath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + path);//filepath 执行路径
        // The separator is added after trimming so a sibling folder that only shares a prefix
        // fails the test: "...\default2\x.html" does not start with "...\default\".
        string rootPath = Path.GetFullPath(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName())).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        // GetFullPath collapses ".." segments before the prefix test, so a path such as
        // "/../web.config" resolves above the root and gets 403.
        if (!Path.GetFullPath(this.filepath).StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
        {
            Response.StatusCode = 403;
            Response.End();
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            LitPath.Text = HttpUtility.HtmlEncode(path);
            // A new GUID in the query string makes each load fetch Label.js again instead of using
            // a cached copy.
            LitJs.Text = "<script type=\"text/javascript\" src=\"../../js/Label.js?" + (System.Guid.NewGuid()).ToString() + "\"></script>";
            StreamReader sr = new StreamReader(filepath, System.Text.Encoding.GetEncoding("UTF-8"));
            HtmlEditor1.Content = sr.ReadToEnd();
            sr.Close();
            HtmlEditor1.Height = 310;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The false argument overwrites the file instead of appending. Encoding.UTF8 makes
        // StreamWriter write a byte order mark at the start.
        StreamWriter fs = new StreamWriter(this.filepath, false, System.Text.Encoding.UTF8);
        fs.Write(HtmlEditor1.Content);
        fs.Flush();
        fs.Close();
        // Clicks the parent frame's ImageButton2 control so its listing reloads, then closes this
        // dialog through frameElement.api.
        Response.Write("<script>window.parent.ObriLin_$(\"ImageButton2\").focus();window.parent.ObriLin_$(\"ImageButton2\").click();frameElement.api.close();</script>");
    }
}
