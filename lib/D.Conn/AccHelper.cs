using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace D.Conn
{
    /// <summary>
    /// Access 数据库（web.config 的 DataPath、DataPass，Jet OLEDB）的 SQL 执行。用于站点数据放在 Access 中时（Param.Path 为 d.accdal）；
    /// Jet 只在 Windows 上有
    /// </summary>
    public static class AccHelper
    {
        public static string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath("~/" + ConfigurationManager.AppSettings["DataPath"]) + ";Jet OLEDB:Database Password=" + ConfigurationManager.AppSettings["DataPass"]; }
        }

        public static int ExecuteNonQuery(CommandType type, string sql, params OleDbParameter[] parms)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                cmd.CommandType = type;
                cmd.Parameters.AddRange(parms);
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
