namespace D.Model
{
    /// <summary>
    /// 会员（D_User，属性由会员模块补上）
    /// </summary>
    public class M_User
    {
    }
}
