/*
 * Restores a SQL Server database from a backup file whose path arrives in the query string. The
 * admin can type the server, user, password and database, or reuse the values parsed from the
 * application's own connection string. Both routes end in RestoreSQLServer, which passes the
 * values and the path to the business layer and reports the outcome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;

public partial class admin_other_SetRestoreSql : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Model bllModel = new B_Model();
    string path = string.Empty;

    #region 读取数据
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("RestoreSQLServer");
        if (!string.IsNullOrEmpty(Request.QueryString["path"]))
        {
            try
            {
                // Read on every request, including postbacks, so the path is still set when a
                // button triggers the restore.
                path = Request.QueryString["path"];
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Encoded because the path is shown as page text.
            Literal1.Text = HttpUtility.HtmlEncode(path); 
        }
    }
    #endregion
    #region 自定义按钮
    protected void Button1_Click(object sender, EventArgs e)
    {
        string ip = txtIp.Text.Trim();
        string userid = txtUserId.Text.Trim();
        string password = txtPassword.Text.Trim();
        string database = txtDatabase.Text.Trim();
        RestoreSQLServer(ip, userid, password, database);
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        string ip = string.Empty;
        string userid = string.Empty;
        string password = string.Empty;
        string database = string.Empty;
        string connstring=Param.GetConn();
        // Each part is split on '=' and index 1 is taken as the value. Keys are lowercased but not
        // trimmed, so only the exact names below are recognized. For
        // "server=.;uid=sa;database=site", ip is ".", userid is "sa", database is "site" and
        // password stays empty.
        string[] item = connstring.Split(';');
        for (int i = 0; i < item.Length; i++)
        {
            switch (item[i].Split('=')[0].ToLower())
            {
                case "server":
                    ip = item[i].Split('=')[1];
                    break;
                case "uid": 
                case "user id":
                    userid = item[i].Split('=')[1];
                    break;
                case "pwd":
                case "password":
                    password = item[i].Split('=')[1];
                    break;
                case "database":
                    database = item[i].Split('=')[1];
                    break;
            }
        }
        RestoreSQLServer(ip, userid, password, database);
    }

    private void RestoreSQLServer(string ip, string userid, string password, string database)
    {
        string msg = bllModel.RestoreSQLServer(path, ip, userid, password, database);
        // Success is signalled by that exact return value, and any other text is shown as the
        // error. The retry link URL-encodes the path for the query string and HTML-encodes it for
        // the attribute.
        if (msg == "cbj") Function.AdminMsg(1, "<li>成功还原数据库</li><li><a href='other/RestoreSQLServer.aspx'>返回备份文件列表</a></li>");
        else Function.AdminMsg(0, "<li>" + msg + "</li><li><a href='other/RestoreSQLServer.aspx'>返回备份文件列表</a> <a href='other/SetRestoreSql.aspx?path=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(path)) + "'>重新设置还原</a></li>");
    }
    #endregion
}
