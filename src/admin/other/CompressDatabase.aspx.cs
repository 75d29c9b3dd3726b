/*
 * Compacts the Jet database that the DataPath app setting names. It writes a compacted copy to a
 * temporary file in App_Data, copies that file over the live database and then deletes it. The
 * outcome is reported through Function.AdminMsg. On first load the page only sets its skin
 * stylesheet and image, and all the work happens in the button handler.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_other_CompressDatabase : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Button Button1;
    protected HtmlForm form1;
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("CompressDatabase");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // DataPath is relative to the application root. Its extension is reused for the temporary
        // file, so a path ending in ".mdb" yields a temporary name ending in ".mdb".
        string datafile = System.Configuration.ConfigurationManager.AppSettings["DataPath"];
        string fileType = Path.GetExtension(datafile);
        string db = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/" + datafile);
        // The temporary file name comes from Function.GetFileName(). It sits in App_Data whatever
        // folder the live database is in.
        string dbBack = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/App_Data/" + Function.GetFileName() + fileType);
        // Source and destination use the same DataPass password, so the compacted copy can be
        // opened with the same setting that opens the live file.
        string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db + ";Jet OLEDB:Database Password=" + System.Configuration.ConfigurationManager.AppSettings["DataPass"];
        string connectionString2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbBack + ";Jet OLEDB:Database Password=" + System.Configuration.ConfigurationManager.AppSettings["DataPass"];
        try
        {
            JRO.JetEngine jro = new JRO.JetEngineClass();
            // Compacts from the live file into dbBack. The live file is untouched until the copy
            // below.
            jro.CompactDatabase(connectionString, connectionString2);
            // Overwrites the live database with the compacted copy. The temporary file is deleted
            // only after the copy succeeds.
            File.Copy(dbBack, db, true);
            File.Delete(dbBack);
            Function.AdminMsg(1, "<li>数据库压缩成功</li><li><a href='other/CompressDatabase.aspx'>返回上一页</a></li>", false);
        }
        catch (Exception ex)
        {
            // Any exception from compacting, copying or deleting ends here, and its message is
            // shown to the administrator.
            Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='other/CompressDatabase.aspx'>返回上一页</a></li>");
        }
    }
}
