/*
 * Lists the folders and files under the site's upload folder so an admin user can pick a file,
 * move between folders, delete entries and re-sort the listing. Page_Load reads the query-string
 * options: the target control id, the file type filter, the display mode and the upload subfolder.
 * On the first request it creates that subfolder if it is missing and binds it. The current
 * virtual path is kept in the LitPath literal, and the postback handlers read it back through
 * getdirpath to rebind the same folder, so LitPath carries the page state between requests.
 * DataBindList feeds Repeater1 or DataList1, and their ItemDataBound handlers attach client-side
 * ondb calls to files whose extension is in the site's allowed lists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using D.Common;
using System.Text;

public partial class admin_common_SelectUploadFile : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_DirFolder bllDirFolder = new D.BLL.B_DirFolder();
    /// <summary>
    /// A value of 1 selects Panel1 and Repeater1; any other value that parses selects Panel2 and
    /// DataList1.
    /// </summary>
    private int showtype = 1;
    protected string ControlId = string.Empty;
    private string filetype = string.Empty;
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    /// <summary>
    /// Subfolder under the site upload folder. It defaults to "user" and is replaced only by a
    /// query value that does not contain "..".
    /// </summary>
    private string upload = "user";

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check is called before any query value is read, and SetNoStore stops the
        // response from being cached.
        Response.Cache.SetNoStore(); bllAdmin.CheckIsLogin();
        // The site model is loaded on every request, postbacks included, because binding and the
        // item handlers read its folder name and extension lists.
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try { ControlId = Request.QueryString["ControlId"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["filetype"]))
        {
            try { filetype = Request.QueryString["filetype"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["showtype"]))
        {
            // A non-numeric showtype makes int.Parse throw; the exception is swallowed and the
            // default of 1 stays.
            try { showtype = int.Parse(Request.QueryString["showtype"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["upload"]) && Request.QueryString["upload"].IndexOf("..") == -1)
        {
            try { upload = Request.QueryString["upload"]; }
            catch { }
        }

        // The toggle link repeats the current upload, filetype and ControlId values with the
        // opposite showtype, so switching the view keeps the folder, the filter and the target.
        if (showtype == 1)
        {
            HyperLink1.ImageUrl = "../images/showtype.gif";
            HyperLink1.NavigateUrl = "?upload=" + upload + "&filetype=" + filetype + "&ControlId=" + ControlId + "&showtype=2";
            Panel1.Visible = true;
            Panel2.Visible = false;
        }
        else
        {
            HyperLink1.ImageUrl = "../images/showtype_1.gif";
            HyperLink1.NavigateUrl = "?upload=" + upload + "&filetype=" + filetype + "&ControlId=" + ControlId + "&showtype=1";
            Panel1.Visible = false;
            Panel2.Visible = true;
        }

        // Only the first request binds the upload subfolder; postbacks rebind through their event
        // handlers.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // For example, with an empty ApplicationRootPath, UploadFolder "up" and the default
            // upload, this maps "/up/user".
            string path = Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + upload);

            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
            DataBindList("/" + modelSite.UploadFolder + "/" + upload, "");

        }
    }

    private void DataBindList(string dirpath, string order)
    {

        // LitPath holds the root-prefixed virtual path. checkPathIsOk, ImageButton1_Click and
        // getdirpath split or strip it later, so it must keep the form root/uploadfolder/....
        this.LitPath.Text = Param.ApplicationRootPath + dirpath;

        DataTable dt = new DataTable();
        dt = bllDirFolder.ListFolder(dirpath, "/" + modelSite.UploadFolder);
        DataView dv = new DataView(dt);
        // "type desc" always comes first, so rows of one Type stay grouped with Type 1 rows ahead
        // of Type 0 rows, and the caller's order is applied within each group, e.g. "name desc"
        // gives "type desc,name desc".
        if (order == "")
            dv.Sort = "type desc,name";
        else
            dv.Sort = "type desc," + order;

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
        // Header, footer and separator items carry no data row, so only data items are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;

            HtmlTableRow TR = (HtmlTableRow)e.Item.FindControl("TrCell");

            // Type "0" rows are treated as files. The extension keeps its dot and is lowercased,
            // so "Photo.JPG" gives ".jpg".
            if (dr["Type"].ToString() == "0")
            {
                string path = dr["Name"].ToString();
                int point = path.LastIndexOf(".");
                string type = point == -1 ? string.Empty : path.Substring(point, path.Length - point).ToLower();
                // A name without a dot switches on the empty string and falls to default, so it
                // gets no double-click handler. Otherwise the filetype query value chooses which
                // extension list applies.
                switch (point == -1 ? string.Empty : filetype.ToLower())
                {
                    case "image":
                        // This is a substring search in the configured list text, not a match
                        // against a split list.
                        if (modelSite.UpLoadPic.ToLower().IndexOf(type) != -1)
                        {
                            // ondb receives the file name without its extension and the row Path
                            // with every "/upload/" segment removed, case-insensitively. Both
                            // values are JavaScript-encoded because they sit inside single-quoted
                            // script arguments.
                            TR.Attributes.Add("ondblclick", "ondb('" + HttpUtility.JavaScriptStringEncode(Path.GetFileNameWithoutExtension(dr["Name"].ToString())) + "','" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(dr["Path"].ToString(), "/" + upload + "/", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) + "')");
                            TR.Attributes.Add("style", "cursor:pointer;");
                        }
                        break;
                    case "soft":
                        // "soft" accepts an extension found anywhere in the five upload lists
                        // joined with "|".
                        string alltype = modelSite.UpLoadPic + "|" + modelSite.UpLoadVideo + "|" + modelSite.UpLoadAudio + "|" + modelSite.UpLoadSoft + "|" + modelSite.UpLoadOther;
                        if (alltype.ToLower().IndexOf(type) != -1)
                        {
                            TR.Attributes.Add("ondblclick", "ondb('" + HttpUtility.JavaScriptStringEncode(Path.GetFileNameWithoutExtension(dr["Name"].ToString())) + "','" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(dr["Path"].ToString(), "/" + upload + "/", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) + "')");
                            TR.Attributes.Add("style", "cursor:pointer;");
                        }
                        break;
                    default: break;
                }
                // Every file row gets the hover handlers on its second cell, whether or not its
                // extension matched.
                TR.Cells[1].Attributes.Add("onmousemove", "Move('" + HttpUtility.JavaScriptStringEncode(dr["url"].ToString()) + "')");
                TR.Cells[1].Attributes.Add("onmouseout", "Out()");

            }

            // Type "1" rows show their name as a LinkButton and hide the literal; all other rows
            // show the name as plain text.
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
        // The argument is appended directly after "/" plus UploadFolder, so it must begin with a
        // slash and be relative to the upload folder.
        string thisLink = e.CommandArgument.ToString();
        switch (e.CommandName)
        {
            case "Next":

                DataBindList("/" + modelSite.UploadFolder + thisLink, "");

                break;

            case "Delete":
                // DeleteFolder is tried first. If the entry is a file,
                // Directory.GetFileSystemEntries throws, and the catch deletes the entry as a file
                // instead.
                try
                {
                    DeleteFolder(Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.UploadFolder + thisLink));
                }
                catch
                {
                    System.IO.File.Delete(Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.UploadFolder + thisLink));
                }
                // Rebinds the folder recorded in LitPath so the deleted entry disappears from the
                // listing.
                ImageBut2();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Splitting a path that starts with "/" leaves index 0 empty. With root "/app" and
    /// UploadFolder "up", "/app/up/user" becomes ["", "app", "up", "user"], and indexes 1 and 2 are
    /// compared case-insensitively with the root, without its slashes, and with the upload folder.
    /// </summary>
    private void checkPathIsOk()
    {
        string thisPath = this.LitPath.Text;
        string[] ThisModifyPath = thisPath.Split('/');
        if (Param.ApplicationRootPath.Length > 0)
        {
            if (ThisModifyPath.Length < 3)
            {
                Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                return;
            }
            else
            {
                if (ThisModifyPath[1].ToLower() != Param.ApplicationRootPath.ToLower().Replace("/", ""))
                    Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                else
                {
                    if (ThisModifyPath[2].ToLower() != (modelSite.UploadFolder.ToLower()))
                        Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                }
            }
        }
        else
        {

            // With no application root, index 1 must be the upload folder, e.g. "/up/user" becomes
            // ["", "up", "user"].
            if (ThisModifyPath[1].ToLower() != (modelSite.UploadFolder.ToLower()))
                Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
        }
    }

    /// <summary>
    /// Moves up one folder level, but never above the upload subfolder.
    /// </summary>
    protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        checkPathIsOk();

        StringBuilder thisPathIndex = new StringBuilder();
        string thisPath = this.LitPath.Text;
        if (Param.ApplicationRootPath.Length != 0)
            thisPath = thisPath.Replace(Param.ApplicationRootPath, "");
        // At the upload subfolder itself it rebinds the same folder, using lowercased names.
        if (thisPath.ToLower() == "/" + modelSite.UploadFolder.ToLower() + "/" + upload.ToLower())
        {
            DataBindList("/" + modelSite.UploadFolder.ToLower() + "/" + upload.ToLower(), "");
        }
        else
        {
            string[] ThisModifyPath = thisPath.Split('/');


            // The loop drops the first and last segments. For "/up/user/a", the parts ["", "up",
            // "user", "a"] rebuild "/up/user".
            for (int i = 1; i < ThisModifyPath.Length - 1; i++)
                thisPathIndex.Append("/" + ThisModifyPath[i]);

            DataBindList(thisPathIndex.ToString(), "");
        }
    }

    protected void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        ImageBut2();
    }

    /// <summary>
    /// Returns LitPath with every occurrence of the application root removed, which is the form
    /// DataBindList expects.
    /// </summary>
    private string getdirpath()
    {
        checkPathIsOk();

        string thisPath = this.LitPath.Text;
        if (Param.ApplicationRootPath.Length == 0)
            return thisPath;
        else
            return thisPath.Replace(Param.ApplicationRootPath, "");

    }

    private void ImageBut2()
    {
        DataBindList(getdirpath(), "");
    }

    /// <summary>
    /// Builds a browse link only for Type "0" names with a dot and one of the listed extensions;
    /// every other case returns an empty string.
    /// </summary>
    public string getLiuLan(string PathStr, string Type)
    {

        string liulan = string.Empty;

        if (Type == "0" && PathStr.LastIndexOf(".") != -1)
        {
            // Listed extensions break out of the switch and go on to build the link; default
            // returns the empty string early.
            switch (PathStr.Substring(PathStr.LastIndexOf("."), PathStr.Length - PathStr.LastIndexOf(".")).ToLower())
            {
                case ".htm": break;
                case ".html": break;
                case ".shtml": break;
                case ".aspx": break;
                case ".asp": break;
                case ".txt": break;
                case ".xml": break;
                case ".gif": break;
                case ".jpg": break;
                case ".bmp": break;
                case ".png": break;
                default: return liulan;
            }

            liulan = " ┊ <a href=\"" + Param.ApplicationRootPath + "/" + modelSite.UploadFolder + PathStr + "\" target=_blank>" + Resources.Lang.Common_Browse + "</a>";

        }
        return liulan;

    }

    /// <summary>
    /// Deletes depth first: files are removed, any other entry is recursed into as a directory, and
    /// then the emptied directory is removed.
    /// </summary>
    public void DeleteFolder(string dir)
    {
        foreach (string d in Directory.GetFileSystemEntries(dir))
        {
            if (System.IO.File.Exists(d))
                System.IO.File.Delete(d);
            else
                DeleteFolder(d);
        }
        System.IO.Directory.Delete(dir);
        // Runs once for every directory removed, so a nested tree rebinds the listing once per
        // level.
        ImageBut2();
    }

    /// <summary>
    /// The four sort handlers rebind the current folder, and their order is applied after "type
    /// desc".
    /// </summary>
    protected void Up_Name_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

        DataBindList(getdirpath(), "name");

    }

    protected void Down_Name_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

        DataBindList(getdirpath(), "name desc");

    }

    protected void Up_Time_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

        DataBindList(getdirpath(), "UpdateTime");

    }

    protected void Down_Time_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

        DataBindList(getdirpath(), "UpdateTime desc");

    }

    /// <summary>
    /// Builds a 230 by 230 preview table. Non-file types, and files with an empty url, show the
    /// given image. Other files are loaded from disk to get a display size from NewSize with a 220
    /// by 220 limit.
    /// </summary>
    public string GetShowTable(string image, string url, string type)
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("<table bgcolor=\"#d4d0c8\" width=\"230\" height=\"230\" cellpadding=\"2\" cellspacing=\"1\" align=\"center\">");
        sb.AppendLine("<tr>");
        sb.AppendLine("<td bgcolor=\"#ffffff\" align=\"center\">");
        if (type != "0")
            sb.AppendLine("<img src=\"" + image + "\" />");
        else
        {
            if (url.Length > 0)
            {
                //计算缩略图的大小
                System.Drawing.Image sizeimage = System.Drawing.Image.FromFile(Server.MapPath(Param.ApplicationRootPath + url));
                System.Drawing.Size newsize = new System.Drawing.Size();
                newsize = D.BLL.B_UpLoadPic.NewSize(220, 220, sizeimage.Width, sizeimage.Height);
                // Image.FromFile keeps the file locked until the image is disposed, so it is
                // released before the markup is returned.
                sizeimage.Dispose();
                sb.AppendLine("<img width=\"" + newsize.Width + "\" height=\"" + newsize.Height + "\" src=\"" + Param.ApplicationRootPath + url + "\" border=\"0\"/>");
            }
            else
                sb.AppendLine("<img src=\"" + image + "\" />");
        }
        sb.AppendLine("</td>");
        sb.AppendLine("</tr>");
        sb.AppendLine("</table>");
        return sb.ToString();
    }


    /// <summary>
    /// In grid mode, matching files get ondb as the client click of the "Delete" LinkButton rather
    /// than a row double-click, and Type "1" entries hide that button.
    /// </summary>
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;

            if (dr["Type"].ToString() == "0")
            {

                string path = dr["Name"].ToString();
                int point = path.LastIndexOf(".");
                string type = point == -1 ? string.Empty : path.Substring(point, path.Length - point).ToLower();
                switch (point == -1 ? string.Empty : filetype.ToLower())
                {
                    case "image":
                        if (modelSite.UpLoadPic.ToLower().IndexOf(type) != -1)
                        {
                            LinkButton button3 = (LinkButton)e.Item.FindControl("Delete");
                            button3.OnClientClick = "ondb('" + HttpUtility.JavaScriptStringEncode(Path.GetFileNameWithoutExtension(dr["Name"].ToString())) + "','" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(dr["Path"].ToString(), "/" + upload + "/", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) + "')";
                        }
                        break;
                    case "soft":
                        string alltype = modelSite.UpLoadPic + "|" + modelSite.UpLoadVideo + "|" + modelSite.UpLoadAudio + "|" + modelSite.UpLoadSoft + "|" + modelSite.UpLoadOther;
                        if (alltype.ToLower().IndexOf(type) != -1)
                        {
                            LinkButton button3 = (LinkButton)e.Item.FindControl("Delete");
                            button3.OnClientClick = "ondb('" + HttpUtility.JavaScriptStringEncode(Path.GetFileNameWithoutExtension(dr["Name"].ToString())) + "','" + HttpUtility.JavaScriptStringEncode(System.Text.RegularExpressions.Regex.Replace(dr["Path"].ToString(), "/" + upload + "/", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) + "')";
                        }
                        break;
                    default: break;
                }
            }

            if (dr["Type"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = dr["Name"].ToString();
                ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
                ((LinkButton)e.Item.FindControl("Delete")).Visible = false;
            }
            else
            {
                ((Literal)e.Item.FindControl("LiteralName")).Text = dr["Name"].ToString();
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;
            }

        }
    }

    /// <summary>
    /// Grid mode handles only "Next" navigation; it has no delete command here.
    /// </summary>
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        string thisLink = e.CommandArgument.ToString();
        switch (e.CommandName)
        {
            case "Next":
                DataBindList("/" + modelSite.UploadFolder + thisLink, "");
                break;
            default: break;
        }
    }
}
