/*
 * Renames one file or folder inside either the site upload folder or the template folder.
 * Page_Load reads the "folder", "dirpath" and "Type" query values. When folder matches neither
 * configured folder, it logs the attempt and ends the response. On first load it prefills the name
 * box with the last segment of dirpath. Button1_Click maps dirpath to disk, builds the target path
 * by swapping the last segment for the typed name, and checks that both paths resolve under the
 * folder root. It then moves a directory when Type is "1" and a file otherwise. A failed move is
 * swallowed, and the dialog still refreshes its parent and closes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class admin_template_Rename : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Literal Literal1;
    protected Literal LitPath;
    protected Literal Literal2;
    protected TextBox txtName;
    protected Button Button1;
    protected HtmlInputButton Button2;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    string dirpath = string.Empty;
    string Type = string.Empty;
    string folder = string.Empty;
    D.BLL.B_AdminLog bllAdminLog = new D.BLL.B_AdminLog();

    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();

    protected void Page_Load(object sender, EventArgs e)
    {
        #region 生成 folder
        if (!string.IsNullOrEmpty(Request.QueryString["folder"]))
        {
            try
            {
                folder = Request.QueryString["folder"];
            }
            catch
            { }
        }
        #endregion

        modelAdmin = bllAdmin.GetLoginModel();
        modelSite = bllSite.GetModel();

        //只能重命名这两个文件夹里的文件和文件夹(上传文件夹和网站子模板文件夹)
        if (folder.ToLower() != modelSite.UploadFolder.ToLower() && folder.ToLower() != modelSite.TemplateFolder.ToLower())
        {
            // The log entry carries the name from GetLoginModel before the response ends.
            bllAdminLog.Add(0, modelAdmin.UserName, "other", folder + "无权限重命名");
            Response.Write("非法操作");
            Response.End();
        }
        // Stops browsers and proxies from storing this dialog, so a reopened dialog reflects the
        // current names.
        Response.Cache.SetNoStore();
        #region 生成 dirpath
        if (!string.IsNullOrEmpty(Request.QueryString["dirpath"]))
        {
            try
            {
                dirpath = Request.QueryString["dirpath"];
            }
            catch
            { }
        }
        #endregion

        #region 生成 Type
        if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
        {
            try
            {
                Type = Request.QueryString["Type"];
            }
            catch
            { }
        }
        #endregion

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            Header.Title = Resources.Lang.Common_ReName;
            LitPath.Text = HttpUtility.HtmlEncode(dirpath);
            string[] curIlinearray = dirpath.Split('/');
            // For dirpath "/skin/a.css", Split gives ["", "skin", "a.css"] and the box shows
            // "a.css". An empty dirpath gives one empty element and an empty box.
            txtName.Text = curIlinearray[curIlinearray.Length - 1];
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string filepath = string.Empty;
        if (folder.ToLower() == modelSite.TemplateFolder.ToLower())
        {
            // Template paths are relative to the active template subfolder, while upload paths are
            // relative to the upload folder itself.
            filepath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + folder + "/" + bllTemplateProgram.GetUseFolderName() + dirpath);
        }
        else
            filepath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + folder + dirpath);
        string[] curIlinearray = dirpath.Split('/');
        // The old name is the last "/" segment of dirpath, the same value shown in the box on
        // first load.
        string oldName = curIlinearray[curIlinearray.Length - 1];
        // When the mapped path ends with the old name, only that tail is swapped: "...\skin\a.css"
        // renamed to "b.css" becomes "...\skin\b.css". Otherwise every occurrence of the old name
        // in the path is replaced.
        string reFilepath = filepath.EndsWith(oldName) ? filepath.Substring(0, filepath.Length - oldName.Length) + txtName.Text : filepath.Replace(oldName, txtName.Text);
        // The root is the chosen folder itself, not the template subfolder. The trailing separator
        // stops a sibling folder that shares a prefix from passing.
        string rootPath = Path.GetFullPath(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + folder)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        // Both source and destination must resolve inside the root. Otherwise the method returns
        // without writing the closing script, so the dialog stays open.
        if (!Path.GetFullPath(filepath).StartsWith(rootPath, StringComparison.OrdinalIgnoreCase) || !Path.GetFullPath(reFilepath).StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
            return;
        // Type "1" means a directory; any other value, including empty, is treated as a file.
        if (Type == "1")
        {
            try
            {
                if (Directory.Exists(filepath))
                {
                    DirectoryInfo diror = new DirectoryInfo(filepath);
                    // DirectoryInfo.MoveTo throws when the destination already exists. The empty
                    // catch swallows that, so nothing is renamed and the dialog still closes.
                    diror.MoveTo(reFilepath);
                }
            }
            catch
            { }
        }
        else
        {
            try
            {
                if (File.Exists(filepath))
                {
                    FileInfo filer = new FileInfo(filepath);
                    // FileInfo.MoveTo likewise throws on an existing destination, and the catch
                    // hides it.
                    filer.MoveTo(reFilepath);
                }
            }
            catch
            { }
        }
        Response.Write("<script>window.parent.ObriLin_$(\"ImageButton2\").focus();window.parent.ObriLin_$(\"ImageButton2\").click();frameElement.api.close();</script>");
    }

}
