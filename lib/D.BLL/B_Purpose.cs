using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 广告用途（D_Purpose）：标签页面只用到它的列表，其余成员由所属模块补上
    /// </summary>
    public class B_Purpose
    {
        /// <summary>
        /// 全部广告用途
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Purpose] ORDER BY [Id]");
        }
    }
}
