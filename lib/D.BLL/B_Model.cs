using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 模型表的通用操作：按表名、字段名读写
    /// </summary>
    public class B_Model
    {
        internal static string Quote(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 修改一条记录的一个字段（类型名为 SQL Server 的类型，如 ntext、int，或 OleDb 的类型名 Boolean、Integer、VarChar）
        /// </summary>
        public int UpdateOneFieldValue(string tableName, string fieldName, string value, string fieldType, string keyName, string keyValue, string keyType)
        {
            string sql = "UPDATE " + Quote(tableName) + " SET " + Quote(fieldName) + "=CAST(@Value AS " + CastType(fieldType) + ") WHERE " + Quote(keyName) + "=CAST(@Key AS " + CastType(keyType) + ")";
            return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@Value", value ?? string.Empty), new SqlParameter("@Key", keyValue));
        }

        private static string CastType(string type)
        {
            switch (type.ToLower())
            {
                case "boolean": return "bit";
                case "integer": return "int";
                case "varchar": return "nvarchar(max)";
                default: return type;
            }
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
        /// 新建模型表：只有自增主键 Id，其余字段随模型的字段加入
        /// </summary>
        public void CreateTable(string tableName)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "CREATE TABLE " + Quote(tableName) + " ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY)");
        }

        /// <summary>
        /// 删除模型表（不存在时不做什么）
        /// </summary>
        public void DeleteTable(string tableName)
        {
            if (Exists(tableName))
                SqlHelper.ExecuteNonQuery(CommandType.Text, "DROP TABLE " + Quote(tableName));
        }

        /// <summary>
        /// 字段的 SQL 类型：nvarchar 为 nvarchar(255)，nvarcharN 为 nvarchar(N)，数字与 bit 默认 0
        /// </summary>
        public static string SqlType(string dataType)
        {
            string t = (dataType ?? string.Empty).Trim().ToLower();
            if (t.StartsWith("nvarchar") && t.Length > 8)
                return "nvarchar(" + t.Substring(8) + ") NULL";
            switch (t)
            {
                case "int":
                    return "int NOT NULL DEFAULT (0)";
                case "bit":
                    return "bit NOT NULL DEFAULT (0)";
                case "decimal":
                    return "decimal(18,2) NOT NULL DEFAULT (0)";
                case "ntext":
                case "datetime":
                    return t + " NULL";
                default:
                    return "nvarchar(255) NULL";
            }
        }

        /// <summary>
        /// 给表加一个字段（类型见 SqlType）；字段已存在时不做什么
        /// </summary>
        public void CreateTableField(string tableName, string fieldName, string dataType)
        {
            if (!Exists(tableName, fieldName))
                SqlHelper.ExecuteNonQuery(CommandType.Text, "ALTER TABLE " + Quote(tableName) + " ADD " + Quote(fieldName) + " " + SqlType(dataType));
        }

        /// <summary>
        /// 表是否存在
        /// </summary>
        public bool Exists(string tableName)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [sysobjects] WHERE [name]=@Name AND [xtype]='U'", new SqlParameter("@Name", tableName ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 表中是否有该字段
        /// </summary>
        public bool Exists(string tableName, string fieldName)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [syscolumns] WHERE [id]=(SELECT [id] FROM [sysobjects] WHERE [name]=@Table) AND [name]=@Name",
                new SqlParameter("@Table", tableName ?? string.Empty), new SqlParameter("@Name", fieldName ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 执行一条语句：成功返回 true，出错返回 false
        /// </summary>
        public bool ExistsSql(string sql)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(CommandType.Text, sql);
                return true;
            }
            catch (SqlException)
            {
                return false;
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
        /// 一张表的字段（列 COLUMN_NAME、DATA_TYPE、CHARACTER_MAXIMUM_LENGTH）
        /// </summary>
        public DataTable GetTableField(string tableName)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT [COLUMN_NAME],[DATA_TYPE],[CHARACTER_MAXIMUM_LENGTH] FROM [INFORMATION_SCHEMA].[COLUMNS] WHERE [TABLE_NAME]=@Table ORDER BY [ORDINAL_POSITION]", new SqlParameter("@Table", tableName ?? string.Empty));
        }

        /// <summary>
        /// 执行查询语句，返回结果
        /// </summary>
        public DataTable GetInfo(string sql)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 录入页的一个字段值转成参数：p_dt 的 FieldData 为 Integer、Decimal、Bit、Date、VarChar、LongVarChar
        /// </summary>
        private static SqlParameter InfoParameter(string name, DataRow row)
        {
            string value = row["FieldValue"].ToString();
            object v;
            switch (row["FieldData"].ToString().ToLower())
            {
                case "integer":
                    v = value.Length == 0 ? 0 : int.Parse(value);
                    break;
                case "decimal":
                    v = value.Length == 0 ? 0m : decimal.Parse(value);
                    break;
                case "bit":
                case "boolean":
                    v = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
                    break;
                case "date":
                    v = value.Length == 0 ? (object)DBNull.Value : DateTime.Parse(value);
                    break;
                default:
                    v = value;
                    break;
            }
            return new SqlParameter(name, v);
        }

        /// <summary>
        /// 录入页添加一条信息：p_dt 的每行为 FieldName、FieldValue、FieldData（类型），同名字段取最后一行的值（Excel 导入的表逐行增长），返回新信息的 Id
        /// </summary>
        public int AddInfoModel(string tableName, DataTable p_dt)
        {
            p_dt = p_dt.Copy();
            for (int i = p_dt.Rows.Count - 1; i >= 0; i--)
                for (int j = i + 1; j < p_dt.Rows.Count; j++)
                    if (p_dt.Rows[i]["FieldName"].ToString().Equals(p_dt.Rows[j]["FieldName"].ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        p_dt.Rows.RemoveAt(i);
                        break;
                    }
            StringBuilder cols = new StringBuilder(), vals = new StringBuilder();
            SqlParameter[] parms = new SqlParameter[p_dt.Rows.Count];
            for (int i = 0; i < p_dt.Rows.Count; i++)
            {
                cols.Append(i > 0 ? "," : "").Append(Quote(p_dt.Rows[i]["FieldName"].ToString()));
                vals.Append(i > 0 ? "," : "").Append("@P" + i);
                parms[i] = InfoParameter("@P" + i, p_dt.Rows[i]);
            }
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "INSERT INTO " + Quote(tableName) + " (" + cols + ") VALUES (" + vals + ");SELECT SCOPE_IDENTITY()", parms));
        }

        /// <summary>
        /// 录入页修改一条信息：p_dt 中字段 keyName 的行为条件，其余为要改的值
        /// </summary>
        public void UpdateInfoModel(string tableName, DataTable p_dt, string keyName)
        {
            StringBuilder sets = new StringBuilder();
            string where = string.Empty;
            SqlParameter[] parms = new SqlParameter[p_dt.Rows.Count];
            for (int i = 0; i < p_dt.Rows.Count; i++)
            {
                string name = p_dt.Rows[i]["FieldName"].ToString();
                parms[i] = InfoParameter("@P" + i, p_dt.Rows[i]);
                if (name.Equals(keyName, StringComparison.OrdinalIgnoreCase))
                    where = Quote(name) + "=@P" + i;
                else
                    sets.Append(sets.Length > 0 ? "," : "").Append(Quote(name) + "=@P" + i);
            }
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE " + Quote(tableName) + " SET " + sets + " WHERE " + where, parms);
        }

        /// <summary>
        /// 删除模型表的全部信息
        /// </summary>
        public void DeleteTableAllInfo(string tableName)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + Quote(tableName));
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

        /// <summary>
        /// 批量修改：把表中编号在 ids（逗号分开）中的信息的字段改为 p_dt 中的值（p_dt 同 UpdateInfoModel，不含 keyName 的行）
        /// </summary>
        public void BatchUpdateInfoModel(string tableName, DataTable p_dt, string keyName, string ids)
        {
            foreach (string id in (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DataTable dt = p_dt.Copy();
                dt.Rows.Add(keyName, int.Parse(id).ToString(), "Integer");
                UpdateInfoModel(tableName, dt, keyName);
            }
        }

        /// <summary>
        /// 表 tableName 中除信息 id（为空或 0 时为新信息）外，是否已有字段 fieldName 为 value 的信息（字段要求唯一时）
        /// </summary>
        public bool ExistsField(string tableName, string fieldName, string value, string id)
        {
            int infoId;
            int.TryParse(id, out infoId);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM " + Quote(tableName) + " WHERE " + Quote(fieldName) + "=@Value AND [Id]<>@Id",
                new SqlParameter("@Value", value ?? ""), new SqlParameter("@Id", infoId))) > 0;
        }

        /// <summary>
        /// 随机数字段的值：start 到 end 之间、表 tableName 中除信息 id 外字段 fieldName 还没有用过的一个随机数；都用过时为空
        /// </summary>
        public string GetRandomFieldRest(string tableName, string fieldName, string id, int start, int end)
        {
            Random random = new Random();
            for (int i = 0; i <= end - start; i++)
            {
                string value = random.Next(start, end + 1).ToString();
                if (!ExistsField(tableName, fieldName, value, id))
                    return value;
            }
            return string.Empty;
        }
    }
}
