namespace D.BLL
{
    /// <summary>
    /// 会员（成员由会员模块补上）
    /// </summary>
    public class B_User
    {
        /// <summary>
        /// 当前登录的会员。会员的登录状态由会员模块写入（user/login.aspx 的 SetLoginStatus）；在它接入之前没有会员能登录，返回 null
        /// </summary>
        public D.Model.M_User GetLoginModel()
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
