using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 会员模型（D_UserModel）
    /// </summary>
    public class B_UserModel
    {
        /// <summary>
        /// 全部会员模型
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_UserModel] ORDER BY [ModelId] ASC");
        }
    }
}
