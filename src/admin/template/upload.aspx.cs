/*
 * Upload form for either the upload folder or the template folder. Page_Load requires the "folder"
 * query value to match the site's UploadFolder or TemplateFolder, ignoring case. Any other value
 * is written to the admin log and the response ends. On submit, Button2_Click checks the target
 * path in TextBox1, the file's extension against the site's allowed lists, and its reported
 * content type against GetContentType. It then saves the file under its lower-cased name and
 * scripts the parent window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class admin_template_upload : System.Web.UI.Page
{

    /// <summary>
    /// Set from the query string and reused in every redirect script, so the user comes back to the
    /// same folder.
    /// </summary>
    string folder = string.Empty;

    //<--日志记录系统操作部分    
    D.BLL.B_AdminLog bllAdminLog = new D.BLL.B_AdminLog();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    //-->


    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();

    D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelSite = bllSite.GetModel();
        if (!String.IsNullOrEmpty(Request.QueryString["folder"]))
        {
            try
            {
                folder = Request.QueryString["folder"];
            }
            catch
            {
            }
        }
        // The logged-in admin is loaded for the user name in the log entry.
        modelAdmin = bllAdmin.GetLoginModel();

        // These are nested ifs, so the request is rejected only when folder matches neither
        // configured folder.
        if (folder.ToLower() != modelSite.UploadFolder.ToLower())
            if (folder.ToLower() != modelSite.TemplateFolder.ToLower())
            {
                bllAdminLog.Add(0, modelAdmin.UserName, "other", folder + "无权限读入");
                Response.Write("非法操作");
                Response.End();
            }

        if (!Page.IsPostBack)
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        checkPathIsOk(); 
        string FileName = fileupload.PostedFile.FileName;
        string file = Path.GetFileName(FileName).ToLower();
        string fileext = Path.GetExtension(FileName).ToLower();
        string filepath = TextBox1.Text;

        // An empty name means no file was chosen, and Response.End stops the handler here.
        if ((file == "") || (file == null))
        {
            System.Web.HttpContext.Current.Response.Write("<script language=javascript>alert('请选择需要上传的文件');window.location.href='upload.aspx?folder=" + folder + "';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
        // The site model is read again so the extension lists reflect the current settings.
        modelSite = bllSite.GetModel();
        bool bChildSave = false;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // The five lists are joined with "|" and split again, giving one flat list. For example,
        // ".jpg|.gif" and ".mp4" become [".jpg", ".gif", ".mp4"].
        sb.Append(modelSite.UpLoadPic + "|" + modelSite.UpLoadVideo + "|" + modelSite.UpLoadAudio + "|" + modelSite.UpLoadSoft + "|" + modelSite.UpLoadOther);
        
        string[] arrfileext = sb.ToString().Split('|');
        foreach (string v_oo in arrfileext)
        {
            if (v_oo.ToLower() == fileext.ToLower())
            {
                bChildSave = true; break;
            }
        }
        
        //注:sb.ToString()里包括的是是类似于".jpg"之类的格式类型文件
        if(!bChildSave)
        {
            System.Web.HttpContext.Current.Response.Write("<script>alert('上传文件格式只能够是：" + sb.ToString() + "');window.location.href='upload.aspx?folder=" + folder + "';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
        // Commas wrap both the type list and the posted type so that only whole entries match. For
        // example, the list "image/jpeg,image/pjpeg" becomes ",image/jpeg,image/pjpeg,", and a
        // posted "image/jpe" fails because ",image/jpe," is not a substring.
        string contentLenght = "," + D.Common.Function.GetContentType(fileext) + ",";

        if (contentLenght.ToLower().IndexOf("," + fileupload.PostedFile.ContentType.ToLower() + ",") == -1) //上传的文件的类型不符合所规定的 
        {
            System.Web.HttpContext.Current.Response.Write("<script>alert('上传文件格式不正确');window.location.href='upload.aspx?folder=" + folder + "';</script>");
            System.Web.HttpContext.Current.Response.End();
        }

        // The TextBox1 path is mapped directly, so it must already include the application root,
        // as checkPathIsOk requires.
        fileupload.PostedFile.SaveAs(Server.MapPath(filepath + "/" + file.ToLower()));
        // Calls ObriLin_$ in the parent window to focus and click ImageButton2, so the parent
        // page's handler runs after the save.
        Response.Write("<script>window.parent.ObriLin_$(\"ImageButton2\").focus();window.parent.ObriLin_$(\"ImageButton2\").click();</script>");        
        
    }
    /// <summary>
    /// Each rejection shows an alert and ends the response. With root "/web", the path
    /// "/web/upload/a" splits to ["", "web", "upload", "a"], so index 1 must be "web" and index 2
    /// must be folder. Without a root, index 1 must be folder.
    /// </summary>
    private void checkPathIsOk()
    {
        string dirpath = TextBox1.Text;
        string[] dirs = dirpath.Split('/');

        // The ".." scan splits on both slash kinds, while the layout checks below split only on
        // '/'.
        foreach (string seg in dirpath.Split('/', '\\'))
        {
            if (seg.Trim() == "..")
            {
                Response.Write("<script>alert('" + Resources.Lang.Template_Error_1 + "');window.location.href='upload.aspx?folder=" + folder + "';</script>");
                Response.End();
            }
        }

        if (D.Common.Param.ApplicationRootPath.Length > 0)
        {
            if (dirs.Length < 3)
            {
                Response.Write("<script>alert('" + Resources.Lang.Template_Error_1 + "');window.location.href='upload.aspx?folder=" + folder + "';</script>");
                Response.End();
            }
            else
            {
                if ((dirs[1].ToLower() != D.Common.Param.ApplicationRootPath.ToLower().Replace("/", "")) || (dirs[2].ToLower() != folder.ToLower()))
                {
                    Response.Write("<script>alert('" + Resources.Lang.Template_Error_1 + "');window.location.href='upload.aspx?folder=" + folder + "';</script>");
                    Response.End();
                }
            }
        }
        else
        {
            //说明配置文件的ApplicationRootPath为空，默认是根目录.
            if (dirs[1].ToLower() != folder.ToLower())
            {
                Response.Write("<script>alert('" + Resources.Lang.Template_Error_1 + "');window.location.href='upload.aspx?folder=" + folder + "';</script>");
                Response.End();
            }
        }
    
    }
}
