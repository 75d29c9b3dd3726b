using System;
using System.Data;
using System.Data.SqlClient;

namespace D.Conn
{
    /// <summary>
    /// 本站数据库（D.Conn.config 中的连接）的 SQL 执行
    /// </summary>
    public static class SqlHelper
    {
        public static string ConnectionString
        {
            get { return ConnConfig.Get("ConnectionString"); }
        }

        public static int ExecuteNonQuery(CommandType type, string sql, params SqlParameter[] parms)
        {
            return OutSqlHelper.ExecuteNonQuery(type, sql, ConnectionString, parms);
        }

        public static object ExecuteScalar(CommandType type, string sql, params SqlParameter[] parms)
        {
            return OutSqlHelper.ExecuteScalar(type, sql, ConnectionString, parms);
        }

        public static DataTable ExecuteTable(CommandType type, string sql, params SqlParameter[] parms)
        {
            return OutSqlHelper.ExecuteTable(type, sql, ConnectionString, parms);
        }
    }

    /// <summary>
    /// 指定连接字符串的 SQL 执行
    /// </summary>
    public static class OutSqlHelper
    {
        private static SqlCommand Command(SqlConnection conn, CommandType type, string sql, SqlParameter[] parms)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.CommandType = type;
            if (parms != null)
                cmd.Parameters.AddRange(parms);
            return cmd;
        }

        public static int ExecuteNonQuery(CommandType type, string sql, string connStr, params SqlParameter[] parms)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                return Command(conn, type, sql, parms).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(CommandType type, string sql, string connStr, params SqlParameter[] parms)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                return Command(conn, type, sql, parms).ExecuteScalar();
            }
        }

        public static DataTable ExecuteTable(CommandType type, string sql, string connStr, params SqlParameter[] parms)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                DataTable table = new DataTable();
                new SqlDataAdapter(Command(conn, type, sql, parms)).Fill(table);
                return table;
            }
        }

        /// <summary>
        /// 执行插入语句，返回新行的标识值
        /// </summary>
        public static int ExecuteReturnId(CommandType type, string sql, string connStr, params SqlParameter[] parms)
        {
            return Convert.ToInt32(ExecuteScalar(type, sql + ";SELECT SCOPE_IDENTITY()", connStr, parms));
        }
    }
}
