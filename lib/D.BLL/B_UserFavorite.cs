using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员的收藏（D_UserFavorite）
    /// </summary>
    public class B_UserFavorite
    {
        private ITable<M_UserFavorite> dal = new Table<M_UserFavorite>("D_UserFavorite", "Id");

        /// <summary>
        /// 删除一条收藏
        /// </summary>
        public void Delete(int id)
        {
            dal.Delete(id);
        }

        /// <summary>
        /// 删除会员 userId 的一条收藏
        /// </summary>
        public void Delete(int id, int userId)
        {
            dal.Delete("[Id]=@Id AND [UserId]=@UserId", new SqlParameter("@Id", id), new SqlParameter("@UserId", userId));
        }

        public int Add(M_UserFavorite model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 会员的全部收藏
        /// </summary>
        public DataTable GetAll(int userId)
        {
            return dal.GetTable("[UserId]=@UserId", "[Id] DESC", new SqlParameter("@UserId", userId));
        }
    }
}
