/*
 * Plain-text editor for a file in the active template folder. Page_Load maps the raw "path" query
 * value under that folder. If the result resolves outside it, path and filepath are blanked. When
 * no file exists at filepath, it shows a "file not found" admin message. On first load it puts the
 * file's UTF-8 text into a text box. Button1_Click writes the text box back over the same file,
 * then asks the parent to refresh and closes the dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class admin_template_TextEdit : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Literal LitJs;
    protected Literal LitPath;
    protected TextBox txtTemplateContent;
    protected Button ObriLin_Submit;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    string path = string.Empty;
    /// <summary>
    /// Set on every Page_Load, including postbacks, so Button1_Click writes to the path computed in
    /// the same request.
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
                path = Request.QueryString["path"];
            }
            catch
            { }
        }
        #endregion

        this.filepath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + path);//filepath 执行路径
        // The trailing separator stops a sibling folder that only shares a name prefix, such as
        // "default2" against "default", from passing.
        string templateRoot = Path.GetFullPath(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName())).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        if (!Path.GetFullPath(this.filepath).StartsWith(templateRoot, StringComparison.OrdinalIgnoreCase))
        {
            // Blanking filepath makes the File.Exists check below fail, so a path outside the root
            // is handled like a missing file.
            path = string.Empty;
            this.filepath = string.Empty;
        }
        Response.Cache.SetNoStore();

        // This check runs on postbacks too, not only on first load.
        if (!File.Exists(filepath))
        {
            D.Common.Function.AdminMsg(0, "<li>文件不存在</li><li><a href=\"template/FolderList.aspx\">返回模板列表</a></li>");
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            LitPath.Text = HttpUtility.HtmlEncode(path);
            // A fresh GUID in the URL makes the browser fetch Label.js again on each load.
            LitJs.Text = "<script type=\"text/javascript\" src=\"../../js/Label.js?" + (System.Guid.NewGuid()).ToString() + "\"></script>";
            StreamReader sr = new StreamReader(filepath, System.Text.Encoding.GetEncoding("UTF-8"));
            txtTemplateContent.Text = sr.ReadToEnd();
            sr.Close();
        }

    }

    #region 保存模板内容 Button1_Click

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The false argument overwrites the file. Encoding.UTF8 makes StreamWriter write a byte
        // order mark first.
        StreamWriter fs = new StreamWriter(this.filepath, false, System.Text.Encoding.UTF8);
        fs.Write(txtTemplateContent.Text);
        fs.Flush();
        fs.Close();
        // Clicks the parent frame's ImageButton2 control so its listing reloads, then closes this
        // dialog.
        Response.Write("<script>window.parent.ObriLin_$(\"ImageButton2\").focus();window.parent.ObriLin_$(\"ImageButton2\").click();frameElement.api.close();</script>");
    }
    #endregion

}
