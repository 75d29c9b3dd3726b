using System.Data;
using System.Data.SqlClient;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 会员的收藏（D_UserFavorite）
    /// </summary>
    public class B_UserFavorite
    {
        /// <summary>
        /// 删除一条收藏
        /// </summary>
        public void Delete(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_UserFavorite] WHERE [Id]=@Id", new SqlParameter("@Id", id));
        }
    }
}
