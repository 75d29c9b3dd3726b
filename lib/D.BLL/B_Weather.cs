using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 天气（D_Weather）：标签页面只用到它的列表，其余成员由所属模块补上
    /// </summary>
    public class B_Weather
    {
        /// <summary>
        /// 全部天气
        /// </summary>
        public DataTable GetList()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Weather] ORDER BY [Id]");
        }
    }
}
