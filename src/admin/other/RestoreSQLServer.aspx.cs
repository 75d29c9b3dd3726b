/*
 * Lists the backup files in the folder named by the BackUpSQL app setting and lets the
 * administrator delete them, after the "RestoreSQLServer" login check. BindSql gets the folder's
 * entries from B_DirFolder.ListFolder, keeps rows whose Type is 0, sorts them newest first by
 * UpdateTime and binds them to RepSql.
 */
using System;
using System.IO;
using System.Configuration;
using D.BLL;
using D.Common;
using System.Data;

/// <summary>
/// 描述:数据库还原
/// </summary>
public partial class admin_other_RestoreSQLServer : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Model bllModel = new B_Model();
    private B_DirFolder bllDirFolder = new B_DirFolder();


    string BackUpFolder = "/App_Data/BackUp/";
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("RestoreSQLServer");
        // On every request the setting replaces the field's initial value, before BindSql or the
        // delete handler uses it.
        BackUpFolder = ConfigurationManager.AppSettings["BackUpSQL"];//还原数据库所在目录
        if (!Page.IsPostBack)//判断是否初次加载页面
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindSql();
        }
    }

    private void BindSql()
    {
        DataTable DataBaseList = new DataTable();
        DataBaseList = bllDirFolder.ListFolder(BackUpFolder, BackUpFolder);
        DataView dv = new DataView(DataBaseList);
        dv.RowFilter = "Type=0";
        dv.Sort = "UpdateTime desc";
        RepSql.DataSource = dv;
        RepSql.DataBind();
    }

    //命令处理
    protected void RepSql_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
    {
        string varDBName = e.CommandArgument.ToString();//文件名
        // The command name is lower-cased, so Delete or DELETE also match, and the list is rebound
        // after the file is removed.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                File.Delete(Server.MapPath(BackUpFolder + varDBName));
                BindSql();
                break;
        }
    }
}
