using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 信息权限（D_UserPowerInfo）：标签页面只用到它的列表，其余成员由所属模块补上
    /// </summary>
    public class B_UserPowerInfo
    {
        /// <summary>
        /// 全部信息权限
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_UserPowerInfo] ORDER BY [Id]");
        }
    }
}
