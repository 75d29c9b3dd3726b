/*
 * Browses the site upload folder so an admin can pick or delete files. Page_Load reads the query
 * values (target control, file type, view mode and upload subfolder) and creates that subfolder if
 * missing. It then lists the subfolder through DataBindList, which binds only the view that
 * showtype selects: Repeater1 for 1, DataList1 otherwise. DataBindList writes the current
 * directory into LitPath.Text, and the navigation, sort and refresh handlers read it back through
 * getdirpath, so that text is the shared state carrying the current folder across postbacks. Item
 * binding attaches client-side ondb calls to files whose extension fits filetype, handing the
 * chosen path back to the opener.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using D.BLL;
using D.Model;
using System.Drawing;

public partial class admin_common_SelectUploadFile2 : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_DirFolder bllDirFolder = new D.BLL.B_DirFolder();
    /// <summary>
    /// Stays 1 when the query value is missing or not an integer, because the parse failure is
    /// swallowed below.
    /// </summary>
    private int showtype = 1;
    protected string ControlId = string.Empty;
    private string filetype = string.Empty;
    D.BLL.B_Site bllSite = new B_Site();
    D.Model.M_Site modelSite = new M_Site();
    /// <summary>
    /// Subfolder of the site upload folder that is browsed; it also acts as the floor for the "up"
    /// button.
    /// </summary>
    private string upload = "user";
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        // Loaded first because every later path and extension check reads UploadFolder or the
        // UpLoad* lists from it.
        modelSite = bllSite.GetModel();
        #region 参数

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["filetype"])) //上传类型：image soft
        {
            try
            {
                this.filetype = Request.QueryString["filetype"];
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["showtype"])) //显示方式 1是图标方式 2是列表方式
        {
            try
            {
                // Any value other than 1 selects the second view, including 0 or negative numbers.
                this.showtype = int.Parse(Request.QueryString["showtype"]);
            }
            catch
            {
            }
        }
        #endregion
        // A value containing ".." is ignored, so the default "user" is kept.
        if (!string.IsNullOrEmpty(Request.QueryString["upload"]) && Request.QueryString["upload"].IndexOf("..") == -1) //上传类型 通过这个参数为后来模型的多上传做准备
        {
            try
            {
                this.upload = Request.QueryString["upload"];
            }
            catch
            {
            }
        }
        #region 方式
        if (showtype == 1)
        {
            this.HyperLink1.ImageUrl = "../images/showtype.gif";
            // The toggle link repeats the current query values with showtype flipped, so switching
            // views reloads the same target and subfolder.
            this.HyperLink1.NavigateUrl = "?upload=" + upload + "&filetype=" + filetype + "&ControlId=" + ControlId + "&showtype=2";
            Panel1.Visible = true;
            Panel2.Visible = false;
        }
        else
        {
            this.HyperLink1.ImageUrl = "../images/showtype_1.gif";
            this.HyperLink1.NavigateUrl = "?upload=" + upload + "&filetype=" + filetype + "&ControlId=" + ControlId + "&showtype=1";
            Panel1.Visible = false;
            Panel2.Visible = true;
        }
        #endregion
        // Only the first request creates the directory and binds the root. Postbacks rely on the
        // event handlers to rebind from LitPath.
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            // For example, with ApplicationRootPath "/cms", UploadFolder "up" and upload "user",
            // this maps "/cms/up/user".
            string upPath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + upload); //上传路径
            if (!Directory.Exists(upPath))
            {
                Directory.CreateDirectory(upPath);
            }
            DataBindList("/" + modelSite.UploadFolder + "/" + upload, "");
        }
    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    /// <param name="dirpath">目录</param>
    /// <param name="order">排序</param>
    private void DataBindList(string dirpath, string order)
    {
        // The stored text includes the application root. getdirpath and ImageButton1_Click strip
        // it again, so the two must stay in step.
        LitPath.Text = D.Common.Param.ApplicationRootPath + dirpath;
        DataTable dt = new DataTable();
        // ListFolder supplies the Type, Name, Path, url and UpdateTime columns that the sort
        // strings and the item binders use.
        dt = bllDirFolder.ListFolder(dirpath, "/" + modelSite.UploadFolder);
        DataView myView = new DataView(dt);
        // "type desc" always leads, so Type "1" rows come before Type "0" rows. An order of
        // "UpdateTime desc" becomes "type desc,UpdateTime desc".
        if (order == "")
        {
            myView.Sort = "type desc,name";
        }
        else
        {
            myView.Sort = "type desc," + order;
        }
        // Only the visible control is bound, matching the panel chosen in Page_Load.
        if (showtype == 1)
        {
            Repeater1.DataSource = myView;
            Repeater1.DataBind();
        }
        else
        {
            DataList1.DataSource = myView;
            DataList1.DataBind();
        }
    }

    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            System.Data.DataRow drv = ((DataRowView)e.Item.DataItem).Row;
            HtmlTableRow TrCell = (HtmlTableRow)e.Item.FindControl("TrCell");

            // Only Type "0" rows get the pick handler and the hover preview.
            if (drv["Type"].ToString() == "0")
            {
                string filename = drv["Name"].ToString();
                int innttt = filename.LastIndexOf(".");
                // For example, "Photo.JPG" gives ".jpg". A name without a dot makes the switch
                // test "", so no handler is attached.
                string fileExt = innttt < 0 ? "" : filename.Substring(innttt, filename.Length - innttt).ToLower();
                switch (innttt < 0 ? "" : filetype.ToLower())
                {
                    case "image":
                        // The test is a substring search of the lowered extension inside the
                        // configured picture extension list string.
                        if (modelSite.UpLoadPic.ToLower().IndexOf(fileExt) != -1)
                        {
                            // Passes two JavaScript-encoded strings. The first is the Path with
                            // the "/upload/" segment removed, case-insensitive. The second is the
                            // full URL under the application root and upload folder.
                            TrCell.Attributes.Add("ondblclick", "ondb('" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(drv["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "','" + HttpUtility.JavaScriptStringEncode(D.Common.Param.ApplicationRootPath + "/" + D.Common.Function.GetUploadFolder() + drv["Path"].ToString()) + "')");



                            TrCell.Attributes.Add("style", "cursor:pointer;");
                        }
                        break;
                    case "soft":
                        // "soft" accepts an extension found in any of the five configured lists
                        // joined with "|".
                        string ntPic = modelSite.UpLoadPic + "|" + modelSite.UpLoadVideo + "|" + modelSite.UpLoadAudio + "|" + modelSite.UpLoadSoft + "|" + modelSite.UpLoadOther;
                        if (ntPic.ToLower().IndexOf(fileExt) != -1)
                        {
                            // Unlike the image case, the second ondb argument is empty.
                            TrCell.Attributes.Add("ondblclick", "ondb('" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(drv["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "','')");
                            TrCell.Attributes.Add("style", "cursor:pointer;");
                        }
                        break;
                    default:
                        break;

                }
                // Hovering the second cell previews the row's url column.
                TrCell.Cells[1].Attributes.Add("onmousemove", "Move('" + HttpUtility.JavaScriptStringEncode(drv["url"].ToString()) + "')");
                TrCell.Cells[1].Attributes.Add("onmouseout", "Out()");
            }
            // Type "1" rows show their name as a LinkButton and hide the literal; all other rows
            // do the reverse.
            if (drv["Type"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = drv["Name"].ToString();
                ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
            }
            else
            {
                ((Literal)e.Item.FindControl("LiteralName")).Text = drv["Name"].ToString();
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;
            }
        }
    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The argument is a path below the upload folder and is appended directly after "/" plus
        // UploadFolder.
        string argPath = e.CommandArgument.ToString();
        switch (e.CommandName)
        {
            case "Next":
                DataBindList("/" + modelSite.UploadFolder + argPath, "");
                break;
            case "Delete":
                //删除此文件夹
                try
                {
                    // Directory.GetFileSystemEntries throws when the path is a file, so the catch
                    // falls back to deleting it as a file.
                    DeleteFolder(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + argPath));
                }
                catch
                {
                    File.Delete(Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + argPath));
                }
                // Rebinds the folder still shown in LitPath so the deleted entry disappears.
                ImageBut2();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Splits the displayed path on '/'. With no application root, "/up/user" gives ["", "up",
    /// "user"] and segment 1 must equal UploadFolder. With root "/cms", "/cms/up/user" needs
    /// segment 1 "cms" and segment 2 "up". Any mismatch calls AdminMsg.
    /// </summary>
    private void checkPathIsOk()
    {
        string path = LitPath.Text;
        string[] array = path.Split('/');
        if (D.Common.Param.ApplicationRootPath.Length <= 0)
        {
            if (!(array[1].ToLower() == modelSite.UploadFolder.ToLower()))
            {
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
            }
        }
        else
        {
            if (array.Length < 3)
            {
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                return;
            }
            if (array[1].ToLower() != D.Common.Param.ApplicationRootPath.ToLower().Replace("/", "") || array[2].ToLower() != modelSite.UploadFolder.ToLower())
            {
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
            }
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        checkPathIsOk();
        StringBuilder dirpath = new StringBuilder();
        string path = LitPath.Text;
        // Removes the application root so the path matches the form DataBindList expects.
        if (D.Common.Param.ApplicationRootPath.Length != 0)
            path = path.Replace(D.Common.Param.ApplicationRootPath, "");
        // At the upload subfolder itself, the list is rebound in place, so "up" never leaves that
        // folder.
        if (path.ToLower() == "/" + modelSite.UploadFolder.ToLower() + "/" + upload.ToLower())
        {
            DataBindList("/" + modelSite.UploadFolder.ToLower() + "/" + upload.ToLower(), "");
            return;
        }

        string[] patharr = path.Split('/');
        // Skips the empty leading segment and the last one. For example, "/up/user/pics" becomes
        // "/up/user".
        for (int i = 1; i < patharr.Length - 1; i++)
        {
            dirpath.Append("/" + patharr[i]);
        }
        DataBindList(dirpath.ToString(), "");
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        ImageBut2();
    }

    /// <summary>
    /// 获取当前目录
    /// </summary>
    /// <returns></returns>
    private string getdirpath()
    {
        // Validates first, then returns LitPath without the application root, which is the form
        // DataBindList takes.
        checkPathIsOk();
        string path = LitPath.Text;
        if (D.Common.Param.ApplicationRootPath.Length == 0)
            return path;
        else return path.Replace(D.Common.Param.ApplicationRootPath, "");
    }
    private void ImageBut2()
    {
        // Refreshes the current folder without changing sort order.
        DataBindList(getdirpath(), "");
    }

    /// <summary>
    /// Returns a browse link only for Type "0" paths with a listed extension, compared lowercased.
    /// All other paths get an empty string.
    /// </summary>
    public string getLiuLan(string PathStr, string Type)
    {
        string Strs = string.Empty;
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
                    // The link points under the application root and upload folder, because
                    // PathStr is relative to the upload folder.
                    Strs = " ┊ <a href=\"" + D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + PathStr + "\" target=_blank>" + Resources.Lang.Common_Browse + "</a>";
                    break;
                default:
                    break;
            }          
        }
        return Strs;
    }

    /// <summary>
    /// 递归删除非空目录
    /// </summary>
    /// <param name="dir"></param>
    public void DeleteFolder(string dir)
    {
        // Deletes files directly and recurses into subdirectories, so each directory is empty
        // before Directory.Delete runs.
        foreach (string d in Directory.GetFileSystemEntries(dir))
        {
            if (File.Exists(d))
                File.Delete(d); //直接删除其中的文件       
            else
                DeleteFolder(d); //递归删除子文件夹
        }
        Directory.Delete(dir); //删除已空文件夹 
        // Rebinds the current folder after each directory removal, nested ones included.
        ImageBut2();
    }

    protected void Up_Name_Click(object sender, ImageClickEventArgs e)
    {
        // The four sort handlers keep the current folder and pass an order that DataBindList
        // appends after "type desc".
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
    /// 显示界面
    /// </summary>
    /// <param name="image"></param>
    /// <param name="url"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetShowTable(string image, string url, string type)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("<table bgcolor=\"#d4d0c8\" width=\"230\" height=\"230\" cellpadding=\"2\" cellspacing=\"1\" align=\"center\">");
        sb.AppendLine("<tr>");
        sb.AppendLine("<td bgcolor=\"#ffffff\" align=\"center\">");
        // Only Type "0" rows with a url render a scaled image. Folders and rows without a url show
        // the plain icon.
        if (type == "0")
        {
            if (url.Length > 0)
            {
                Size imgWH = new Size();
                // The image is read from disk only to get its dimensions. The using block releases
                // the file afterwards.
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath(D.Common.Param.ApplicationRootPath + url)))
                {
                    // NewSize fits the original width and height into a 220 by 220 box, inside the
                    // 230-pixel table.
                    imgWH = D.BLL.B_UpLoadPic.NewSize(220, 220, img.Width, img.Height);
                }
                sb.AppendLine("<img width=\"" + imgWH.Width + "\" height=\"" + imgWH.Height + "\" src=\"" + D.Common.Param.ApplicationRootPath + url + "\" border=\"0\"/>");
            }
            else
            {
                sb.AppendLine("<img src=\"" + image + "\" />");
            }
        }
        else
        {
            sb.AppendLine("<img src=\"" + image + "\" />");
        }
        sb.AppendLine("</td>");
        sb.AppendLine("</tr>");
        sb.AppendLine("</table>");
        return sb.ToString();
    }

    /// <summary>
    /// The DataList view puts the pick action on the Delete link's client click instead of a row
    /// double-click, and it passes only the trimmed path.
    /// </summary>
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            System.Data.DataRow drv = ((DataRowView)e.Item.DataItem).Row;

            #region 添加控制
            if (drv["Type"].ToString() == "0")
            {
                string filename = drv["Name"].ToString();
                int innttt = filename.LastIndexOf(".");
                string fileExt = innttt < 0 ? "" : filename.Substring(innttt, filename.Length - innttt).ToLower();
                switch (innttt < 0 ? "" : filetype.ToLower())
                {
                    case "image":
                        if (modelSite.UpLoadPic.ToLower().IndexOf(fileExt) != -1)
                        {
                            // The extension tests match the Repeater binder, so both views accept
                            // the same files.
                            LinkButton lb = (LinkButton)e.Item.FindControl("Delete");
                            lb.OnClientClick = "ondb('" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(drv["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "')";
                        }
                        break;
                    case "soft":
                        string ntPic = modelSite.UpLoadPic + "|" + modelSite.UpLoadVideo + "|" + modelSite.UpLoadAudio + "|" + modelSite.UpLoadSoft + "|" + modelSite.UpLoadOther;
                        if (ntPic.ToLower().IndexOf(fileExt) != -1)
                        {
                            LinkButton lb = (LinkButton)e.Item.FindControl("Delete");
                            lb.OnClientClick = "ondb('" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(drv["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "')";
                        }
                        break;
                    default:
                        break;
                }
            }
            #endregion

            // Folder rows also hide the Delete link, so it appears only on file rows.
            if (drv["Type"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = drv["Name"].ToString();
                ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
                ((LinkButton)e.Item.FindControl("Delete")).Visible = false;
            }
            else
            {
                ((Literal)e.Item.FindControl("LiteralName")).Text = drv["Name"].ToString();
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;
            }
        }
    }

    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        string argPath = e.CommandArgument.ToString();
        switch (e.CommandName)
        {
            // Only "Next" is handled here, so this view navigates into folders but has no
            // server-side delete.
            case "Next":
                DataBindList("/" + modelSite.UploadFolder + argPath, "");
                break;
            default:
                break;
        }
    }
}
