/*
 * Admin page that shows the value stored in an XML connection config file and backs up the SQL
 * Server database on button click. On success, it overwrites that same config value with the
 * current time. Page_Load and Button1_Click both find the value by fixed child positions, so the
 * config file's layout must stay unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using D.BLL;
using D.Common;

public partial class admin_other_BackUpSQLServer : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Model bllModel = new B_Model();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, postbacks included, before any config is read.
        bllAdmin.CheckIsLogin("BackUpSQLServer");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            XmlDocument doc = new XmlDocument();
            doc.Load(Param.SiteRootPath + "/D.Conn.config");
            // Index 1 takes the document's second top-level node, and the rest of the path is
            // positional too, so reordering the config changes which value is shown.
            XmlNode root = doc.ChildNodes[1];
            Literal1.Text = root.ChildNodes[0].ChildNodes[3].Attributes["value"].Value;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string path = Function.GetFileName() + ".bak";
        string msg = bllModel.BackUpSQLServer(path);
        // Only the exact reply "cbj" counts as success; any other string is shown to the admin as
        // the error text.
        if (msg == "cbj")
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Param.SiteRootPath + "/D.Conn.config");
            XmlNode root = doc.ChildNodes[1];
            // Writes the local time in the current culture's format, which Page_Load later
            // displays unchanged.
            root.ChildNodes[0].ChildNodes[3].Attributes["value"].Value = DateTime.Now.ToString();
            doc.Save(Param.SiteRootPath + "/D.Conn.config");
            Function.AdminMsg(Tips.Success, "<li>成功备份数据库：" + path + "</li><li><a href='other/BackUpSQLServer.aspx'>重新备份数据库</a> <a href='other/RestoreSQLServer.aspx'>查看备份文件列表</a></li>");
        }
        else
        {
            Function.AdminMsg(Tips.Error, "<li>" + msg + "</li><li><a href='other/BackUpSQLServer.aspx'>重新备份数据库</a></li>");
        }
    }
}
