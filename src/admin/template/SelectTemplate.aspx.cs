/*
 * Shows the active template folder in a dialog so the user can browse it and pick a file, whose
 * path is handed to a client-side ondb function. Page_Load reads ControlId and, on first load,
 * binds the template root. DataBindList writes the shown folder into LitPath and rebinds Repeater1
 * from bllDirFolder.ListFolder, always putting folders before files. LitPath therefore carries the
 * current location across postbacks. The up, refresh and four sort buttons read it back, strip the
 * application root, validate it with checkPathIsOk and rebind. Repeater1_ItemDataBound makes only
 * files with listed extensions selectable, and Repeater1_ItemCommand opens a folder when its name
 * link is clicked.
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

public class admin_template_SelectTemplate : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected ScriptManager ScriptManager1;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected Literal Literal2;
    protected Label LitPath;
    protected Repeater Repeater1;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_DirFolder bllDirFolder = new D.BLL.B_DirFolder();
    /// <summary>
    /// Protected so the page markup, which derives from this class, can reference it. It stays
    /// empty when the query string has no ControlId.
    /// </summary>
    protected string ControlId = string.Empty;
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // No-store means each postback listing is built fresh, not taken from a cache.
        Response.Cache.SetNoStore();
        modelSite = bllSite.GetModel();
        #region 获取 ControlId,例如:selectCssFile
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            { }
        }
        #endregion

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            Header.Title = Resources.Lang.Template_Select;
            // The first view is the root of the active template folder with the default sort.
            DataBindList("/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName(), "");
        }

    }

    #region 数据绑定DataBindList
    /// <summary>
    /// dirpath is a site-relative folder path beginning with "/", such as "/Template/default/skin".
    /// order is an extra sort clause, or "" for the default sort by name.
    /// </summary>
    private void DataBindList(string dirpath, string order)
    {
        // The application root prefix is added here. Every handler that reads LitPath back removes
        // it again before calling this method.
        LitPath.Text = D.Common.Param.ApplicationRootPath + dirpath;
        DataTable dt = new DataTable();
        // The folder to list and the template root are both passed to ListFolder. The returned
        // table must have Type, Name, Path and UpdateTime columns, because the sort and the row
        // binding use them.
        dt = bllDirFolder.ListFolder(dirpath, "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName());
        DataView dv = new DataView(dt);
        // "type desc" always comes first, so Type 1 rows (folders) sort above Type 0 rows (files).
        // For example, order "UpdateTime desc" gives "type desc,UpdateTime desc".
        if (order == "")
        {
            dv.Sort = "type desc,name";
        }
        else
        {
            dv.Sort = "type desc," + order;
        }

        Repeater1.DataSource = dv;
        Repeater1.DataBind();
    }
    #endregion

    #region Repeater1_ItemDataBound
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows have no DataItem, so only data rows are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow rowv = ((DataRowView)e.Item.DataItem).Row;
            HtmlTableRow trr = (HtmlTableRow)e.Item.FindControl("TrCell");
            // Type "0" marks a file. Only files can get selection handlers; folders are handled by
            // the name link below.
            if (rowv["Type"].ToString() == "0")
            {
                //判断合法的文件格式
                string fpp = rowv["Name"].ToString();
                // The extension starts at the last dot. A name with no dot gives postt equal to
                // the length, so the extension is empty and falls to the default case. For
                // "Index.HTML", postt is 5 and the lower-cased extension ".html" matches.
                int postt = fpp.LastIndexOf(".") < 0 ? fpp.Length : fpp.LastIndexOf(".");
                // Every listed extension gets the same treatment: a double-click handler, a
                // tooltip, a pointer cursor and a "选择" link, all calling ondb with the row's Path.
                // Any other extension leaves the row plain and unselectable.
                switch (fpp.Substring(postt, fpp.Length - postt).ToLower())
                {
                    case ".html":
                        // ondb receives the Path column value inside single quotes in the
                        // generated script.
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        // The ?? "" adds an empty title when the resource string is missing,
                        // instead of passing null.
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".htm":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".asp":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".aspx":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".config":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".xml":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".txt":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".js":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".shtml":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".xls":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".zip":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    case ".rar":
                        trr.Attributes.Add("ondblclick", "ondb('" + rowv["Path"].ToString() + "')");
                        trr.Attributes.Add("title", Resources.Lang.Template_Select_ondblclick ?? "");
                        trr.Attributes.Add("style", "cursor: pointer;");
                        ((Literal)e.Item.FindControl("LitSelect")).Text = "<a href=\"javascript:\" onclick=\"ondb('" + rowv["Path"].ToString() + "')\">选择";
                        break;
                    default:
                        break;
                }
            }
            //目录
            if (rowv["Type"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Text = rowv["Name"].ToString();
                ((Literal)e.Item.FindControl("LiteralName")).Visible = false;
            }
            else
            {//文件
                ((Literal)e.Item.FindControl("LiteralName")).Text = rowv["Name"].ToString();
                ((LinkButton)e.Item.FindControl("LinkButtonName")).Visible = false;
            }
        }

    }
    #endregion

    #region Repeater1_ItemCommand
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // For a folder row's link, the command argument is appended directly after the template
        // root. For example, "/skin" under "/Template/default" lists "/Template/default/skin".
        string arg = e.CommandArgument.ToString();
        switch (e.CommandName)
        {
            case "Next":
                DataBindList("/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + arg, "");
                break;
            // Any other command name leaves the listing unchanged.
            default:
                break;
        }
    }
    #endregion

    #region 判断路径是否合法
    /// <summary>
    /// Splits LitPath on "/" and compares its leading segments with the configured folders. For
    /// example, "/site/Template/default/skin" gives ["", "site", "Template", "default", "skin"].
    /// With an application root, at least four parts are needed, and parts 1 and 2 must equal the
    /// root (with slashes removed) and the template folder, ignoring case. Without a root, only
    /// part 1 is compared. On any mismatch it calls AdminMsg with an error and a link back to
    /// FolderList.aspx.
    /// </summary>
    private void checkPathIsOk()
    {
        string currentlink = LitPath.Text;
        //验证当前要浏览的目录是否合法
        string[] currentstra = currentlink.Split('/');
        if (D.Common.Param.ApplicationRootPath.Length > 0)
        {
            // Fewer than four parts means the path stops at or above the template folder, such as
            // "/site/Template".
            if (currentstra.Length < 4)
            { //模板文件主目录本身
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/FolderList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
            }
            else
            {
                // An ApplicationRootPath of "/site" becomes "site" after the slash is removed, so
                // it can match the split segment.
                if (currentstra[1].ToLower() != D.Common.Param.ApplicationRootPath.ToLower().Replace("/", "") || currentstra[2].ToLower() != modelSite.TemplateFolder.ToLower())
                {
                    D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/FolderList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
                }
            }
        }
        else
        {
            if (currentstra[1].ToLower() != modelSite.TemplateFolder.ToLower())
            {
                D.Common.Function.AdminMsg(0, "<li>" + Resources.Lang.Template_Error_1 + "</li><li><a href='template/FolderList.aspx'>" + Resources.Lang.Template_Error_BackList + "</a></li>");
            }
        }
    }
    #endregion

    #region 单击向上按钮 ImageButton1_Click
    /// <summary>
    /// Moves the listing one folder up, but never above the active template folder.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        checkPathIsOk();
        StringBuilder secPath = new StringBuilder();
        string goUplink = LitPath.Text;
        if (D.Common.Param.ApplicationRootPath.Length != 0)
        {
            // Removes the application root so goUplink has the same form DataBindList takes.
            goUplink = goUplink.Replace(D.Common.Param.ApplicationRootPath, "");
        }
        // Both sides are lower-cased, so case differences in LitPath still count as being at the
        // root, which is simply listed again.
        if (goUplink.ToLower() == "/" + modelSite.TemplateFolder.ToLower() + "/" + bllTemplateProgram.GetUseFolderName().ToLower())
        {
            DataBindList("/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName(), "");
            return;
        }
        string[] temp = goUplink.Split('/');
        // Drops the last segment: "/Template/default/skin/css" splits into five parts, i runs
        // 1..3, and secPath becomes "/Template/default/skin".
        for (int i = 1; i < temp.Length - 1; i++)
        {
            secPath.Append("/" + temp[i]);
        }
        DataBindList(secPath.ToString(), "");
    }
    #endregion

    #region 单击刷新按钮 ImageButton2_Click
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        ImageBut2();
    }
    /// <summary>
    /// Validates LitPath and returns the shown folder in DataBindList's form, with the application
    /// root removed. Refresh and all four sort buttons go through it, so they stay on the current
    /// folder.
    /// </summary>
    private string getdirpath()
    {
        checkPathIsOk();
        string goUplink = LitPath.Text;
        if (D.Common.Param.ApplicationRootPath.Length == 0)
        {
            return goUplink;
        }
        else
        {
            return goUplink.Replace(D.Common.Param.ApplicationRootPath, "");
        }
    }
    /// <summary>
    /// Rebinds the current folder with the default name order.
    /// </summary>
    private void ImageBut2()
    {
        DataBindList(getdirpath(), "");
    }
    #endregion

    #region 单击排序按钮 Up_Name_Click、Down_Name_Click、Up_Time_Click、Down_Time_Click
    protected void Up_Name_Click(object sender, ImageClickEventArgs e)
    {
        // "name" gives the sort "type desc,name", so folders still come first and each group is
        // ordered by name.
        DataBindList(getdirpath(), "name");
    }

    protected void Down_Name_Click(object sender, ImageClickEventArgs e)
    {
        // Descending by name, still after the folders-first clause.
        DataBindList(getdirpath(), "name desc");
    }

    protected void Up_Time_Click(object sender, ImageClickEventArgs e)
    {
        // Uses the UpdateTime column of the ListFolder table, oldest first within folders and
        // within files.
        DataBindList(getdirpath(), "UpdateTime");
    }

    protected void Down_Time_Click(object sender, ImageClickEventArgs e)
    {
        // Newest first within each group.
        DataBindList(getdirpath(), "UpdateTime desc");
    }
    #endregion

}
