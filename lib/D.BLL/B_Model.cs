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
        /// 给模型表加一列（类型 nvarchar 为 nvarchar(255)）
        /// </summary>
        public void CreateTableField(string tableName, string fieldName, string fieldType)
        {
            string type = fieldType.ToLower() == "nvarchar" ? "nvarchar(255)" : fieldType;
            SqlHelper.ExecuteNonQuery(CommandType.Text, "ALTER TABLE " + Quote(tableName) + " ADD " + Quote(fieldName) + " " + type + " NULL");
        }

        /// <summary>
        /// 删除模型表的全部信息
        /// </summary>
        public void DeleteTableAllInfo(string tableName)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + Quote(tableName));
        }

        /// <summary>
        /// 向模型表插入一条信息：dtInsert 的每行为 FieldName、FieldValue、FieldData（值的类型：Date、Bit/Boolean、Integer/int，其余为文本），
        /// 同名字段取最后一行的值；返回新信息的 Id
        /// </summary>
        public int AddInfoModel(string tableName, DataTable dtInsert)
        {
            System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
            foreach (DataRow row in dtInsert.Rows)
            {
                string value = row["FieldValue"].ToString();
                object obj = value;
                DateTime time;
                int num;
                switch (row["FieldData"].ToString().ToLower())
                {
                    case "date":
                        obj = DateTime.TryParse(value, out time) ? (object)time : DBNull.Value;
                        break;
                    case "bit":
                    case "boolean":
                        obj = value.ToLower() == "true" || value == "1";
                        break;
                    case "integer":
                    case "int":
                        obj = int.TryParse(value, out num) ? num : 0;
                        break;
                }
                values[row["FieldName"].ToString()] = obj;
            }
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>(values.Keys);
            System.Collections.Generic.List<SqlParameter> parms = new System.Collections.Generic.List<SqlParameter>();
            foreach (string name in names)
                parms.Add(new SqlParameter("@P" + parms.Count, values[name]));
            string sql = "INSERT INTO " + Quote(tableName) + " (" + string.Join(",", names.ConvertAll(Quote)) + ") VALUES ("
                + string.Join(",", parms.ConvertAll(p => p.ParameterName)) + ");SELECT SCOPE_IDENTITY()";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, sql, parms.ToArray()));
        }
    }
}
