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
    }
}
