/*
 * Backs up the database by copying the file named in the DataPath app setting into the folder
 * named in the BackUpSQL app setting. Page_Load runs the "BackupDatabase" login check first. The
 * copy keeps the source file's extension, takes its base name from Function.GetFileName, and
 * reports success or failure through Function.AdminMsg.
 */
using System;
using System.Web.UI;
using System.IO;
using System.Configuration;
using D.BLL;
using D.Common;

/// <summary>
/// 描述：备份数据库
/// </summary>
public partial class admin_other_BackupDatabase : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("BackupDatabase");
        if (!Page.IsPostBack)//判断是否初次加载页面
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    /// <summary>
    /// 开始备份数据
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string selectValue = ConfigurationManager.AppSettings["DataPath"];//获取旧数据库地址
        string targetPath = ConfigurationManager.AppSettings["BackUpSQL"];//获取要备份的数据库路径
        // The check and the creation both use the mapped physical path, so the target folder
        // exists before File.Copy runs.
        if (!Directory.Exists(Server.MapPath(targetPath)))//如果目标文件夹路径不存在，则创建
        {
            Directory.CreateDirectory(Server.MapPath(targetPath));
        }

        string ExtensionName = Path.GetExtension(selectValue);//获得文件的扩展名

        string FileName = Function.GetFileName();//获得文件名
        string localFile = Server.MapPath(Param.ApplicationRootPath + selectValue);//旧数据库的绝对路径 
        // Paths are joined as plain strings, so BackUpSQL needs its trailing slash for the new
        // file to land inside that folder rather than beside it.
        string dectFile = Server.MapPath(Param.ApplicationRootPath + targetPath + FileName + ExtensionName);//新数据库的绝对路径   

        try
        {
            // Passing true overwrites a file of the same name, and any copy error, such as a
            // missing source, goes to the catch and its message is shown.
            File.Copy(localFile, dectFile, true);//进行数据库复制
            Function.AdminMsg(1, "<li>数据库备份成功到" + Param.ApplicationRootPath + targetPath + FileName + ExtensionName + "</li><li><a href='other/BackupDatabase.aspx'>返回上一页</a></li>",false);
        }
        catch (Exception ep)
        {
            Function.AdminMsg(0, "<li>数据库备份失败" + ep.Message + "</li><li><a href='other/BackupDatabase.aspx'>返回上一页</a></li>");
        }
    }
}
