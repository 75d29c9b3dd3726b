using System.Data;
using System.Data.SqlClient;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 模型表中的信息
    /// </summary>
    public class B_Info
    {
        /// <summary>
        /// 表 tableName 中 keyName=id 的一条信息，没有时返回 null
        /// </summary>
        public DataRow GetInfo(string tableName, string keyName, int id)
        {
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [" + tableName.Replace("]", "]]") + "] WHERE [" + keyName.Replace("]", "]]") + "]=@Id", new SqlParameter("@Id", id));
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        private static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 删除表 tableName 中 keyName=id 的信息
        /// </summary>
        public void DeleteInfo(string tableName, string keyName, int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + Quote(tableName) + " WHERE " + Quote(keyName) + "=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 删除一组信息（ids 为逗号分开的编号）
        /// </summary>
        public void DeleteInfo(string tableName, string keyName, string ids)
        {
            foreach (string id in (ids ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                DeleteInfo(tableName, keyName, int.Parse(id));
        }

        /// <summary>
        /// 放入回收站（isDelete 为 true）或从回收站还原：改信息的 IsDelete
        /// </summary>
        public void RecycleInfo(string tableName, int id, bool isDelete)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE " + Quote(tableName) + " SET [IsDelete]=@IsDelete WHERE [Id]=@Id", new SqlParameter("@IsDelete", isDelete), new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 把信息的审核状态设为 auditing（0 未审核，1 一审，2 二审，3 终审）
        /// </summary>
        public void UpdateAuditing(string tableName, int id, int auditing)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE " + Quote(tableName) + " SET [Auditing]=@Auditing WHERE [Id]=@Id", new SqlParameter("@Auditing", auditing), new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 复制一组信息（ids 为逗号分开的编号）：除 Id 外各字段照抄，添加、修改时间为现在
        /// </summary>
        public void CopyInfo(string tableName, string ids)
        {
            foreach (string id in (ids ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                DataRow row = GetInfo(tableName, "Id", int.Parse(id));
                if (row == null)
                    continue;
                System.Collections.Generic.List<string> cols = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<SqlParameter> parms = new System.Collections.Generic.List<SqlParameter>();
                foreach (DataColumn c in row.Table.Columns)
                {
                    if (c.ColumnName.Equals("Id", System.StringComparison.OrdinalIgnoreCase))
                        continue;
                    object value = c.ColumnName.Equals("AddTime", System.StringComparison.OrdinalIgnoreCase) || c.ColumnName.Equals("UpdateTime", System.StringComparison.OrdinalIgnoreCase) ? System.DateTime.Now : row[c];
                    cols.Add(Quote(c.ColumnName));
                    parms.Add(new SqlParameter("@P" + parms.Count, value));
                }
                string[] names = new string[parms.Count];
                for (int i = 0; i < names.Length; i++)
                    names[i] = parms[i].ParameterName;
                SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO " + Quote(tableName) + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", names) + ")", parms.ToArray());
            }
        }
    }
}
