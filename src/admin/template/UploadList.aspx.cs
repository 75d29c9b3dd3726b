/*
 * Browses the site's upload folder as a file manager. Page_Load loads the site model and reads
 * showtype: 1 shows Repeater1 in Panel1, and any other number shows DataList1 in Panel2. On first
 * load it lists the upload root. The current virtual path lives in LitPath, and DataBindList is
 * the one method that writes LitPath and rebinds the list that showtype selects. The navigation,
 * sort, create and delete handlers read LitPath back through getdirpath or checkPathIsOk to find
 * the current directory.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO; 

public partial class admin_template_UploadList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_DirFolder bllDirFolder = new D.BLL.B_DirFolder();
    /// <summary>
    /// Defaults to 1, the list view. It is set from the query string on every request, postbacks
    /// included, because the handlers rebind using it.
    /// </summary>
    int showtype = 1;

    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Upload");

        // Loaded on every request because the postback handlers also need UploadFolder.
        modelSite = bllSite.GetModel();

        if (!String.IsNullOrEmpty(Request.QueryString["showtype"]))
        {
            try
            {
                // A non-numeric showtype is ignored and the default of 1 stays.
                showtype = int.Parse(Request.QueryString["showtype"]);
            }
            catch
            {
            }
        }
        if (showtype == 1)
        {
            HyperLink1.ImageUrl = "../images/showtype.gif";
            // The toggle link always points at the other view, so clicking it flips between 1 and
            // 2.
            HyperLink1.NavigateUrl = "?showtype=2";
            Panel1.Visible = true;
            Panel2.Visible = false;
        }
        else
        {
            HyperLink1.ImageUrl = "../images/showtype_1.gif";
            HyperLink1.NavigateUrl = "?showtype=1";
            Panel1.Visible = false;
            Panel2.Visible = true;
        }
        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");           

            DataBindList("/"+modelSite.UploadFolder, "");
        }
    }
    private void DataBindList(string dirpath, string order)
    {
        // LitPath keeps the root-prefixed path. For example, root "/web" and dirpath "/upload/img"
        // give "/web/upload/img". Handlers strip the root again before they rebind.
        LitPath.Text = D.Common.Param.ApplicationRootPath + dirpath;
        DataTable dt = new DataTable();
        dt = bllDirFolder.ListFolder(dirpath,"/"+modelSite.UploadFolder);
        DataView dv = new DataView(dt);
        // Sorting on "type desc" first puts rows with a higher type value, such as the Type "1"
        // rows, ahead of the others. The name or time order applies within each group, and an
        // empty order falls back to name ascending.
        if (order == "")
            dv.Sort = "type desc,name";
        else
            dv.Sort = "type desc," + order;

        // Only the list that matches showtype is bound. The hidden one stays unbound.
        if (showtype == 1)
        {
            Repeater1.DataSource = dv;
            Repeater1.DataBind();
        }
        else
        {
            DataList1.DataSource = dv;
            DataList1.DataBind();
        }
    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;
            DataRow dr = drv.Row;            
            ((LinkButton)e.Item.FindControl("Delete")).OnClientClick ="return confirm('" + Resources.Lang.Common_Confirm + "')";
            // Rows with Type "1" show their name as a link button. All other rows show it as plain
            // text, and the unused control is hidden.
            if (dr["Type"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = dr["Name"].ToString();
                ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
            }
            else
            {
                ((Literal)e.Item.FindControl("LiteralName")).Text = dr["Name"].ToString();
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;
            }
        }
    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The argument is appended straight after "/" + UploadFolder, so it must start with "/" to
        // form a valid path.
        string dbparam = e.CommandArgument.ToString();
        string command = e.CommandName;   

        switch (command)
        { 
            case "Next":
                     DataBindList("/" + modelSite.UploadFolder + dbparam, "");
                     break;
            case "Delete":
                     // The entry is deleted as a directory first. If it is a file, the directory
                     // calls throw and the catch deletes it as a file instead.
                     try
                     {
                         DeleteFolder(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + dbparam));
                     }
                     catch
                     {
                         File.Delete(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + dbparam));
                     }
                     // Rebinds the directory currently held in LitPath.
                     ImageBut2();
                     break;
        }
    }
    /// <summary>
    /// Checks that LitPath still lies under the upload folder. With root "/web", the path
    /// "/web/upload/x" splits to ["", "web", "upload", "x"], so index 1 must equal the root without
    /// slashes and index 2 must equal the upload folder, ignoring case. Without a root, index 1
    /// must be the upload folder. On a mismatch it passes an error message to AdminMsg.
    /// </summary>
    private void checkPathIsOk()
    { 
        string dirpath = LitPath.Text;
        string[] dirs = dirpath.Split('/');
        
        if (D.Common.Param.ApplicationRootPath.Length > 0)
        {
            if (dirs.Length < 3)
            {
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>" );            
            }
            else
            {
                if ((dirs[1].ToLower() != D.Common.Param.ApplicationRootPath.ToLower().Replace("/", "")) || (dirs[2].ToLower() != modelSite.UploadFolder.ToLower()))
                {
                    D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                }
            }
        }
        else
        {            
            //说明配置文件的ApplicationRootPath为空，默认是根目录.
            if (dirs[1].ToLower() != modelSite.UploadFolder.ToLower())
            {
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
            }
        }
        
    }
    /// <summary>
    /// Moves up one level. At the upload root it simply rebinds the root.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        checkPathIsOk();
        StringBuilder dirpath = new StringBuilder();
        string fullpath = LitPath.Text;
        // The root is removed so the path is site-relative, which is the form DataBindList
        // expects.
        if(D.Common.Param.ApplicationRootPath.Length>0)
            fullpath = fullpath.Replace(D.Common.Param.ApplicationRootPath, "");

        if (fullpath.ToLower() == "/" + modelSite.UploadFolder.ToLower())
        {
            DataBindList("/" + modelSite.UploadFolder, "");
            return;
        }
        
        string[] dirpathsub = fullpath.Split('/');
        
        // The loop drops the last segment. For example, "/upload/a/b" splits to ["", "upload",
        // "a", "b"], the loop keeps indexes 1 and 2, and the result is "/upload/a".
        for (int i=1;i<dirpathsub.Length-1; i++)
        {
            dirpath.Append("/"+dirpathsub[i]);
        }

        DataBindList(dirpath.ToString(), "");
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        ImageBut2();
    }

    /// <summary>
    /// Runs the path check, then returns LitPath without the application root. The refresh and sort
    /// handlers use it.
    /// </summary>
    private string getdirpath()
    {
        checkPathIsOk();
        string fullpath = LitPath.Text;
        if (D.Common.Param.ApplicationRootPath.Length == 0) return fullpath;
        return fullpath.Replace(D.Common.Param.ApplicationRootPath, "");
    }
    private void ImageBut2()
    {
        DataBindList(getdirpath(), "");
    }

    /// <summary>
    /// Creates a subfolder named by FolderName inside the current directory. If that folder already
    /// exists, an error message is shown instead.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        checkPathIsOk();
        string dirpath = LitPath.Text;
        string dirname = FolderName.Text;
        // LitPath already includes the application root, so it is mapped without adding the root
        // again.
        string strFullDir = Server.MapPath(dirpath + "/" + dirname);
        if (Directory.Exists(strFullDir))
        {
            D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_2 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");            
        }
        else
        {
            Directory.CreateDirectory(strFullDir);
            // After creating the folder, the list is rebound at the same directory with the root
            // stripped.
            if (D.Common.Param.ApplicationRootPath.Length > 0)
                DataBindList(dirpath.Replace(D.Common.Param.ApplicationRootPath, ""), "");
            else
                DataBindList(dirpath, "");
        }            
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
    }  
    /// <summary>
    /// Returns a browse link only for Type "0" entries whose extension is in the list. The
    /// extension is the text from the last dot, lowercased. For example, "/a/b.JPG" gives ".jpg"
    /// and a link to root + "/" + UploadFolder + "/a/b.JPG". Every other case, including names
    /// without a dot, returns an empty string.
    /// </summary>
    public string getLiuLan(string PathStr,string Type)
    {
        string strResult = string.Empty;
        
        if (Type == "0" && PathStr.LastIndexOf(".") != -1)
        {
            switch (PathStr.Substring(PathStr.LastIndexOf("."), PathStr.Length - PathStr.LastIndexOf(".")).ToLower())
            {
                case ".htm":
                case ".html":
                case ".shtml":
                case ".aspx":
                case ".asp":
                case ".txt":
                case ".xml":
                case ".gif":
                case ".jpg":
                case ".bmp":
                case ".png":
                    strResult = " ┊ <a href=\"" + D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + PathStr + "\" target=_blank>" + Resources.Lang.Common_Browse + "</a>";
                    break;
                default:
                    break;
            }
        }
        return strResult;
    }
    /// <summary>
    /// Deletes files and subdirectories depth-first, then removes the directory itself.
    /// </summary>
    public void DeleteFolder(string dir)
    {
        foreach (string d in Directory.GetFileSystemEntries(dir))
        {
            if (File.Exists(d))
                File.Delete(d); //删除已存在目标文件  
            else
                DeleteFolder(d);
        }
        Directory.Delete(dir);
        // Because this method recurses, the rebind runs once for each deleted directory, and
        // ItemCommand rebinds once more afterwards.
        ImageBut2();
    }

    /// <summary>
    /// Each sort button rebinds the current directory, with its column order placed after "type
    /// desc".
    /// </summary>
    protected void Up_Name_Click(object sender, ImageClickEventArgs e)
    {
        DataBindList(getdirpath(), "name");
    }
    protected void Down_Name_Click(object sender, ImageClickEventArgs e)
    {
        DataBindList(getdirpath(), "name desc");
    }
    protected void Up_Time_Click(object sender, ImageClickEventArgs e)
    {
        DataBindList(getdirpath(), "UpdateTime");
    }
    protected void Down_Time_Click(object sender, ImageClickEventArgs e)
    {
        DataBindList(getdirpath(), "UpdateTime desc");
    }
    /// <summary>
    /// Builds the 230 by 230 cell used by the grid view.
    /// </summary>
    public string GetShowTable(string image, string url, string type)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("<table bgcolor=\"#d4d0c8\" width=\"230\" height=\"230\" cellpadding=\"2\" cellspacing=\"1\" align=\"center\">");
        sb.AppendLine("<tr>");
        sb.AppendLine("<td bgcolor=\"#ffffff\" align=\"center\">");
        // For a Type "0" row with a non-empty url, the file at root + url is loaded with
        // Image.FromFile and sized into 220 by 220 by NewSize. The url must point at a file that
        // loads as an image. Any other case shows the given image unchanged.
        if (type == "0")
        {

            if (url.Length > 0)
            {
                using (System.Drawing.Image originalImage = System.Drawing.Image.FromFile(Server.MapPath(D.Common.Param.ApplicationRootPath + url)))
                {
                    System.Drawing.Size thumbnailSize;
                    thumbnailSize = new System.Drawing.Size();

                    thumbnailSize = D.BLL.B_UpLoadPic.NewSize(220, 220, originalImage.Width, originalImage.Height);
                    sb.AppendLine("<img width=\"" + thumbnailSize.Width + "\" height=\"" + thumbnailSize.Height + "\" src=\"" + D.Common.Param.ApplicationRootPath + url + "\" border=\"0\"/>");
                }
            }
            else
                sb.AppendLine("<img src=\"" + image + "\" />");            
        }
        else
            sb.AppendLine("<img src=\"" + image + "\" />");
        
        sb.AppendLine("</td>");
        sb.AppendLine("</tr>");
        sb.AppendLine("</table>");
        return sb.ToString();
    }
    /// <summary>
    /// Does the same per-row setup as Repeater1_ItemDataBound, for the grid view.
    /// </summary>
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;
            DataRow dr = drv.Row;
            ((LinkButton)e.Item.FindControl("Delete")).OnClientClick = "return confirm('" + Resources.Lang.Common_Confirm + "')";
            if (dr["Type"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = dr["Name"].ToString();
                ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
            }
            else
            {
                ((Literal)e.Item.FindControl("LiteralName")).Text = dr["Name"].ToString();
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;
            }
        }
    }
    /// <summary>
    /// Handles the same "Next" and "Delete" commands as Repeater1_ItemCommand, for the grid view.
    /// </summary>
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        string dbparam = e.CommandArgument.ToString();
        string command = e.CommandName;

        switch (command)
        {
            case "Next":
                DataBindList("/" + modelSite.UploadFolder + dbparam, "");
                break;
            case "Delete":
                try
                {
                    DeleteFolder(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + dbparam));
                }
                catch
                {
                    File.Delete(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + dbparam));
                }
                ImageBut2();
                break;
        }
    }
}
