using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 投票限制方案（D_VoteLimit）
    /// </summary>
    public class B_VoteLimit
    {
        /// <summary>
        /// 全部方案（列 Id、Name）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_VoteLimit] ORDER BY [Id]");
        }
    }
}
