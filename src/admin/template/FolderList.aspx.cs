/*
 * Gives an admin a file browser over the active template program's folder. It lists entries, opens
 * subfolders, goes up, refreshes, sorts by name or time, creates folders and deletes files or
 * folders. LitPath holds the current folder, including the application root prefix. DataBindList
 * writes it, and the other handlers read it back, strip the root and rebind. checkPathIsOk runs
 * before the up, refresh, sort and create actions and reports an error through AdminMsg when the
 * path does not start at the template folder. Rows come from ListFolder, sorted with folders ahead
 * of files.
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
using D.Common;

public partial class admin_template_FolderList : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected ScriptManager ScriptManager1;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected Literal Literal2;
    protected Label LitPath;
    protected Repeater Repeater1;
    protected TextBox FolderName;
    protected Button Button1;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin(); //得到调用方法的类
    private D.BLL.B_DirFolder bllDirFolder = new D.BLL.B_DirFolder(); //得到调用方法的类
    /// <summary>
    /// Replaced by bllSite.GetModel on every request; its TemplateFolder is the base of every path
    /// this page builds.
    /// </summary>
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();

    protected void Page_Load(object sender, EventArgs e)
    {

        // Runs on every request, postbacks included, before any event handler.
        bllAdmin.CheckIsLogin("Template");
        // Reloaded on every request because page fields do not survive between postbacks, and
        // every handler needs TemplateFolder.
        modelSite = bllSite.GetModel();
        if (!this.Page.IsPostBack)
        {
            //语言包皮肤
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            // The first view is the root of the program in use, e.g. "/template" + "/" + "default"
            // gives "/template/default".
            DataBindList("/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName(), "");
        }
    }
    /// <summary>
    /// The dirpath argument is relative to the application root and starts with "/". An empty order
    /// string means sort folders first, then by name.
    /// </summary>
    private void DataBindList(string dirpath, string order)
    {
        // Stores the prefixed path so that later postbacks know which folder is shown; every
        // handler derives its folder from this text.
        LitPath.Text = D.Common.Param.ApplicationRootPath + dirpath;
        DataTable data = new DataTable();
        // Passes the template program root alongside the folder being listed.
        data = bllDirFolder.ListFolder(dirpath, ("/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName()));
        DataView dv = new DataView(data);
        if (order == "")
        {
            // Type "1" is a folder and "0" a file, so "type desc" puts folders before files.
            dv.Sort = "type desc,name";
        }
        else
        {
            // The chosen order is only a second key, e.g. "name desc" gives "type desc,name desc",
            // so folders stay grouped at the top.
            dv.Sort = "type desc," + order;
        }
        Repeater1.DataSource = dv;
        Repeater1.DataBind();
    }

    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no DataItem, so only data rows are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow curr = ((DataRowView)e.Item.DataItem).Row;
            //获取TYPE
            //0=文件  1=文件夹
            LinkButton linkbt = (LinkButton)e.Item.FindControl("Delete");
            // Returning false from the browser confirm cancels the postback, so the delete runs
            // only after the user agrees.
            linkbt.OnClientClick = "return confirm('" + Resources.Lang.Common_Confirm + "')";

            // A folder shows its name in the LinkButton so it can be clicked. The plain Literal is
            // hidden; files get the reverse.
            if (curr["Type"].ToString() == "1")
            {//表示是文件夹            
                LinkButton linkbt2 = (LinkButton)e.Item.FindControl("LinkButtonName");
                Literal LiteralName = (Literal)e.Item.FindControl("LiteralName");
                linkbt2.Text = curr["Name"].ToString();
                LiteralName.Visible = false;
            }
            else
            {
                Literal LiteralName = (Literal)e.Item.FindControl("LiteralName");
                LiteralName.Text = curr["Name"].ToString();
                LinkButton linkbt2 = (LinkButton)e.Item.FindControl("LinkButtonName");
                linkbt2.Visible = false;
            }
        }
    }

    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The argument is appended directly after the template program root, so it must begin with
        // "/".
        string dirpath = e.CommandArgument.ToString();
        switch (e.CommandName)
        {
            case "Next": //下一级
                DataBindList("/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + dirpath, "");
                break;
            case "Delete": //删除文件
                try
                {
                    // Getting the entries of a path that names a file throws, so the catch falls
                    // back to deleting it as a single file.
                    DeleteFolder(Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + dirpath));
                }
                catch
                {
                    System.IO.File.Delete(Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + dirpath));
                }
                // Rebinds the folder still held in LitPath, so the list reflects the deletion.
                ImageBut2();
                break;
        }
    }
    //检查当前目录是否正确--------------
    private void checkPathIsOk()
    {
        //首先判断用户输入的路径是否正确，对应的文件夹是否存在，
        //不能让用户定位到根目录之外

        string currpath = LitPath.Text;
        // With root "/app", "/app/template/default" splits to "", "app", "template", "default".
        // Index 0 is empty because of the leading slash.
        string patharr = currpath.ToString();
        char[] splitstr = { '/' };
        String[] mystr = patharr.Split(splitstr);
        //判断网站根目录是否设置
        if (Param.ApplicationRootPath.Length > 0)
        {       
         //相对方式              
            if (mystr.Length < 4)
            {
                // Fewer than four pieces means the path is shorter than root/template
                // folder/program folder.
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/FolderList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
            }
            else
            {
                // Compares case-insensitively. The root has every "/" removed, so only a
                // one-segment root such as "/app" can equal mystr[1].
                if ( mystr[1].ToLower() == Param.ApplicationRootPath.ToLower().Replace("/", "")&& mystr[2].ToLower()==(modelSite.TemplateFolder.ToLower()??""))
                {

                }
                else
                {
                  D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/FolderList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                }
            }
        }
        else
        {//绝对方式
            // Without a root, "/template/default" splits to "", "template", "default", so the
            // template folder sits at index 1.
            if (mystr[1].ToLower() != (modelSite.TemplateFolder.ToLower()??""))
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/FolderList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");

        }





    }


    //返回
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Validates before LitPath is trusted as the starting point.
        checkPathIsOk();

        string currpath = LitPath.Text;
        string patharr = currpath;
        // Strips the root so the path matches the form DataBindList expects.
        if (Param.ApplicationRootPath.Length != 0)
            patharr = currpath.Replace( Param.ApplicationRootPath,"") ;
        StringBuilder tpath = new StringBuilder();
        // At the template program root the path is rebound unchanged, so "up" never leaves it.
        // Otherwise the last segment is dropped.
        if (  patharr .ToLower() != "/" + modelSite.TemplateFolder.ToLower() + "/" + bllTemplateProgram.GetUseFolderName().ToLower() )
        {
            char[] spc = { '/' };
            String[] partsarr = patharr.Split(spc);
            // Skips the empty first piece and the last one, e.g. "/template/default/css/img"
            // becomes "/template/default/css".
            for (int i = 1; i < partsarr.Length - 1; i++)
                tpath.Append("/" + partsarr[i]);
          
        }
        else
        {
            tpath.Append("/" + modelSite.TemplateFolder +"/"+ bllTemplateProgram.GetUseFolderName());
        }
        DataBindList(tpath.ToString(), "");

    }
    //刷新
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        ImageBut2();
    }
    //获得当前目录---
    private String getdirpath()
    {
        // Validates LitPath before returning it as the folder to rebind.
        checkPathIsOk();

        StringBuilder tpath = new StringBuilder();
        string currpath = LitPath.Text;
        //判断网站根目录是否设置
        if (Param.ApplicationRootPath.Length == 0)
        {
            return currpath;
        }
        else
        {
            return currpath.Replace(Param.ApplicationRootPath, "");
        }


    }
    private void ImageBut2()
    {
        // Rebinds the current folder with the default folders-then-name order.
        DataBindList(getdirpath(), "");
    }
    //创建目录
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validates first so the folder can only be created under the checked path.
        checkPathIsOk();


        string currpath = LitPath.Text;
        string FolderName = this.FolderName.Text;
        // LitPath already carries the root prefix, so it maps straight to a physical path.
        // FolderName is the text box value, which hides the field.
        string tempfolder = Server.MapPath(currpath + "/" + FolderName);
        // An existing folder is reported through AdminMsg and nothing is created.
        if (System.IO.Directory.Exists(tempfolder))
        {
            D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_2 + "</li><li><a href='template/FolderList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
        }
        else
        {
            System.IO.Directory.CreateDirectory(tempfolder);
            //判断网站根目录是否设置
            if (Param.ApplicationRootPath.Length != 0)
            {
                // Rebinds the folder just added to, with the root stripped as DataBindList needs.
                DataBindList(currpath.Replace(Param.ApplicationRootPath, ""), "");
            }
            else
            {
                DataBindList(currpath, "");
            }
        }
    }
    //创建文件
    protected void Button2_Click(object sender, EventArgs e)
    { 
    }



    /// <summary>
    /// 获取浏览当前设计模块
    /// </summary>
    /// <param name="PathStr">路径</param>
    /// <param name="Type">类型</param>
    /// <returns></returns>
    public string getLiuLan(string PathStr, string Type)
    {
        // Returns an empty string for folders, for names without a dot and for extensions outside
        // the list.
        string StrLiuLan = string.Empty;
        if (Type == "0" && PathStr.LastIndexOf(".") != -1)
        {
            // Takes everything from the last dot, lowercased, e.g. "/index.HTML" gives ".html". A
            // dot in a folder name, as in "/a.b/file", gives ".b/file" and falls to default.
            switch (PathStr.Substring(PathStr.LastIndexOf("."), PathStr.Length - PathStr.LastIndexOf(".")).ToLower())
            {
                case ".htm":
                    break;
                case ".html":
                    break;
                case ".shtml":
                    break;
                case ".aspx":
                    break;
                case ".asp":
                    break;
                case ".txt":
                    break;
                case ".xml":
                    break;
                case ".config":
                    break;
                case ".js":
                    break;
                case ".css":
                    break;
                default:
                    return StrLiuLan;
            }

            // Builds text-edit, HTML-edit, label-list and browse links. A fresh Guid in each
            // editor URL makes every URL differ. The browse link points at the file under the
            // site's template program folder.
            StrLiuLan = " ┊ <a href=\"javascript:\" onclick=\"WinOpenLhgDialog('Text编辑模板','../../" + D.Common.Function.GetAdminFolder() + "/template/TextEdit.aspx?" + System.Guid.NewGuid().ToString()
                + "&path=" + PathStr + "',780,480,'" + D.Common.Function.GetCssName() + "')\">" + Resources.Lang.Template_List_Item_TextEdit + "</a> ┊ <a href=\"javascript:\" onclick=\"WinOpenLhgDialog('HTML编辑模板','../../"
  + D.Common.Function.GetAdminFolder() + "/template/HtmlEdit.aspx?" + System.Guid.NewGuid().ToString() + "&path=" + PathStr + "',780,480,'" + D.Common.Function.GetCssName() + "')\">" + Resources.Lang.Template_List_Item_HTMLEdit + "</a> ┊ <a href='labelList.aspx?path=" + PathStr + "'>列出标签</a> ┊ <a href=\"" + Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + PathStr + "\" target=_blank>" + Resources.Lang.Common_Browse + "</a>";

        }

        return StrLiuLan;
    }


    //删除文件夹
    public void DeleteFolder(string dir)
    {

        // Deletes files in place and recurses into subfolders, so each directory is empty before
        // Directory.Delete runs on it.
        foreach (string d in Directory.GetFileSystemEntries(dir))
        {
            if (File.Exists(d))
                File.Delete(d); //直接删除其中的文件                        
            else
                DeleteFolder(d); //递归删除子文件夹 
        }
        Directory.Delete(dir); //删除已空文件夹                    
        // Runs once for every directory removed, rebinding the list from LitPath each time.
        ImageBut2();
    }
    //名称排序
    protected void Up_Name_Click(object sender, ImageClickEventArgs e)
    {

        // Sort handlers pass only the secondary key; DataBindList keeps folders first.
        DataBindList(getdirpath(), "name");

    }
    protected void Down_Name_Click(object sender, ImageClickEventArgs e)
    {
        DataBindList(getdirpath(), "name desc");
    }
    //时间
    protected void Up_Time_Click(object sender, ImageClickEventArgs e)
    {
        DataBindList(getdirpath(), "UpdateTime");
    }
    protected void Down_Time_Click(object sender, ImageClickEventArgs e)
    {
        DataBindList(getdirpath(), "UpdateTime desc");
    }  
  


}
