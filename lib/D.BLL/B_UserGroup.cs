using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 会员组（D_UserGroup）
    /// </summary>
    public class B_UserGroup
    {
        /// <summary>
        /// 全部会员组（列 UserGroupId、GroupName...）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_UserGroup] ORDER BY [UserGroupId]");
        }
    }
}
