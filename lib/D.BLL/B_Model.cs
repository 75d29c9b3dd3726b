using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 模型表的通用操作：按表名、字段名读写
    /// </summary>
    public class B_Model
    {
        private static string Quote(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 修改一条记录的一个字段（类型名为 SQL Server 的类型，如 ntext、int）
        /// </summary>
        public int UpdateOneFieldValue(string tableName, string fieldName, string value, string fieldType, string keyName, string keyValue, string keyType)
        {
            string sql = "UPDATE " + Quote(tableName) + " SET " + Quote(fieldName) + "=CAST(@Value AS " + fieldType + ") WHERE " + Quote(keyName) + "=CAST(@Key AS " + keyType + ")";
            return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@Value", value ?? string.Empty), new SqlParameter("@Key", keyValue));
        }

        /// <summary>
        /// 分页读取一张表：Tables[0] 为第 pageIndex 页（每页 pageSize 条，按 Id 倒序），Tables[1] 的第一格为总条数；where 为空或 "where ..."
        /// </summary>
        public DataSet GetList(string tableName, int pageSize, int pageIndex, string where)
        {
            DataSet ds = new DataSet();
            int skip = (pageIndex < 1 ? 0 : pageIndex - 1) * pageSize;
            DataTable page = SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM " + Quote(tableName) + " " + where + " ORDER BY [Id] DESC OFFSET " + skip + " ROWS FETCH NEXT " + pageSize + " ROWS ONLY");
            DataTable count = SqlHelper.ExecuteTable(CommandType.Text, "SELECT COUNT(*) FROM " + Quote(tableName) + " " + where);
            page.TableName = "Page";
            count.TableName = "Count";
            ds.Tables.Add(page);
            ds.Tables.Add(count);
            return ds;
        }

        /// <summary>
        /// 数据库备份文件的物理路径（web.config 的 BackUpSQL 目录下）
        /// </summary>
        private static string BackUpPath(string fileName)
        {
            string folder = HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["BackUpSQL"]);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// 把本站数据库备份到文件；成功返回 "cbj"，否则返回错误信息
        /// </summary>
        public string BackUpSQLServer(string fileName)
        {
            try
            {
                string database = new SqlConnectionStringBuilder(SqlHelper.ConnectionString).InitialCatalog;
                SqlHelper.ExecuteNonQuery(CommandType.Text, "BACKUP DATABASE " + Quote(database) + " TO DISK=@Path", new SqlParameter("@Path", BackUpPath(fileName)));
                return "cbj";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 把备份文件还原为另一台服务器（dataSource）上的数据库 dataName；成功返回 "cbj"，否则返回错误信息
        /// </summary>
        public string RestoreSQLServer(string fileName, string dataSource, string userName, string passWord, string dataName)
        {
            try
            {
                SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder();
                conn.DataSource = dataSource ?? string.Empty;
                conn.InitialCatalog = "master";
                conn.UserID = userName;
                conn.Password = passWord;
                OutSqlHelper.ExecuteNonQuery(CommandType.Text, "RESTORE DATABASE " + Quote(dataName) + " FROM DISK=@Path WITH REPLACE", conn.ConnectionString, new SqlParameter("@Path", BackUpPath(fileName)));
                return "cbj";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 在数据库（type 为 0 时本站，否则为该编号的外部数据库）上执行查询，返回结果的列：FieldName
        /// </summary>
        public DataTable ExecuteSql(string sql, int type = 0)
        {
            DataTable result = new B_Outdatabase().ExecuteTable(sql, type);
            DataTable dt = new DataTable();
            dt.Columns.Add("FieldName");
            foreach (DataColumn col in result.Columns)
                dt.Rows.Add(col.ColumnName);
            return dt;
        }

        /// <summary>
        /// 数据库中的全部表（列 TABLE_NAME）
        /// </summary>
        public DataTable GetAllTable()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[TABLES] WHERE [TABLE_TYPE]='BASE TABLE' ORDER BY [TABLE_NAME]");
        }

        /// <summary>
        /// 一张表的字段（列 COLUMN_NAME、DATA_TYPE）
        /// </summary>
        public DataTable GetTableField(string tableName)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT [COLUMN_NAME],[DATA_TYPE] FROM [INFORMATION_SCHEMA].[COLUMNS] WHERE [TABLE_NAME]=@Table ORDER BY [ORDINAL_POSITION]", new SqlParameter("@Table", tableName ?? string.Empty));
        }

        /// <summary>
        /// 外部数据库 id（D_Outdatabase）中的全部表（列 TABLE_NAME）
        /// </summary>
        public DataTable GetAllTable(int id)
        {
            return new B_Outdatabase().ExecuteTable("SELECT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[TABLES] WHERE [TABLE_TYPE]='BASE TABLE' ORDER BY [TABLE_NAME]", id);
        }

        /// <summary>
        /// 外部数据库 id 中一张表的字段（列 COLUMN_NAME、DATA_TYPE）
        /// </summary>
        public DataTable GetTableField(string tableName, int id)
        {
            return OutSqlHelper.ExecuteTable(CommandType.Text, "SELECT [COLUMN_NAME],[DATA_TYPE] FROM [INFORMATION_SCHEMA].[COLUMNS] WHERE [TABLE_NAME]=@Table ORDER BY [ORDINAL_POSITION]", new B_Outdatabase().GetConnString(id), new SqlParameter("@Table", tableName ?? string.Empty));
        }
}
}
