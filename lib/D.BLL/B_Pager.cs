using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 分页样式（D_Pager）
    /// </summary>
    public class B_Pager
    {
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Pager] ORDER BY [Id] ASC");
        }
    }
}
