using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 投票（D_Vote）：标签页面只用到它的列表，其余成员由所属模块补上
    /// </summary>
    public class B_Vote
    {
        /// <summary>
        /// 全部投票
        /// </summary>
        public DataTable GetList()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Vote] ORDER BY [Id]");
        }
    }
}
