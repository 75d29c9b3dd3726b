/*
 * Lists folders and files under the site's upload folder so an admin can browse, sort, delete
 * entries and pick a file, which is handed to the client-side ondb function. Page_Load reads the
 * query string into fields and shows either the table view (Repeater1 in Panel1) or the grid view
 * (DataList1 in Panel2). On the first request it creates and lists the browsing root. DataBindList
 * is the single binding path and writes the current directory into LitPath. The up, refresh, sort
 * and delete handlers read LitPath back through getdirpath or checkPathIsOk to know which folder
 * is shown. The item-bound handlers decide per row, from filetype and the site's allowed extension
 * settings, which files can be picked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Drawing;

namespace D.WebSite
{
    public partial class admin_exam_SelectUploadFile : System.Web.UI.Page
    {
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();//检查管理员的登录问题
        D.BLL.B_DirFolder bllDirFolder = new D.BLL.B_DirFolder();
        /// <summary>
        /// Display mode: 1 binds the table view (Repeater1); any other parsed value binds the grid
        /// view (DataList1). It stays 1 when the query value is missing or not an integer.
        /// </summary>
        int showtype = 1;
        protected String ControlId = string.Empty;
        /// <summary>
        /// Selection rule from the query string. Only "image" and "soft", compared
        /// case-insensitively, make files selectable; any other value leaves every file without a
        /// pick action.
        /// </summary>
        String filetype = string.Empty;
        D.BLL.B_Site bllSite=new D.BLL.B_Site();//站点的参数类
        D.Model.M_Site modelSite=new D.Model.M_Site();//站点信息
        /// <summary>
        /// Subfolder of the site upload folder that is the browsing root. The default "user" is
        /// replaced by the query value unless that value contains "..".
        /// </summary>
        string upload = "user";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sends Cache-Control: no-store, so browsers and proxies keep no copy of the listing.
            Response.Cache.SetNoStore();
            bllAdmin.CheckExamIsLogin();//检查管理员的登录问题

            modelSite = bllSite.GetModel();
            if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
            {
                try
                {
                    ControlId = Request.QueryString["ControlId"];
                }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["filetype"]))//文件类型
            {
                try
                {
                    filetype = Request.QueryString["filetype"];
                }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["showtype"]))//展现类型
            {
                try
                {
                    // A non-numeric value makes int.Parse throw; the empty catch keeps the default
                    // 1.
                    showtype =int.Parse( Request.QueryString["showtype"]);
                }
                catch { }
            }
            // Values containing ".." are ignored and "user" is kept.
            if (!string.IsNullOrEmpty(Request.QueryString["upload"]) && Request.QueryString["upload"].IndexOf("..") == -1)
            {
                try
                {
                    upload = Request.QueryString["upload"];
                }
                catch { }
            }
            // The toggle link repeats upload, filetype and ControlId with the opposite showtype,
            // so switching views keeps the other parameters.
            if (showtype == 1)//表格形式：
            {
                this.HyperLink1.ImageUrl = "../images/showtype.gif";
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
            // Only the first request creates and lists the root. On postbacks the listing is
            // rebuilt by the click and command handlers, from LitPath or from the command
            // argument.
            if (!Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../css/exam/css.css");

                //判断目录是否存在，不存在则创建
                string dirpath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/" + upload);

                // Creates the root folder on first visit, so the listing that follows has an
                // existing directory to read.
                if (!Directory.Exists(dirpath)) Directory.CreateDirectory(dirpath);
                // The path passed here has no ApplicationRootPath prefix; DataBindList adds that
                // prefix only for the text in LitPath.
                DataBindList("/" + modelSite.UploadFolder + "/" +upload, "");
            }
        }



        /// <summary>
        /// 数据绑定
        /// </summary>
        private void DataBindList(string dirpath, string order)
        {
            // LitPath holds the full virtual path, e.g. "/vdir" + "/Up/user" = "/vdir/Up/user".
            // checkPathIsOk, getdirpath and the up-one-level handler parse it on later postbacks,
            // so it must keep the form root + path.
            this.LitPath.Text = D.Common.Param.ApplicationRootPath + dirpath;
            System.Data.DataTable dt = new System.Data.DataTable();
            // The table from ListFolder must carry the columns Type ("1" folder, "0" file), Name,
            // Path, url and UpdateTime. The sort strings and item-bound handlers read them by
            // name.
            dt = bllDirFolder.ListFolder(dirpath, "/" + modelSite.UploadFolder);
            DataView dv = new DataView(dt);
            if (order == "")
            {
                // "type desc" puts folders (Type 1) before files (Type 0). Ties are then ordered
                // by name, or by the caller's order such as "UpdateTime desc".
                dv.Sort = "type desc,name";
            }
            else
            {
                dv.Sort = "type desc," + order;
            }
            // Only the control inside the visible panel is bound.
            if (showtype == 1)
            {
                this.Repeater1.DataSource = dv;
                Repeater1.DataBind();
            }
            else
            {
                this.DataList1.DataSource = dv;
                DataList1.DataBind();
            }
        }



        /// <summary>
        /// Repeater的数据绑定
        /// </summary>
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator items have no DataItem, so only data rows are
            // processed.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))//绑定数据行
            {
                System.Data.DataRow r = ((System.Data.DataRowView)e.Item.DataItem).Row;
                HtmlTableRow TrCell = (HtmlTableRow)e.Item.FindControl("TrCell");
                if (r["Type"].ToString() == "0")//文件
                {
                    #region//文件类型分析
                    //文件类型分析
                    string name = r["Name"].ToString();
                    // The extension runs from the last dot and includes the dot: "Photo.JPG" gives
                    // ".jpg", and a name without a dot gives "".
                    int index = name.LastIndexOf(".");
                    string extname = index == -1 ? "" : name.Substring(index, name.Length - index).ToLower();
                    // An empty extension switches on "", which matches no case. Files without an
                    // extension therefore never become selectable, whatever filetype is.
                    switch (extname.Length == 0 ? "" : filetype.ToLower())
                    {
                        case "image":
                            // Substring test of the dotted extension against the site's picture
                            // setting, so the setting must contain the extension in the same form.
                            if (modelSite.UpLoadPic.ToLower().IndexOf(extname) != -1)
                            {
                                // ondb receives the row's Path with every "/"+upload+"/" removed,
                                // ignoring case: with upload "user", "/user/a/b.jpg" becomes
                                // "a/b.jpg". JavaScriptStringEncode escapes quotes, so the value
                                // stays inside the single-quoted literal.
                                TrCell.Attributes.Add("ondblclick", "ondb('" + HttpUtility.JavaScriptStringEncode(Regex.Replace(r["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "')");
                                TrCell.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick);
                                TrCell.Attributes.Add("style", "cursor: hand;");
                            }
                            break;
                        case "soft":
                            // The "soft" rule accepts an extension found anywhere in the five
                            // extension settings joined with "|".
                            string str = modelSite.UpLoadPic + "|" +
                                            modelSite.UpLoadVideo + "|" +
                                            modelSite.UpLoadAudio + "|" +
                                            modelSite.UpLoadSoft + "|" +
                                            modelSite.UpLoadOther;

                            if (str.ToLower().IndexOf(extname) != -1)
                            {
                                // Unlike the image case, ondb gets two arguments here: the file
                                // name without its extension (e.g. "report" for "report.pdf") and
                                // the trimmed path.
                                TrCell.Attributes.Add("ondblclick", "ondb('" + HttpUtility.JavaScriptStringEncode(System.IO.Path.GetFileNameWithoutExtension(r["Name"].ToString())) + "','" + HttpUtility.JavaScriptStringEncode(Regex.Replace(r["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "')");
                                TrCell.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick);
                                TrCell.Attributes.Add("style", "cursor: hand;");
                            }
                            break;
                    }
                    #endregion
                    // Every file row, selectable or not, gets hover handlers on its second cell:
                    // Move receives the row's url, and Out runs when the pointer leaves. Folder
                    // rows get none.
                    TrCell.Cells[1].Attributes.Add("onmousemove", "Move('" + HttpUtility.JavaScriptStringEncode(r["url"].ToString()) + "')");
                    TrCell.Cells[1].Attributes.Add("onmouseout", "Out()");

                }
                // Folders show their name in the LinkButton and hide the Literal; files do the
                // reverse, so only folder names are clickable.
                if (r["Type"].ToString() == "1")//文件夹
                {
                    ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = r["Name"].ToString();
                    ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
                }
                else
                {
                    ((Literal)e.Item.FindControl("LiteralName")).Text = r["Name"].ToString();
                    ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;
                }
            }
        }
        /// <summary>
        /// Repeater的命令处理
        /// </summary>
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {//文件夹进入命令
            // The argument is a path below the upload folder and must start with "/", because it
            // is appended directly to "/" + UploadFolder.
            String arg = e.CommandArgument.ToString();
            switch (e.CommandName)
            {
                case "Next":
                    // Binding the chosen folder also records it in LitPath for the up, refresh and
                    // sort handlers.
                    DataBindList("/" + modelSite.UploadFolder + arg, "");//绑定目录
                    break;
                case "Delete":
                    // DeleteFolder is tried first. For a file path, Directory.GetFileSystemEntries
                    // throws, and the catch deletes the entry as a single file instead.
                    try
                    {
                        DeleteFolder(Server.MapPath(D.Common.Param.ApplicationRootPath + ("/" + modelSite.UploadFolder + (arg))));
                    }
                    catch
                    {
                        System.IO.File.Delete(Server.MapPath(D.Common.Param.ApplicationRootPath + ("/" + modelSite.UploadFolder + (arg))));
                    }
                    // Rebinds the folder recorded in LitPath, so the removed entry drops out of
                    // the list.
                    ImageBut2();
                    break;
            }
        }

        /// <summary>
        /// 检查显示路径是否合法
        /// </summary>
        private void checkPathIsOk()
        {
            // Validates LitPath by splitting it on "/": "/vdir/Up/user" gives ["", "vdir", "Up",
            // "user"], so index 1 is the virtual directory and index 2 the upload folder.
            string PathStr = LitPath.Text;
            string[] strarr = PathStr.Split('/');
            // ApplicationRootPath is compared with its slashes removed, so "/vdir" matches the
            // segment "vdir"; both comparisons ignore case.
            if (D.Common.Param.ApplicationRootPath.Length > 0)//虚拟目录的情况
            {
                // Fewer than three parts means nothing follows the virtual directory; for example
                // "/vdir" splits into two parts.
                if (strarr.Length < 3)
                {
                    // On a mismatch, AdminMsg receives status 0 and an error list with a link back
                    // to the upload list.
                    D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                    return;
                }
                else if (strarr[1].ToLower() == D.Common.Param.ApplicationRootPath.ToLower().Replace("/", "") && strarr[2].ToLower() == modelSite.UploadFolder.ToLower())
                {

                }
                else
                {
                    D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                    return;
                }
            }
            else
            {//普通根目录情况
                // Root-level case: "/Up/user" gives ["", "Up", "user"], and index 1 must equal the
                // upload folder, ignoring case.
                if (strarr[1].ToLower() == modelSite.UploadFolder.ToLower())
                {

                }
                else
                {
                    D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/uploadList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                    return;
                }
            }
        }
        /// <summary>
        /// 返回上一层目录
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            checkPathIsOk();
            StringBuilder sb = new StringBuilder();
            string PathStr = LitPath.Text;
            if (D.Common.Param.ApplicationRootPath.Length > 0)
            {
                // Removes the virtual directory, so PathStr has the form DataBindList expects.
                PathStr = PathStr.Replace(D.Common.Param.ApplicationRootPath, "");//去掉虚拟目录
            }
            // At the browsing root ("/up/user", compared in lower case) the root is bound again
            // instead of its parent, so this button never climbs above the upload subfolder.
            if (PathStr.ToLower() == ("/" + modelSite.UploadFolder.ToLower() + "/" + upload.ToLower()))
            {
                DataBindList("/" + modelSite.UploadFolder.ToLower() + "/" + upload.ToLower(), "");
                return;
            }
            // Drops the last segment: "/Up/user/a/b" splits into ["", "Up", "user", "a", "b"], and
            // the loop joins indexes 1 to 3 into "/Up/user/a".
            string[] strarr = PathStr.Split('/');
            for (int i = 1; i < (strarr.Length - 1); i++)
            {
                sb.Append("/" + strarr[i]);
            }
            DataBindList(sb.ToString(), "");
        }


        /// <summary>
        /// 刷新
        /// </summary>
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            ImageBut2();
        }

        /// <summary>
        /// 取得目录路径
        /// </summary>
        /// <returns></returns>
        private String getdirpath()
        {
            checkPathIsOk();
            StringBuilder sb = new StringBuilder();
            string PathStr = LitPath.Text;
            // Returns LitPath unchanged when there is no virtual directory; otherwise removes the
            // prefix, so "/vdir/Up/user" becomes "/Up/user".
            if (D.Common.Param.ApplicationRootPath.Length == 0) { return PathStr; }
            return PathStr.Replace(D.Common.Param.ApplicationRootPath, "");//去掉虚拟目录的情况
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void ImageBut2()
        {
            // Rebinds the folder recorded in LitPath with the default folders-first, name order,
            // so any sort chosen earlier is dropped.
            DataBindList(getdirpath(), "");
        }
        /// <summary>
        /// 浏览
        /// </summary>
        public String getLiuLan(string PathStr, string Type)
        {
            string flag = string.Empty;

            // Only files (Type "0") with one of the listed page, text or image extensions get a
            // browse link; everything else returns an empty string.
            if (Type == "0")//只有文件的情况下才有预览功能
            {
                if (PathStr.LastIndexOf(".") != -1)
                {
                    // The extension is taken from the last dot and lowercased, so "Index.HTML"
                    // matches ".html".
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
                            // PathStr is treated as relative to the upload folder and appended
                            // after the root and folder name; the link opens in a new window.
                            flag = " ┊ <a href=\"" + D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + PathStr + "\" target=_blank>" + Resources.Lang.Common_Browse + "</a>";
                            break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 递归删除文件夹目录及文件
        /// </summary>
        /// <param name="dir"></param>
        public void DeleteFolder(string dir)
        {
            // Works depth-first: files are deleted and subfolders recursed into. Directory.Delete
            // below therefore runs only on an emptied directory, since it refuses a non-empty one.
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (System.IO.File.Exists(d))
                    System.IO.File.Delete(d);                          //直接删除其中的文件                         
                else
                    DeleteFolder(d);                           //递归删除子文件夹 
            }
            Directory.Delete(dir);                                //删除已空文件夹                 
            // Each call, including each recursive one, rebinds the listing from LitPath once its
            // directory is gone.
            ImageBut2();
        }

        /// <summary>
        /// 名称升序排列
        /// </summary>
        protected void Up_Name_Click(object sender, ImageClickEventArgs e)
        {
            // Order strings are appended after "type desc," in DataBindList, so folders stay ahead
            // of files in every sort.
            DataBindList(getdirpath(), "name");
        }

        /// <summary>
        /// 名称降序排列
        /// </summary>
        protected void Down_Name_Click(object sender, ImageClickEventArgs e)
        {
            DataBindList(getdirpath(), "name desc");
        }

        /// <summary>
        /// 修改时间升序排列
        /// </summary>
        protected void Up_Time_Click(object sender, ImageClickEventArgs e)
        {
            DataBindList(getdirpath(), "UpdateTime");
        }

        /// <summary>
        /// 修改时间降序排列
        /// </summary>
        protected void Down_Time_Click(object sender, ImageClickEventArgs e)
        {
            DataBindList(getdirpath(), "UpdateTime desc");
        }

        /// <summary>
        /// Builds the HTML for one grid cell: a 230×230 table whose cell holds either a scaled
        /// preview of the file at url or the icon passed in as image.
        /// </summary>
        public string GetShowTable(string image, string url, string type)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<table bgcolor=\"#d4d0c8\" width=\"230\" height=\"230\" cellpadding=\"2\" cellspacing=\"1\" align=\"center\">");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td bgcolor=\"#ffffff\" align=\"center\">");
            if (type == "0")//是文件
            {
                // A non-empty url on a file means an image preview; the file is opened with
                // System.Drawing only to read its width and height.
                if (url.Length > 0)
                {
                    // The using block disposes the Image, which releases the file on disk.
                    using (System.Drawing.Image i = System.Drawing.Image.FromFile(Server.MapPath(D.Common.Param.ApplicationRootPath + url)))
                    {
                        System.Drawing.Size size = new System.Drawing.Size();
                        // NewSize gets the 220×220 box and the real dimensions. Its returned width
                        // and height go on the img tag, while src still points to the original
                        // file.
                        size = D.BLL.B_UpLoadPic.NewSize(220, 220, i.Width, i.Height);
                        sb.AppendLine("<img width=\"" + size.Width + "\" height=\"" + size.Height + "\" src=\"" +D.Common.Param.ApplicationRootPath + url + "\" border=\"0\"/>");
                    }
                }
                else
                {
                    // Files without a url, and all folders, use the icon passed in as image.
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
        /// DataList的数据绑定
        /// </summary>
        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Uses the same extension and filetype rules as the table view. Here a selectable file
            // gets ondb on its Delete link's client click instead of a double-click, and ondb
            // always receives only the trimmed path, even for "soft".
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))//绑定数据行
            {
                System.Data.DataRow r = ((System.Data.DataRowView)e.Item.DataItem).Row;
                if (r["Type"].ToString() == "0")//文件
                {
                    #region//文件类型分析
                    //文件类型分析
                    string name = r["Name"].ToString();
                    int index = name.LastIndexOf(".");
                    string extname = index == -1 ? "" : name.Substring(index, name.Length - index).ToLower();
                    switch (extname.Length == 0 ? "" : filetype.ToLower())
                    {
                        case "image":
                            if (modelSite.UpLoadPic.ToLower().IndexOf(extname) != -1)
                            {
                                ((LinkButton)e.Item.FindControl("Delete")).OnClientClick = "ondb('" + HttpUtility.JavaScriptStringEncode(Regex.Replace(r["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "')";
                            }

                            break;
                        case "soft":
                            string str = modelSite.UpLoadPic + "|" +
                                            modelSite.UpLoadVideo + "|" +
                                            modelSite.UpLoadAudio + "|" +
                                            modelSite.UpLoadSoft + "|" +
                                            modelSite.UpLoadOther;

                            if (str.ToLower().IndexOf(extname) != -1)
                                ((LinkButton)e.Item.FindControl("Delete")).OnClientClick = "ondb('" + HttpUtility.JavaScriptStringEncode(Regex.Replace(r["Path"].ToString(), "/" + upload + "/", "", RegexOptions.IgnoreCase)) + "')";
                            break;
                    }
                    #endregion
                }
                // Folders also hide the Delete link; file rows keep it visible whether or not a
                // client click was set.
                if (r["Type"].ToString() == "1")//文件夹
                {
                    ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = r["Name"].ToString();
                    ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
                    ((LinkButton)e.Item.FindControl("Delete")).Visible = false;
                }
                else
                {
                    ((Literal)e.Item.FindControl("LiteralName")).Text = r["Name"].ToString();
                    ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;


                }
            }
        }
        /// <summary>
        /// DataList的命令处理
        /// </summary>
        protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
        {//文件夹进入命令
            String arg = e.CommandArgument.ToString();
            // The grid view handles only Next; any other command name is ignored here.
            switch (e.CommandName)
            {
                case "Next":
                    DataBindList("/" + modelSite.UploadFolder + arg, "");//绑定目录
                    break;
            }
        }

    }
}
