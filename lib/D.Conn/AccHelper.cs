using System;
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

        /// <summary>
        /// 在连接串 connStr 指定的 Access 数据库中查询（如转换其他论坛的数据库时）
        /// </summary>
        public static DataTable ExecuteTable(CommandType type, string sql, string connStr, params OleDbParameter[] parms)
        {
            // Mono 的 OleDb 没有实现：连它的对象的终结器也会抛出异常，结束整个网站进程，所以不在 Windows 上时不建连接
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                throw new NotSupportedException("Access 数据库要用 Jet OLEDB，只有 Windows 上有");
            using (OleDbConnection conn = new OleDbConnection(connStr))
            {
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                cmd.CommandType = type;
                cmd.Parameters.AddRange(parms);
                DataTable table = new DataTable();
                new OleDbDataAdapter(cmd).Fill(table);
                return table;
            }
        }
    }
}
