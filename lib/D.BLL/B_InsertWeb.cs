using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 模型的前台投稿（D_InsertWeb）
    /// </summary>
    public class B_InsertWeb
    {
        /// <summary>
        /// 全部投稿界面（列 Id、Name、ModelName...）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_InsertWeb] ORDER BY [Id]");
        }
    }
}
