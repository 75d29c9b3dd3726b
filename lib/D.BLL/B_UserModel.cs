namespace D.BLL
{
    /// <summary>
    /// 会员模型（其成员由所属模块补上）
    /// </summary>
    public class B_UserModel
    {
    }
}
