namespace D.BLL
{
    /// <summary>
    /// 会员账户（积分、点券）：录入页只建了它的实例，成员由会员模块补上
    /// </summary>
    public class B_UserAccount
    {
    }
}
