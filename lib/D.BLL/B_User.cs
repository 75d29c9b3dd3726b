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

        /// <summary>
        /// 当前登录的会员。会员的登录状态由会员模块写入（user/login.aspx 的 SetLoginStatus）；在它接入之前没有会员能登录，返回 null
        /// </summary>
        public M_User GetLoginModel()
        {
            return null;
        }

        /// <summary>
        /// 是否有会员登录
        /// </summary>
        public bool IsLogin()
        {
            return GetLoginModel() != null;
        }
    }
}
