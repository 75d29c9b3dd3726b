/*
 * Copies the main database into the sub-site database named by the domain record whose Id is in
 * the query string. The main database is backed up to a file, and that file is restored onto the
 * sub-site's server using the administrator name and password typed into the form. Over a
 * connection to Master, the restored logical files are renamed, a login user for the site is
 * created, and user, domain and member tables are dropped. Each stage runs only when the one
 * before returned "cbj".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using D.Conn;
using D.BLL;
using D.Common;
public partial class admin_siteweb_copysitedata : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();
    private D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
    private D.Model.M_Domain modelDomain = new D.Model.M_Domain();
    private D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    /// <summary>
    /// Stays 0 when the Id query value is missing or not an integer, because the parse failure is
    /// swallowed.
    /// </summary>
    int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch
            { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelDomain = bllDomain.GetModel(Id);
        string FileName = Function.GetFileName();
        string result = bllModel.BackUpSQLServer(FileName);
        // Any result other than "cbj" is shown to the admin as the failure text.
        if (result == "cbj")
        {
            string Username = txtusername.Text.Trim();
            string Password = txtpassword.Text.Trim();
            string dataname = modelDomain.DataName;
            string result2 = bllModel.RestoreSQLServer(FileName, modelDomain.Datasource, Username, Password, dataname);
            if (result2 == "cbj")
            {
                string sConn = Param.GetConn();
                // Takes the text after the first '=' in the fourth ';'-separated part of the main
                // connection string. For "a=1;b=2;c=3;d=4" it yields "4". The restored logical
                // file names begin with this value.
                string m_OldLogName = sConn.Split(new char[] { ';' })[3].Split(new char[] { '=' })[1];
                SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder();
                // Uses an empty string when the domain has no data source, so the builder is never
                // given null.
                connBuilder.DataSource = modelDomain.Datasource ?? string.Empty;
                // Connects to Master because the statements below alter or switch into the
                // restored database rather than run inside it.
                connBuilder.InitialCatalog = "Master";
                connBuilder.UserID = Username;
                connBuilder.Password = Password;
                string m_Conn = connBuilder.ConnectionString;
               // Renames the logical log file from "<old>_Log" to "<dataname>_Log", and the next
               // statement does the same for "_Data".
               string str = "alter database " + QuoteName(dataname) + " modify file(name=" + QuoteName(m_OldLogName + "_Log") + ",newname=" + QuoteName(dataname + "_Log") + ")";
                OutSqlHelper.ExecuteNonQuery(CommandType.Text, str, m_Conn, new SqlParameter[0]);

                str = "alter database " + QuoteName(dataname) + " modify file(name=" + QuoteName(m_OldLogName + "_Data") + ",newname=" + QuoteName(dataname + "_Data") + ")";
                OutSqlHelper.ExecuteNonQuery(CommandType.Text, str, m_Conn, new SqlParameter[0]);
               
                DataTable dt=bllUserModel.GetAll();
                string UserTable=string.Empty;
                // Builds one drop statement per user-model table. No rows leaves the string empty.
                for(int i=0;i<dt.Rows.Count;i++)UserTable+="drop table "+QuoteName(dt.Rows[i]["TableName"].ToString())+";";
                // Switches into the restored database, creates the site's database user for its
                // login, and makes it db_owner. It then drops the user named by the typed username
                // and drops the domain, user and model tables, with the per-model tables before
                // D_UserModel.
                str = "use " + QuoteName(modelDomain.DataName) + ";create user " + QuoteName(modelDomain.DataUsername) + " for login " + QuoteName(modelDomain.DataUsername) + " with default_schema=dbo;exec sp_addrolemember 'db_owner', " + QuoteString(modelDomain.DataUsername) + ";exec sp_dropuser " + QuoteString(Username) + ";drop table D_Domain;drop table D_User;" + UserTable + "drop table D_UserModel;drop table D_UserSpace;drop table D_UserSpace_Page;drop table D_UserSpace_Template;drop table D_UserPowerInfo;drop table D_UserOnline;drop table D_UserLog;drop table D_UserIframe;drop table D_UserGroup;drop table D_UserGrade;drop table D_UserFriendGroup;drop table D_UserFriend;drop table D_UserFavorite;drop table D_UserAccount;";
                OutSqlHelper.ExecuteNonQuery(CommandType.Text, str, m_Conn, new SqlParameter[0]);
                Function.AdminMsg(1, "<li>成功拷贝数据库</li><li><a href='siteweb/sitelist.aspx'>成功拷贝数据</a></li>");
            }
            else
            Function.AdminMsg(0, "<li>" + result2 + "</li><li><a href='siteweb/sitelist.aspx'>拷贝数据失败</a></li>");
        }
        else
            Function.AdminMsg(0, "<li>" + result + "</li><li><a href='siteweb/sitelist.aspx'>拷贝数据失败</a></li>");
    }
    /// <summary>
    /// Brackets an identifier and doubles any ']'. "a]b" becomes "[a]]b]" and null becomes "[]".
    /// </summary>
    private static string QuoteName(string name)
    {
        return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
    }
    /// <summary>
    /// Makes a Unicode string literal and doubles quotes, so "it's" becomes "N'it''s'". Null
    /// becomes "N''".
    /// </summary>
    private static string QuoteString(string value)
    {
        return "N'" + (value ?? string.Empty).Replace("'", "''") + "'";
    }
}
