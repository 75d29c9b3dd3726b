using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员（成员由会员模块补上）
    /// </summary>
    public class B_User
    {
        private ITable<M_User> dal = new Table<M_User>("D_User", "UserId");

        /// <summary>
        /// 编号为 userId 的会员，没有时返回空模型
        /// </summary>
        public M_User GetModel(int userId)
        {
            return dal.GetModel(userId) ?? new M_User();
        }
    }
}
