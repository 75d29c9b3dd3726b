namespace D.BLL
{
    /// <summary>
    /// 会员（成员由会员模块补上）
    /// </summary>
    public class B_User
    {
    }
}
