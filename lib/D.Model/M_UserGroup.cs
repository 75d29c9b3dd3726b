namespace D.Model
{
    /// <summary>
    /// 会员组（D_UserGroup，属性由会员模块补上）
    /// </summary>
    public class M_UserGroup
    {
    }
}
