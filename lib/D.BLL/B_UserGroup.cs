using System.Data;
using D.Conn;
using D.Model;
using D.SQLDAL;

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

        public M_UserGroup GetModel(int userGroupId)
        {
            return new Table<M_UserGroup>("D_UserGroup", "UserGroupId").GetModel(userGroupId);
        }

        /// <summary>
        /// 会员组设置 GroupPower 中 name 项的第 index 个值（如 GroupPower("RegIntegral", 0, ...)），没有时为空
        /// </summary>
        public string GroupPower(string name, int index, string groupPower)
        {
            return new B_Common().GetSplitInfo(name, index, groupPower);
        }
    }
}
