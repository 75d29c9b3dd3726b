using System.Data;
using System.Data.SqlClient;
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
    }
}
