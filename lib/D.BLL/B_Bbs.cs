namespace D.BLL
{
    /// <summary>
    /// 论坛整合：网站参数打开 IsBbsLogin 时，把会员的注册和登录同步到论坛（BbsType）
    /// </summary>
    public class B_Bbs
    {
        /// <summary>
        /// 在论坛注册同一会员（isMd5 为密码已是 MD5）；没有整合论坛时不做什么
        /// </summary>
        public void Register(string userName, string passWord, string email, bool isMd5)
        {
            if (!new B_Site().GetModel().IsBbsLogin)
                return;
        }

        /// <summary>
        /// 论坛的回调（user/api.aspx 收到的查询串）；没有整合论坛时不做什么
        /// </summary>
        public void CallBackUrl(string query)
        {
            if (!new B_Site().GetModel().IsBbsLogin)
                return;
        }
    }
}
